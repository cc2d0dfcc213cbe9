/*
 * Builds the home screen in Start out of sprite objects created in code. It first resets the
 * global time scale and run totals, then creates backgrounds, the title, a rock, the selected
 * ship, four buttons and an animated alien, and sizes each one from Global.SCREEN_SIZE and the
 * sprite's own size. Several pieces copy the scale or position of earlier pieces through
 * GameObject.Find, so the creation order matters. None of these objects is parented to this one,
 * and the controller destroys only itself when the gameplay event fires.
 */
using UnityEngine;

public class HomeController : MonoBehaviour {

	void OnEnable () {
		// Subscribing here and unsubscribing in OnDisable keeps the event from calling this
		// handler after the object is disabled or destroyed.
		EventManager.onGameplayEvent += HandleonGameplayEvent;
	}
	
	void OnDisable () {
		EventManager.onGameplayEvent -= HandleonGameplayEvent;
	}
	
	protected void Awake()
	{

	}
	// Use this for initialization
	protected void Start ()
	{
		Initialize();

		CreateHomePage();
	}

	private void HandleonGameplayEvent ()
	{
		// Only this controller's object is destroyed; the home elements it created are separate
		// root objects, and each one carries its own DestroyController.
		Destroy(gameObject);
	}

	private void Initialize()
	{
		// The home screen starts with the time scale at 0, and each run counter starts from zero
		// every time the home screen loads.
		Global.TIME_SCALE 				= 0;

		Global.TOTAL_BOSSES_KILLED 		= 0;
		Global.TOTAL_CRYSTAL_COLLECTED 	= 0;
		Global.TOTAL_ENEMY_KILLED		= 0;
		Global.TOTAL_GEM_COLLECTED		= 0;
	}

	private void CreateHomePage()
	{
		GameObject go;

		//homeMainBg								Bg
		go 				= new GameObject("HomeBg");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("HomeScreen/mid-ground");
		// Dividing twice the screen extent by the sprite size stretches the sprite to fill the
		// view; for example, SCREEN_SIZE.x = 5 and a sprite 2.5 units wide give a scale of 5*2/2.5
		// = 4, which makes the sprite 10 units wide.
		go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(go).x,Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(go).y,1);

		// The z values set the layering of the home elements: this background sits at 5, the bars
		// at 7.5, the dotted layer at 10, the title and rock at 2.5, and the buttons at 1 or 0.5.
		go.transform.position 					=new Vector3(0,0,+5);

		//Adding Scripts
		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.homeMainBg;

		go.AddComponent<DestroyController>();


		//homeRightTop							Horizontal Bars
		go 				= ObjectPool.GetShadedBg();

