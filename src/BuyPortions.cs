/*
 * Builds one shop panel with a Button attached: a crystal offer for id 0 or a gem offer for id 1.
 * A tap on it opens the matching purchase dialog. Swipes from ShopController shift the panel's
 * target position by twice Global.SCREEN_SIZE.x. Update then eases the transform toward that
 * target every frame.
 */
using UnityEngine;

public class BuyPortions : MonoBehaviour {

	public int id;//0:Crystal,1:Gem
	/// <summary>
	/// Target that Update eases toward and that the swipe handler shifts.
	/// </summary>
	private Vector3 position;
	// Start subscribes once the panel is built; a panel enabled again subscribes here.
	private void OnEnable() {
		if (GetComponent<SpriteRenderer>() != null) {
			ShopController.OnSwipeEvent += HandleOnSwipeEvent;
		}
	}

	private void OnDisable() {
		ShopController.OnSwipeEvent -= HandleOnSwipeEvent;
	}

	protected void Start() {
		Initialize();
		ShopController.OnSwipeEvent += HandleOnSwipeEvent;
	}

	protected void Update() {
		PositionController();
	}

	#region Event Handlers

	private void HandleOnSwipeEvent(SwipeEvent swipeEvent) {
		switch (swipeEvent) {
		// With W = SCREEN_SIZE.x, a swipe moves the target 2W and wraps across the slots -2W, 0
		// and 2W. From -2W, a left swipe gives -4W, so both the target and the transform jump to
		// 2W without sliding across the screen. A right swipe from 2W wraps to -2W in the same
		// way.
		case SwipeEvent.left:
			position.x -= Global.SCREEN_SIZE.x * 2;
			if (position.x < -Global.SCREEN_SIZE.x * 2) {
				position.x = Global.SCREEN_SIZE.x * 2;
				transform.position = position;
			}
			break;

		case SwipeEvent.right:
			position.x += Global.SCREEN_SIZE.x * 2;
			if (position.x > Global.SCREEN_SIZE.x * 2) {
				position.x = -Global.SCREEN_SIZE.x * 2;
				transform.position = position;
			}
			break;

		default:
			break;
		}
	}
	#endregion

	private void PositionController() {
		// Covers 5*deltaTime of the remaining distance each frame, so the slide slows as it nears
		// the target.
		transform.position = Vector3.Lerp(transform.position,position,5 * Time.deltaTime);
	}

	#region Initialize
	private void Initialize() {
		switch (id) {
		case 0:
			CreateAchivementPanel("EnemyAchivementPanel", 1.0f, "Shop/button01");
			this.gameObject.AddComponent<Button>().buttonType = ButtonTypes.buyCrystal;
			break;

		case 1:
			CreateAchivementPanel("EnemyAchivementPanel", 1.0f, "Shop/button02");
			this.gameObject.AddComponent<Button>().buttonType = ButtonTypes.buyGem;
			break;
		}
	}

	/// <summary>
	/// Creates the achivement panel.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="scaleFactor">Scale factor.</param>
	private void CreateAchivementPanel(string name,float scaleFactor,string path) {
		this.gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(path);
		// The uniform scale makes the sprite 0.6 of 2*SCREEN_SIZE.x wide, as measured by
		// SpriteManager.GetSpriteSize. Each id lowers the panel by one scaled height below
		// 0.8*SCREEN_SIZE.y, so the gem panel sits under the crystal one.
		transform.localScale = new Vector3(Global.SCREEN_SIZE.x * 2 * 0.6f / SpriteManager.GetSpriteSize(this.gameObject).x, Global.SCREEN_SIZE.x * 2 * 0.6f / SpriteManager.GetSpriteSize(this.gameObject).x, 1);
		transform.position = new Vector3(-Global.SCREEN_SIZE.x * 2,Global.SCREEN_SIZE.y * 0.8f - transform.localScale.y * SpriteManager.GetSpriteSize(this.gameObject).y * 0.5f - transform.localScale.y * SpriteManager.GetSpriteSize(this.gameObject).y * 1.0f * id,- 6.2f);
		position = transform.position;
	}
	#endregion
}
