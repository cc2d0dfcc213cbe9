/*
 * Builds the game-over screen in code when the component starts. It shows a background, a
 * scoreboard with the run's score and best score, and four result bands for enemies, bosses,
 * crystals and gems, plus play, back and share buttons. Initialize reads the run's counters from
 * Global, computes the score, and writes the best score and running coin and gem totals to
 * PlayerPrefs, so each start banks the run once. CreateAchivementPanel builds one band under a
 * reference object, and Initialize chains the bands by passing each new band as the next
 * reference. Top-level objects each get a DestroyController, and texts and icons are parented
 * under them.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameOverController : MonoBehaviour {
	// Use this for initialization
	protected void Start () {
		Initialize ();
	}

	private void Initialize(){
		GameObject bgObject;

		int bestScore = PlayerPrefs.GetInt ("Best_Score_Key", 0);
		int totalCoin = PlayerPrefs.GetInt ("Total_Coin_Key", 0);
		int totalGem = PlayerPrefs.GetInt("Total_Gem_Key", 0);
		// Weights are crystal 2, enemy 3, gem 4 and boss 50. For example, 10 crystals, 5 enemies,
		// 2 gems and 1 boss give 20 + 15 + 8 + 50 = 93.
		int score = (Global.TOTAL_CRYSTAL_COLLECTED * 2) + (Global.TOTAL_ENEMY_KILLED * 3) + (Global.TOTAL_GEM_COLLECTED * 4) + (Global.TOTAL_BOSSES_KILLED * 50);

		bgObject = new GameObject ("GameOverBg");
		bgObject.AddComponent<SpriteRenderer> ().sprite = Resources.Load ("Shop/bg", typeof(Sprite)) as Sprite;
		// Each axis is scaled on its own so the background spans 2 × SCREEN_SIZE, as measured by
		// SpriteManager.GetSpriteSize, centred at the origin. z = 5 is the largest z on this
		// screen, so it stays behind every later layer.
		bgObject.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2.0f)/SpriteManager.GetSpriteSize (bgObject).x,
			(Global.SCREEN_SIZE.y * 2.0f)/SpriteManager.GetSpriteSize (bgObject).y, 1.0f);
		bgObject.transform.position = new Vector3 (0.0f, 0.0f, 5.0f);
		bgObject.AddComponent<DestroyController> ();

		// bgObject is reused: from here it holds the scoreboard, and the score texts and Reference
		// are measured from its position and scaled height.
		bgObject = new GameObject ("ScoreBoardPanel");
		bgObject.AddComponent<SpriteRenderer> ().sprite = Resources.Load ("GameOver/scoreboard", typeof(Sprite)) as Sprite;
		// Both axes use the x ratio, so the scoreboard is 1.5 × SCREEN_SIZE.x wide and keeps the
		// sprite's aspect ratio. It sits 0.2 below the top edge at z = 4.
		bgObject.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 1.5f)/SpriteManager.GetSpriteSize (bgObject).x,
			(Global.SCREEN_SIZE.x * 1.5f)/SpriteManager.GetSpriteSize (bgObject).x, 1.0f);
		bgObject.transform.position = new Vector3 (0.0f, Global.SCREEN_SIZE.y - 0.2f, 4.0f);
		bgObject.AddComponent<DestroyController> ();

		GameObject displayObject = new GameObject ("Score");
		TextMesh textMesh = displayObject.AddComponent<TextMesh> ();
		displayObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
		// Panel height is localScale.y × sprite height. The score is centred 0.3 of that height
		// below the panel's position and 0.1 lower in z, so it draws over the panel.
		Vector3 textPosition = bgObject.transform.position - Vector3.up * ((bgObject.transform.localScale.y * SpriteManager.GetSpriteSize (bgObject).y) * 0.3f) - Vector3.forward * 0.1f;
		displayObject.transform.position = textPosition;
		textMesh.GetComponent<MeshRenderer> ().material = Resources.Load ("Font/neuropol x rg", typeof(Material)) as Material;
		textMesh.font = Resources.Load ("Font/neuropol x rg", typeof(Font)) as Font;
		textMesh.anchor = TextAnchor.MiddleCenter;
		textMesh.alignment = TextAlignment.Center;
		textMesh.color = Color.white;
		textMesh.fontSize = 45;
		textMesh.text = "Score " + score;
		displayObject.transform.parent = bgObject.transform;

		// The test is strictly greater, so a tie leaves the stored best unchanged. On a new
		// record, the BestScore text below shows the same value as Score, because it is built
		// after this update.
		if (score > bestScore) {
			bestScore = score;
			PlayerPrefs.SetInt ("Best_Score_Key", bestScore);
		}
		// Crystals are added to the saved coin total one for one, and gems to the gem total. Both
		// keys are written on every start, even when the run collected none.
		totalCoin = totalCoin + Global.TOTAL_CRYSTAL_COLLECTED;
		PlayerPrefs.SetInt ("Total_Coin_Key", totalCoin);
		totalGem = totalGem + Global.TOTAL_GEM_COLLECTED;
		PlayerPrefs.SetInt ("Total_Gem_Key", totalGem);

		displayObject = new GameObject ("BestScore");
		textMesh = displayObject.AddComponent<TextMesh> ();
		displayObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
		// This is 0.825 scoreboard heights below the panel's position, under the score text at
		// 0.3.
		textPosition = bgObject.transform.position - Vector3.up * ((bgObject.transform.localScale.y * SpriteManager.GetSpriteSize (bgObject).y) * 0.825f) - Vector3.forward * 0.1f;
		displayObject.transform.position = textPosition;
		textMesh.GetComponent<MeshRenderer> ().material = Resources.Load ("Font/neuropol x rg", typeof(Material)) as Material;
		textMesh.font = Resources.Load ("Font/neuropol x rg", typeof(Font)) as Font;
		textMesh.anchor = TextAnchor.MiddleCenter;
		textMesh.alignment = TextAlignment.Center;
		textMesh.color = Color.white;
		textMesh.fontSize = 24;
		textMesh.text = "BestScore " + bestScore;
		displayObject.transform.parent = bgObject.transform;

		// Reference is an empty marker with no SpriteRenderer, placed 1.4 scoreboard heights below
		// the scoreboard. CreateAchivementPanel sees the missing renderer and places the first
		// band from this point alone, so the 1.0 scale factor passed with it has no effect.
		GameObject referenceObject = new GameObject ("Reference");
		referenceObject.transform.position = new Vector3 (0.0f, bgObject.transform.position.y - (bgObject.transform.localScale.y * SpriteManager.GetSpriteSize (bgObject).y) * 1.4f, bgObject.transform.position.z);
		referenceObject.transform.parent = bgObject.transform;

		// From here bgObject is the newest band, and each following call passes it as the
		// reference so the bands stack downward.
		bgObject = CreateAchivementPanel ("EnemyAchivementPanel", referenceObject, 1.0f, "GameOver/enemy-ship0001");
		bgObject.AddComponent<DestroyController> ();

		displayObject = new GameObject ("EnemyDestroyed");
		textMesh = displayObject.AddComponent<TextMesh> ();
		displayObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
		// The label starts 0.325 band widths right of the band's position and is left-anchored, so
		// it sits to the right of the icon that CreateAchivementPanel puts at 0.15.
		textPosition = bgObject.transform.position + Vector3.right * ((bgObject.transform.localScale.x * SpriteManager.GetSpriteSize (bgObject).x) * 0.325f) - Vector3.forward * 0.1f;
		displayObject.transform.position = textPosition;
		textMesh.GetComponent<MeshRenderer> ().material = Resources.Load ("Font/neuropol x rg", typeof(Material)) as Material;
		textMesh.font = Resources.Load ("Font/neuropol x rg", typeof(Font)) as Font;
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Left;
		textMesh.color = Color.white;
		textMesh.fontSize = 30;
		textMesh.text = "Destroyed - " + Global.TOTAL_ENEMY_KILLED;
		displayObject.transform.parent = bgObject.transform;

		// A scale factor of 0.5 drops half the previous band's height. For equal bands of height
		// h, the centres are 0.5h + 0.8h = 1.3h apart, leaving a 0.3h gap.
		bgObject = CreateAchivementPanel ("BossAchivementPanel", bgObject, 0.5f, "GameOver/boss-snake0001");
		bgObject.AddComponent<DestroyController> ();

		displayObject = new GameObject ("BossDestroyed");
		textMesh = displayObject.AddComponent<TextMesh> ();
		displayObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
		textPosition = bgObject.transform.position + Vector3.right * ((bgObject.transform.localScale.x * SpriteManager.GetSpriteSize (bgObject).x) * 0.325f) - Vector3.forward * 0.1f;
		displayObject.transform.position = textPosition;
		textMesh.GetComponent<MeshRenderer> ().material = Resources.Load ("Font/neuropol x rg", typeof(Material)) as Material;
		textMesh.font = Resources.Load ("Font/neuropol x rg", typeof(Font)) as Font;
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Left;
		textMesh.color = Color.white;
		textMesh.fontSize = 30;
		textMesh.text = "Destroyed - " + Global.TOTAL_BOSSES_KILLED;
		displayObject.transform.parent = bgObject.transform;

		bgObject = CreateAchivementPanel ("CrystalAchievementPanel", bgObject, 0.5f, "GameOver/crystal");
		bgObject.AddComponent<DestroyController> ();

		displayObject = new GameObject ("CrystalCollected");
		textMesh = displayObject.AddComponent<TextMesh> ();
		displayObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
		textPosition = bgObject.transform.position + Vector3.right * ((bgObject.transform.localScale.x * SpriteManager.GetSpriteSize (bgObject).x) * 0.325f) - Vector3.forward * 0.1f;
		displayObject.transform.position = textPosition;
		textMesh.GetComponent<MeshRenderer> ().material = Resources.Load ("Font/neuropol x rg", typeof(Material)) as Material;
		textMesh.font = Resources.Load ("Font/neuropol x rg", typeof(Font)) as Font;
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Left;
		textMesh.color = Color.white;
		textMesh.fontSize = 30;
		textMesh.text = "Collected - " + Global.TOTAL_CRYSTAL_COLLECTED;
		displayObject.transform.parent = bgObject.transform;

		bgObject = CreateAchivementPanel ("GemAchievementPanel", bgObject, 0.5f, "GameOver/gem");
		bgObject.AddComponent<DestroyController> ();

		displayObject = new GameObject ("GemCollected");
		textMesh = displayObject.AddComponent<TextMesh> ();
		displayObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1.0f);
		textPosition = bgObject.transform.position + Vector3.right * ((bgObject.transform.localScale.x * SpriteManager.GetSpriteSize (bgObject).x) * 0.325f) - Vector3.forward * 0.1f;
		displayObject.transform.position = textPosition;
		textMesh.GetComponent<MeshRenderer> ().material = Resources.Load ("Font/neuropol x rg", typeof(Material)) as Material;
		textMesh.font = Resources.Load ("Font/neuropol x rg", typeof(Font)) as Font;
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Left;
		textMesh.color = Color.white;
		textMesh.fontSize = 30;
		textMesh.text = "Collected - " + Global.TOTAL_GEM_COLLECTED;
		displayObject.transform.parent = bgObject.transform;

		//Play Button
		bgObject = new GameObject ("PlayButton");
		bgObject.AddComponent<SpriteRenderer> ().sprite = Resources.Load ("GameOver/play", typeof(Sprite)) as Sprite;
		// All three buttons copy the boss band's scale. GameObject.Find looks it up by the name
		// given in the CreateAchivementPanel call above, so both names must stay the same.
		bgObject.transform.localScale = GameObject.Find ("BossAchivementPanel").transform.localScale;
		// Play is centred 80% of the way down from the centre. Back and share sit on the
		// bottom-right and bottom-left corners, all at z = 1 in front of the panels.
		bgObject.transform.position = new Vector3 (0.0f, -Global.SCREEN_SIZE.y * 0.8f, 1.0f);
		bgObject.AddComponent<Button> ().buttonType = ButtonTypes.playButton;
		bgObject.AddComponent<DestroyController> ().gameObjectType = GameObjectType.playButton;

		//Back Button
		bgObject = new GameObject ("BackButton");
		bgObject.AddComponent<SpriteRenderer> ().sprite = Resources.Load ("Button/back-1", typeof(Sprite)) as Sprite;
		bgObject.transform.localScale = GameObject.Find ("BossAchivementPanel").transform.localScale;
		bgObject.transform.position = new Vector3 (Global.SCREEN_SIZE.x, -Global.SCREEN_SIZE.y, 1.0f);
		bgObject.AddComponent<Button> ().buttonType = ButtonTypes.backButton;
		bgObject.AddComponent<DestroyController> ().gameObjectType = GameObjectType.backButton;

		//Share Button
		bgObject = new GameObject ("ShareButton");
		bgObject.AddComponent<SpriteRenderer> ().sprite = Resources.Load ("GameOver/share", typeof(Sprite)) as Sprite;
		bgObject.transform.localScale = GameObject.Find ("BossAchivementPanel").transform.localScale;
		bgObject.transform.position = new Vector3 (-Global.SCREEN_SIZE.x, -Global.SCREEN_SIZE.y, 1.0f);
		bgObject.AddComponent<Button> ().buttonType = ButtonTypes.shareButton;
		bgObject.AddComponent<DestroyController> ().gameObjectType = GameObjectType.shareButton;
	}

	/// <summary>
	/// Creates one band from GameOver/band with an icon child loaded from path. It returns the band
	/// so the caller can label it and pass it on as the next reference. The band is 0.95 × 2 ×
	/// SCREEN_SIZE.x wide with its aspect kept, sits at z = 3, and its position's x lies on the
	/// left screen edge.
	/// </summary>
	GameObject CreateAchivementPanel(string name, GameObject referenceObject, float scaleFactor, string path){
		GameObject displayObject = new GameObject (name);
		displayObject.AddComponent<SpriteRenderer> ().sprite = Resources.Load ("GameOver/band", typeof(Sprite)) as Sprite;
		displayObject.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2.0f * 0.95f)/SpriteManager.GetSpriteSize (displayObject).x,
			(Global.SCREEN_SIZE.x * 2.0f * 0.95f)/SpriteManager.GetSpriteSize (displayObject).x, 1.0f);
		// A reference without a SpriteRenderer counts as a bare point, and the band's centre goes
		// 0.8 of its own height below it. Otherwise the band also drops scaleFactor × the
		// reference's scaled height, measured from the reference's position.
		if (referenceObject.GetComponent<SpriteRenderer> () == null) {
			displayObject.transform.position = new Vector3 (-Global.SCREEN_SIZE.x, referenceObject.transform.position.y - (((displayObject.transform.localScale.y * SpriteManager.GetSpriteSize (displayObject).y) * 1.6f) / 2.0f), 3.0f);
		} else {
			displayObject.transform.position = new Vector3 (-Global.SCREEN_SIZE.x, referenceObject.transform.position.y - ((referenceObject.transform.localScale.y * SpriteManager.GetSpriteSize (referenceObject).y) * scaleFactor) - (((displayObject.transform.localScale.y * SpriteManager.GetSpriteSize (displayObject).y) * 1.6f) / 2.0f), 3.0f);
		}

		GameObject displayObjectChild = new GameObject ("Child");
		displayObjectChild.AddComponent<SpriteRenderer> ().sprite = Resources.Load (path, typeof(Sprite)) as Sprite;
		// Scaling both axes by band height over icon height makes the icon exactly as tall as the
		// band while keeping its aspect.
		displayObjectChild.transform.localScale = new Vector3 (((displayObject.transform.localScale.y * SpriteManager.GetSpriteSize (displayObject).y) / SpriteManager.GetSpriteSize (displayObjectChild).y),
			((displayObject.transform.localScale.y * SpriteManager.GetSpriteSize (displayObject).y) / SpriteManager.GetSpriteSize (displayObjectChild).y), 1.0f);
		// The icon sits 0.15 band widths right of the band's position and 0.1 lower in z. It is
		// parented after placement, and Unity keeps the world position set here.
		displayObjectChild.transform.position = displayObject.transform.position + Vector3.right * (displayObject.transform.localScale.x * SpriteManager.GetSpriteSize (displayObject).x) * 0.15f - Vector3.forward * 0.1f;
		displayObjectChild.transform.parent = displayObject.transform;

		return displayObject;
	}
}