		// Both axes use the height ratio, so the bar keeps its aspect while it matches the screen
		// height.
		go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(go).y,Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(go).y,1);

		// Centring the bar on the left screen edge at -SCREEN_SIZE.x leaves half of it off screen.
		go.transform.position 					=new Vector3(-Global.SCREEN_SIZE.x,0,+7.5f);

		go.SetActive(true);


		//homeLeftBottom							Horizontal Bars
		go 				= ObjectPool.GetShadedBg();

		go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(go).y,Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(go).y,1);

		go.transform.position 					=new Vector3(Global.SCREEN_SIZE.x,0,+7.5f);
		
		// The second bar is a copy of the first, rotated 180 degrees and placed at the right edge,
		// so the two bars mirror each other.
		go.transform.eulerAngles 				=new Vector3(0,0,180);

		go.SetActive(true);


		//homeMiddleBg								Vertical Bar
		go 				= ObjectPool.GetDotedBg();

		// Unlike the shaded bars, this layer is stretched on each axis separately to cover the
		// whole view, so its aspect is not kept.
		go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(go).x,Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(go).y,1);

		go.transform.position 					=new Vector3(0,0,10);

		go.SetActive(true);


		//gameName									Game Name
		go 				= new GameObject("GameName");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("HomeScreen/Scarlet-Moon");
		// The title is 1.6 * SCREEN_SIZE.x wide, which is 80% of the view width, and the same
		// factor is used for y so its proportions stay unchanged.
		go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*1.6f/SpriteManager.GetSpriteSize(go).x,
		                                                                              Global.SCREEN_SIZE.x*1.6f/SpriteManager.GetSpriteSize(go).x,1);

		// Its top edge sits on the top of the screen: with SCREEN_SIZE.y = 5 and a scaled height
		// of 2, the centre is at 5 - 2/2 = 4.
		go.transform.position 					=new Vector3(0,Global.SCREEN_SIZE.y - go.transform.localScale.y*SpriteManager.GetSpriteSize(go).y/2f,+2.5f);

		//Adding Scripts
		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.GameName;

		go.AddComponent<DestroyController>();

		
		//homeRock									BackGround Rock 
		go 				= new GameObject("HomeRock");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Rock/rok-7");
		// GameObject.Find looks objects up by name, so "GameName" has to be created first and must
		// be the only object with that name; the later Find calls depend on the same creation
		// order.
		go.transform.localScale 				=GameObject.Find("GameName").transform.localScale;
		GameObject temp =GameObject.Find("GameName");

		// The rock goes under the title, below 1.25 times the title's half height, and the rock's
		// own half height is subtracted so that its top edge lands at that point.
		go.transform.position 					=new Vector3(0,
		                                                    temp.transform.position.y-
		                                                    temp.transform.localScale.y*SpriteManager.GetSpriteSize(temp).y*1.25f/2f-
			                           				 	 	go.transform.localScale.y*SpriteManager.GetSpriteSize(go).y/2f,+2.5f);

		//Adding Scripts
		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.homeRock;

		go.AddComponent<DestroyController>();

	
		//homeShip									Player Ship Image
		go 				= new GameObject("HomePlayer");

		// The stored ship index picks the sprite and its fit, and 0 is used when nothing is
		// stored. A value outside 0–4 adds no SpriteRenderer and leaves the scale at (1,1,1),
		// which the alien then copies.
		switch(PlayerPrefs.GetInt("Active_Ship_Key",0))
		{
		case 0:
			go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("HomeScreen/EmptyShipdefault");
			// The ship's width is the view width divided by Global.DIVISION_FACTOR, and the x
			// ratio is used for both axes.
			go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,1);
			// The ship's centre is placed 1.56 of its scaled heights above the bottom edge, and
			// each ship type uses its own multiplier here.
			go.transform.position 					=new Vector3(0,-Global.SCREEN_SIZE.y+go.transform.localScale.y * SpriteManager.GetSpriteSize(go).y*1.56f,+7);
			break;
		case 1:
			go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("HomeScreen/HomePlayerBeetleFrames/beetle-ship-takeoff0001");
			go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,1);
			go.transform.position 					=new Vector3(0,-Global.SCREEN_SIZE.y+go.transform.localScale.y *SpriteManager.GetSpriteSize(go).y*1.56f,+7);
			break;
		case 2:
			go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("HomeScreen/EmptyScorpion");
			// Ships 2–4 are drawn 1.2 times larger than the base width, and their vertical offsets
			// use different multipliers (2, 1.775 and 1.735).
			go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,1)*1.2f;
			go.transform.position 					=new Vector3(0,-Global.SCREEN_SIZE.y+(go.transform.localScale.y *SpriteManager.GetSpriteSize(go).y*2),+7);
			break;
		case 3:
			go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("HomeScreen/HomePlayerTriangleFrames/tri-ship-takeoff0001");
			go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,1)*1.2f;
			go.transform.position 					=new Vector3(0,-Global.SCREEN_SIZE.y+(go.transform.localScale.y *SpriteManager.GetSpriteSize(go).y*1.775f),+7);
			break;
		case 4:
			go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("HomeScreen/HomePlayerSphereFrames/ship-sphere-takeoff0001");
			go.transform.localScale 				=new Vector3(Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,Global.SCREEN_SIZE.x*2/Global.DIVISION_FACTOR/SpriteManager.GetSpriteSize(go).x,1)*1.2f;
			go.transform.position 					=new Vector3(0,-Global.SCREEN_SIZE.y+(go.transform.localScale.y *SpriteManager.GetSpriteSize(go).y*1.735f),+7);
			break;
		}

		//Adding Scripts
		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.homeShip;

		go.AddComponent<DestroyController>();

		//playButton								Play Button
		go 				= new GameObject("PlayButton");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Button/play-1");
		// The play button is half the rock's scale and is centred on the rock.
		go.transform.localScale 				=GameObject.Find("HomeRock").transform.localScale/2;
		Vector3 pos =GameObject.Find("HomeRock").transform.position;
		// Only the depth is changed, to 1, which is a smaller z than the rock's 2.5 and the
		// title's 2.5.
		pos.z=1f;
		go.transform.position 					=pos;

		//Adding Scripts
		go.AddComponent<Button>().buttonType	=ButtonTypes.playButton;

		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.playButton;

		go.AddComponent<DestroyController>();

		
		//rateButton								Rate Button
		go 				= new GameObject("RateButton");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Button/rate-me-1");
		// The rate button is 1.5 times the play button's scale, and the share, more-games and shop
		// buttons copy the rate button's scale.
		go.transform.localScale 				=GameObject.Find("PlayButton").transform.localScale*1.5f;

		// x is the world position at 20% of the viewport width, and the later buttons use 40%, 60%
		// and 80%. y places the centre 0.8 scaled heights above the bottom edge.
		go.transform.position 					=new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(20f/100f,50f/100f,+10)).x,
		                                                     							-Global.SCREEN_SIZE.y+(SpriteManager.GetSpriteSize(go).y*go.transform.localScale.y*0.8f),+0.5f);
		//Adding Scripts
		go.AddComponent<Button>().buttonType			=ButtonTypes.rateButton;

		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.rateButton;

		go.AddComponent<DestroyController>();

		//shareButton								Share Button
		go 				= new GameObject("ShareButton");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Button/share-1");
		go.transform.localScale 				=GameObject.Find("RateButton").transform.localScale;

		// -(SCREEN_SIZE.y - h*0.8) equals the rate button's -SCREEN_SIZE.y + h*0.8, so all four
		// buttons share one baseline.
		go.transform.position 					=new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(40f/100f,50f/100f,+10)).x,
		                                                     							-(Global.SCREEN_SIZE.y - SpriteManager.GetSpriteSize(go).y*go.transform.localScale.y*0.8f),+0.5f);
		//Adding Scripts
		go.AddComponent<Button>().buttonType			=ButtonTypes.shareButton;

		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.shareButton;

		go.AddComponent<DestroyController>();

		//moreGamesButton							MoreGames Button
		go 				= new GameObject("MoreGamesButton");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Button/More-Games-1");
		go.transform.localScale 				=GameObject.Find("RateButton").transform.localScale;

		go.transform.position 					=new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(60f/100f,50f/100f,+10)).x,
		                                                     							-(Global.SCREEN_SIZE.y - SpriteManager.GetSpriteSize(go).y*go.transform.localScale.y*0.8f),+0.5f);

		//Adding Scripts
		go.AddComponent<Button>().buttonType			=ButtonTypes.moreGamesButton;

		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.moreGamesButton;

		go.AddComponent<DestroyController>();

		//shopButton								Shop button
		go 				= new GameObject("ShopButton");

		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Button/shop-1");
		go.transform.localScale 				=GameObject.Find("RateButton").transform.localScale;

		go.transform.position 					=new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(80f/100f,50f/100f,+10)).x,
		                                                     							-(Global.SCREEN_SIZE.y - SpriteManager.GetSpriteSize(go).y*go.transform.localScale.y*0.8f),+0.5f);
			//Adding Scripts
		go.AddComponent<Button>().buttonType			=ButtonTypes.shopButton;

		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.shopeButton;

		go.AddComponent<DestroyController>();

		//homeAlien									Opening Alien
		go 				= new GameObject("HomeAlien");

		//Adding Animation
		go.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("OpeningAnimations/Walk/walk0001");
		// The alien is sized from the ship chosen above, at 1.3 times its scale, so "HomePlayer"
		// has to exist before this line.
		go.transform.localScale 				=GameObject.Find("HomePlayer").transform.localScale*1.3f;

		// The alien's position is fixed at x = 1 and 77% of the half height below the centre, and
		// it does not depend on the ship or the sprite size.
		go.transform.position 					=new Vector3(1,-Global.SCREEN_SIZE.y*0.77f,+6);

		// The Animator controller loaded from Resources drives the walk frames, starting from the
		// walk0001 sprite set just above.
		go.AddComponent<Animator>().runtimeAnimatorController=Resources.Load<RuntimeAnimatorController>("Animator/Walk");

		//Adding Scripts
		go.AddComponent<HomeCommonElements>().homescreenElements=HomeScreenElements.homeAlien;

		go.AddComponent<DestroyController>();
	}


}
