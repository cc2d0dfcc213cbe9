/*
 * Builds and animates one card of a power-up shop grid. Start reads the unlock state, Initialize
 * creates the panel, icon, price, lock, texts and border as children, and the card then subscribes
 * to the shop's swipe event. Each swipe shifts the card's target by a full screen width or height
 * with wraparound, and Update eases the card toward it. Update also hides the price group once the
 * card is unlocked and shows a highlight line while this id is the active power-up.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
	
	public string powerUpName = "PowerUpName";
	
	/// <summary>
	/// Index into PowerUpProperties and suffix of the player-prefs status key; ids 0, 1 and 2 each
	/// get their own button type and hitpoint label.
	/// </summary>
	public int powerUpId;
	
	public string powerUpDescription;
	
	public string powerUpCost;
	
	public bool isCoin;
	
	/// <summary>
	/// Target that the card eases toward; swipes change it, and transform.position is snapped to it
	/// only on a wraparound.
	/// </summary>
	private Vector3 position;
	
	private GameObject powerUpPanel;
	
	private GameObject coin;
	
	public bool isUnlocked;
	
	private GameObject activePowerUpPanel;
	
	private GameObject reference;
	
	private GameObject border;
	
	private Vector3 borderPosition;
	
	private void OnEnable() {
		
		// Start subscribes once the card is built; a card enabled again subscribes here.
		if(border != null) {
			
			ShopController.OnSwipeEvent += HandleOnSwipeEvent;
			
		}
		
	}
	
	private void OnDisable() {
		
		// Pairs with the subscriptions in Start and OnEnable; unsubscribing stops a disabled card
		// from handling swipes.
		ShopController.OnSwipeEvent -= HandleOnSwipeEvent;
			
	}
	
	private void HandleOnSwipeEvent (SwipeEvent swipeEvent)
	{
		switch (swipeEvent) {
				
		case SwipeEvent.up:
			
			// Vertical swipes move only cards whose current x lies inside the screen, that is, the
			// visible column.
			if(this.transform.position.x > -Global.SCREEN_SIZE.x && this.transform.position.x < Global.SCREEN_SIZE.x) {
				
				// Rows sit at -S, S and 3S, where S is the screen half-height. From 3S an up swipe
				// gives 5S, which wraps to -S; snapping transform.position makes the card jump
				// there instead of sliding across the screen. Down swipes mirror this.
				position.y += Global.SCREEN_SIZE.y * 2f;
				
				if(position.y > Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 2f) {
					
					position.y = - Global.SCREEN_SIZE.y;
					
					this.transform.position = position;
					
				}
				
			}
			
			break;
			
		case SwipeEvent.down:
			
			if(this.transform.position.x > -Global.SCREEN_SIZE.x && this.transform.position.x < Global.SCREEN_SIZE.x) {
				
				position.y -= Global.SCREEN_SIZE.y * 2f;
				
				if(position.y < -Global.SCREEN_SIZE.y) {
					
					position.y = Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 2f;
					
					this.transform.position = position;
					
				}
				
			}
			
			break;
			
		case SwipeEvent.left:
			
			// Columns sit at -2W, 0 and 2W, where W is the half-width. From -2W a left swipe gives
			// -4W, which wraps to 2W with an immediate snap; right swipes mirror this. Every card
			// moves, not only the visible column.
			position.x -= Global.SCREEN_SIZE.x * 2f;
			
			if(position.x < -Global.SCREEN_SIZE.x * 2f) {
				
				position.x = Global.SCREEN_SIZE.x * 2f;
				
				this.transform.position = position;
				
			}
			
			break;
			
		case SwipeEvent.right:
			
			position.x += Global.SCREEN_SIZE.x * 2f;
			
			if(position.x > Global.SCREEN_SIZE.x * 2f) {
				
				position.x = -Global.SCREEN_SIZE.x * 2f;
				
				this.transform.position = position;
				
			}
			
			break;
			
		default:
			
			break;

		}
		
		Color borderColor;
		
		// The border is opaque only while the target lies on screen (bottom edge excluded, top
		// included), otherwise it drops to 10% alpha. Renderer.material gives this renderer its
		// own material instance, so other borders are unaffected.
		if(position.x <= Global.SCREEN_SIZE.x && position.x >= -Global.SCREEN_SIZE.x && position.y > -Global.SCREEN_SIZE.y && position.y <= Global.SCREEN_SIZE.y) {
			
			borderColor = border.GetComponent<Renderer>().material.color;
			
			borderColor.a = 1f;
			
			border.GetComponent<Renderer>().material.color = borderColor;
			
		}
		else {
			
			borderColor = border.GetComponent<Renderer>().material.color;
			
			borderColor.a = .1f;
			
			border.GetComponent<Renderer>().material.color = borderColor; 
		
		}
		
	}
	
	private void Start() {
		
		isUnlocked = CheckPowerUpStatus();
		
		isCoin = PowerUpProperties.isCoin[powerUpId];
		
		Initialize();

		// Subscribing after Initialize ensures border exists before the first swipe reaches
		// HandleOnSwipeEvent, which reads it without a check.
		ShopController.OnSwipeEvent += HandleOnSwipeEvent;
		
	}
	
	private void Update() {
	
		// The unlock flag is polled every frame, so a purchase shows at once; cost text and lock
		// are children of coin and hide with it.
		isUnlocked = CheckPowerUpStatus();
		
		if(isUnlocked) {
			
			coin.SetActive(false);
			
		}
		else {
			
			coin.SetActive(true);
			
		}
		
		PositionController();
		
		ControlActivationStatus();
		
	}
	
	private void ControlActivationStatus() {
		
		// Only the card whose id matches the stored active power-up (0 when none is stored) gets
		// the line, parented to the panel and offset 0.1 toward negative z. Once it is destroyed,
		// Unity's null comparison reports the field as null, so the line can be recreated later.
		if(PlayerPrefs.GetInt("Active_Power_Up_Key", 0) == powerUpId) {
			
			if(activePowerUpPanel == null) {
				
				activePowerUpPanel = new GameObject("ActivePowerUpPanel");
				
				activePowerUpPanel.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Shop/line");
				
				activePowerUpPanel.transform.localScale = reference.transform.localScale;
				
				activePowerUpPanel.transform.position = reference.transform.position  - Vector3.forward * .1f;
				
				activePowerUpPanel.transform.parent = reference.transform;
				
			}
	
		}
		else {
			
			if(activePowerUpPanel != null) {
				
				Destroy(activePowerUpPanel);				
				
			}
			
		}
		
	}
	
	private void PositionController() {
		
		// Closes a 5×deltaTime share of the gap each frame, e.g. 10% at 0.02 s.
		transform.position = Vector3.Lerp(this.transform.position, position, 5 * Time.deltaTime);
		
		// As a child, the border would follow vertical moves; reapplying the stored y and z pins
		// it to its row while x follows the card.
		border.transform.position = new Vector3(border.transform.position.x, borderPosition.y, borderPosition.z);
		
	}
	
	private bool CheckPowerUpStatus() {
		
		int status;
		
		if(powerUpId == 0) {
			
			status = PlayerPrefs.GetInt("PowerUp_Status_Key" + powerUpId.ToString(), 0);
			
		}
		else {
			
			status = PlayerPrefs.GetInt("PowerUp_Status_Key" + powerUpId.ToString(), 0);
			
		}
		
		// Returns true only for a stored 1; a missing key reads 0, so the card counts as locked.
		if(status == 1) {
			
			return true;
			
		}
		
		return false;
		
	}

	private void Initialize() {

		position = this.transform.position;

		// A starting y outside the row range -S..3S is wrapped the same way swipes do it.
		if(position.y > Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 2f) {
			
			position.y = - Global.SCREEN_SIZE.y;
			
			this.transform.position = position;
			
		}
		else if(position.y < - Global.SCREEN_SIZE.y) {
			
			position.y = Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 2f;
			
			this.transform.position = position;
			
		}
		
		powerUpPanel = new GameObject("PowerUpPanel");
		
		powerUpPanel.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Shop/shop-box");

		// Requires a scene object named TitlePanel, which places the panel.
		GameObject titlePanel = GameObject.Find("TitlePanel");
		
		powerUpPanel.transform.localScale = titlePanel.transform.localScale; 
		
		// The panel's top sits 0.8 scaled title heights below the card centre (1.6 / 2), with its
		// centre half a panel height lower; z -6.2 sets its layer.
		powerUpPanel.transform.position = new Vector3(position.x, this.transform.position.y - titlePanel.transform.localScale.y * SpriteManager.GetSpriteSize(titlePanel).y * 1.6f / 2f - powerUpPanel.transform.localScale.y * SpriteManager.GetSpriteSize(powerUpPanel).y / 2f, -6.2f); 
		
		powerUpPanel.transform.parent = this.transform;
		
		reference = powerUpPanel;
		
		BoxCollider2D panelCollider = powerUpPanel.AddComponent<BoxCollider2D>() as BoxCollider2D;
		
		panelCollider.isTrigger = true;
		
		// Ids other than 0, 1 and 2 get the trigger collider but no Button.
		switch(powerUpId) {
			
		case 0:
			
			powerUpPanel.AddComponent<Button>().buttonType = ButtonTypes.shieldButton;
			
			break;
			
		case 1:
			
			powerUpPanel.AddComponent<Button>().buttonType = ButtonTypes.specialPowerMissileBallButton;
			
			break;
			
		case 2:
			
			powerUpPanel.AddComponent<Button>().buttonType = ButtonTypes.specialPowerMissileShieldButton;
			
			break;
			
		}
		
		GameObject obj = new GameObject(powerUpName);
		
		obj.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Weapons/weapon0" + (3 - powerUpId));
		
		obj.transform.localScale = powerUpPanel.transform.localScale;
		
		obj.transform.position = powerUpPanel.transform.position + this.transform.forward * -.1f; 
		
		obj.transform.parent = this.transform;
		
		coin = new GameObject("Coin");
		
		if(isCoin) {
			
			coin.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Shop/crystal");
		
		}
		else {
			
			coin.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Shop/gem");
		
		}
		
		coin.transform.localScale = powerUpPanel.transform.localScale;
		
		// Puts the coin in the panel's lower-left, half a coin inside the corner of a box 87% of
		// the panel's size.
		coin.transform.position = new Vector3(powerUpPanel.transform.position.x - powerUpPanel.transform.localScale.x * SpriteManager.GetSpriteSize(powerUpPanel).x * .87f / 2f + coin.transform.localScale.x * SpriteManager.GetSpriteSize(coin).x / 2f, powerUpPanel.transform.position.y - powerUpPanel.transform.localScale.y * SpriteManager.GetSpriteSize(powerUpPanel).y * .87f / 2f + coin.transform.localScale.y * SpriteManager.GetSpriteSize(coin).y / 2f, powerUpPanel.transform.position.z - .1f);
		
		coin.transform.parent = this.transform;
		
		obj = new GameObject("Cost");
		
		TextMesh textMesh = obj.AddComponent<TextMesh>();
		
		textMesh.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/CORTIN");
		
		textMesh.font = Resources.Load<Font> ("Font/CORTIN");
		
		obj.transform.localScale = new Vector3(.1f, .1f, 1f);
		
		obj.transform.position = new Vector3(coin.transform.position.x + coin.transform.localScale.x * SpriteManager.GetSpriteSize(coin).x / 2f, powerUpPanel.transform.position.y - powerUpPanel.transform.localScale.y * SpriteManager.GetSpriteSize(powerUpPanel).y * .7f / 2f, coin.transform.position.z);
		
		textMesh.anchor = TextAnchor.MiddleLeft;
		
		textMesh.alignment = TextAlignment.Center;
		
		textMesh.color = Color.white;
		
		textMesh.fontSize = 28;
		
		textMesh.text = PowerUpProperties.GetProperty(powerUpId, Properties.cost).ToString();
		
		textMesh.transform.parent = coin.transform;
		
		obj = new GameObject("PowerUpName");
		
		textMesh = obj.AddComponent<TextMesh>();
		
		textMesh.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/pdark");
		
		textMesh.font = Resources.Load<Font> ("Font/pdark");
		
		obj.transform.localScale = new Vector3(.1f, .1f, 1f);
		
		obj.transform.position = new Vector3(position.x, powerUpPanel.transform.position.y - powerUpPanel.transform.localScale.y * SpriteManager.GetSpriteSize(powerUpPanel).y * .935f / 2f, powerUpPanel.transform.position.z - .1f );
		
		textMesh.anchor = TextAnchor.MiddleCenter;
		
		textMesh.alignment = TextAlignment.Center;
		
		textMesh.color = Color.white;
		
		textMesh.fontSize = 20;
		
		textMesh.text = PowerUpProperties.GetStringProperty(powerUpId, Properties.name);
		
		textMesh.transform.parent = this.transform;
		
		obj = new GameObject("Lock");
		
		obj.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Shop/lock");
		
		obj.transform.localScale = coin.transform.localScale;
		
		// The lock sits toward the lower-right at 58% of the panel's half extents; it is parented
		// to coin, so unlocking hides it.
		obj.transform.position = new Vector3(powerUpPanel.transform.position.x + powerUpPanel.transform.localScale.x * SpriteManager.GetSpriteSize(powerUpPanel).x * .58f / 2f, powerUpPanel.transform.position.y - powerUpPanel.transform.localScale.y * SpriteManager.GetSpriteSize(powerUpPanel).y * .58f / 2f, coin.transform.position.z);
		
		obj.transform.parent = coin.transform;
		
		obj = new GameObject("ArmorPanel");
		
		obj.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Shop/patch");
		
		obj.transform.localScale = powerUpPanel.transform.localScale;
		
		obj.transform.position = new Vector3(position.x, this.transform.position.y - Global.SCREEN_SIZE.y * 2f + obj.transform.localScale.y * SpriteManager.GetSpriteSize(obj).y * 1.9f / 2f, -6.2f);
		
		obj.transform.parent = this.transform;
		
		// titlePanel now refers to ArmorPanel, so the hitpoint text is placed against it, not
		// against the scene's TitlePanel.
		titlePanel = obj;
		
		obj = new GameObject("PowerUpDescription");
		
		textMesh = obj.AddComponent<TextMesh>();
		
		textMesh.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/neuropol x rg");
		
		textMesh.font = Resources.Load<Font> ("Font/neuropol x rg");
		
		obj.transform.localScale = new Vector3(.1f, .1f, 1f);
		
		obj.transform.position = new Vector3(position.x, powerUpPanel.transform.position.y - powerUpPanel.transform.localScale.y * SpriteManager.GetSpriteSize(powerUpPanel).y * 1f / 2f, powerUpPanel.transform.position.z - .1f );
		
		textMesh.anchor = TextAnchor.UpperCenter;
		
		textMesh.alignment = TextAlignment.Center;
		
		textMesh.color = Color.white;
		
		textMesh.fontSize = 20;
		
		textMesh.text = PowerUpProperties.GetStringProperty(powerUpId, Properties.description);
		
		textMesh.transform.parent = this.transform;
		
		obj = new GameObject("Hitpoint");
		
		textMesh = obj.AddComponent<TextMesh>();
		
		textMesh.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/induction");
		
		textMesh.font = Resources.Load<Font> ("Font/induction");
		
		obj.transform.localScale = new Vector3(.1f, .1f, 1f);
		
		obj.transform.position = new Vector3(titlePanel.transform.position.x - titlePanel.transform.localScale.x * SpriteManager.GetSpriteSize(titlePanel).x * .8f / 2f, titlePanel.transform.position.y + titlePanel.transform.localScale.y * SpriteManager.GetSpriteSize(titlePanel).y * .1f / 2f, titlePanel.transform.position.z - .1f );
		
		textMesh.anchor = TextAnchor.UpperLeft;
		
		textMesh.alignment = TextAlignment.Left;
		
		textMesh.color = Color.white;
		
		textMesh.fontSize = 18;
		
		// Every id reads the health property but labels it differently: seconds for 0 and 2, a
		// bomb count for 1; other ids leave the text empty.
		switch(powerUpId) {
			
		case 0:
			
			textMesh.text = "Active Time\t: " + PowerUpProperties.GetProperty(powerUpId, Properties.health) + " sec";
			
			break;
			
		case 1:
			
			textMesh.text = "Bomb Count\t: " + PowerUpProperties.GetProperty(powerUpId, Properties.health);
			
			break;
			
		case 2:
			
			textMesh.text = "Active Time\t: " + PowerUpProperties.GetProperty(powerUpId, Properties.health) + " sec";
			
			break;
			
		}
		
		textMesh.transform.parent = this.transform;
		
		border = new GameObject("Border");
		
		border.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Shop/border");
		
		// Border height is a third of 70% of the screen height: with S 5, 5 × 0.7 × 2 / 3 ≈ 2.33
		// units.
		border.transform.localScale = new Vector3(Global.SCREEN_SIZE.y * .85f * 2f / (5f * SpriteManager.GetSpriteSize(border).y) / 1.5f, Global.SCREEN_SIZE.y * .7f * 2f / (3f * SpriteManager.GetSpriteSize(border).y) , 1f);
		
		// Borders stack downward by id in steps of 1.05 heights from a top at 0.735 S. With S 5,
		// id 0 centres near 2.51, id 1 near 0.06 and id 2 near -2.39; x is one half-width right of
		// the card.
		border.transform.position = new Vector3(this.transform.position.x + Global.SCREEN_SIZE.x, Global.SCREEN_SIZE.y * .7f * 1.05f - border.transform.localScale.y * SpriteManager.GetSpriteSize(border).y / 2f - border.transform.localScale.y * SpriteManager.GetSpriteSize(border).y * powerUpId * 1.05f , -7.1f);
		
		borderPosition = border.transform.position;
		
		Color borderColor;
		
		if(this.transform.position.x <= Global.SCREEN_SIZE.x && this.transform.position.x >= -Global.SCREEN_SIZE.x && this.transform.position.y > -Global.SCREEN_SIZE.y && this.transform.position.y <= Global.SCREEN_SIZE.y) {
			
			borderColor = border.GetComponent<Renderer>().material.color;
			
			borderColor.a = 1f;
			
			border.GetComponent<Renderer>().material.color = borderColor;
			
		}
		else {
			
			borderColor = border.GetComponent<Renderer>().material.color;
			
			borderColor.a = .1f;
			
			border.GetComponent<Renderer>().material.color = borderColor;
		
		}
		
		border.transform.parent = base.gameObject.transform;
		
	}
	
}
