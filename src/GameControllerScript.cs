/*
 * Boots the game and switches between screens. Start runs in a set order: it creates the input
 * controller, sets the screen-size globals, writes first-launch defaults and opens the home
 * screen. Each screen is a new GameObject carrying its controller plus a DestroyController, and
 * the EventManager handlers subscribed in OnEnable create or close these screens. The code tells
 * which screen is open by calling GameObject.Find on these names, so the back-button and pause
 * checks depend on them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameControllerScript : MonoBehaviour {
	
	#region BASIC_API_FUNCTIONS
	protected void OnEnable () {
		EventManager.OnShopEvent+=HandleOnShopEvent;
		EventManager.OnHomeEvent+=HandleOnHomeEvent;
		EventManager.OnBackButtonEvent+=HandleOnBackButtonEvent;
		EventManager.OnGameoverEvent+=HandleOnGameoverEvent;
		EventManager.OnWormHoleEvent+=HandleOnWormHoleEvent;
		EventManager.OnPauseEvent+=HandleOnPauseEvent;
	}

	protected void OnDisable () {
		EventManager.OnShopEvent-=HandleOnShopEvent;
		EventManager.OnHomeEvent-=HandleOnHomeEvent;
		EventManager.OnBackButtonEvent-=HandleOnBackButtonEvent;
		EventManager.OnGameoverEvent-=HandleOnGameoverEvent;
		EventManager.OnWormHoleEvent-=HandleOnWormHoleEvent;
		EventManager.OnPauseEvent-=HandleOnPauseEvent;
	}

	protected void Awake () {}

	protected void Start () {
		CreateInputController();
		InitializeGlobalVariables();
		SetPreferences();
		CreateHomeController();
	}

	protected void Update () {
		BackButtonControl();
	}
	#endregion BASIC_API_FUNCTIONS


	#region HELPER_FUNCTIONS
	void InitializeGlobalVariables(){
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// SCREEN_SIZE is the world point at the viewport's top-right corner at depth 10; other
		// code sizes sprites from it.
		Global.SCREEN_SIZE=Camera.main.ViewportToWorldPoint(new Vector3(1,1,10));
		Global.DIVISION_FACTOR=7f;
		Camera.main.backgroundColor=new Color(125/225f,118/225f,110/225f,0);
		Global.BG_SPEED=6;
		Global.GAME_SPEED=3f;
		Global.TIME_SCALE=0;
	}

	void SetPreferences(){
		// Runs once, because the flag written last stops later launches from resetting progress;
		// ship 0 starts unlocked and active, ships 1 to 4 locked, and the three power-up statuses
		// at 0.
		if(PlayerPrefs.GetInt("Open_First_Time_Key",0)==0){
			for(int i=0;i<5;i++){
				if(i==0){
					PlayerPrefs.SetInt("Ship_Status_key"+i.ToString(),1);
					PlayerPrefs.SetInt("Active_Ship_Key",0);
				}
				else{
					PlayerPrefs.SetInt("Ship_Status_key"+i.ToString(),0);
				}
			}
			for(int i=0;i<3;i++){
				PlayerPrefs.SetInt("PowerUp_Status_Key"+i.ToString(),0);
			}
			PlayerPrefs.SetInt("Active_Power_Up_Key",100);
			PlayerPrefs.SetInt("Best_Score_Key",0);
			PlayerPrefs.SetInt("Total_Coin_Key",0);
			PlayerPrefs.SetInt("Total_Gem_Key",0);
			PlayerPrefs.SetInt("Open_First_Time_Key",1);
		}
	}

	void ClearAllPreferences(){
		PlayerPrefs.DeleteAll ();
	}

	void CreateInputController(){
		GameObject inputController=new GameObject("InputController" );
		inputController.AddComponent <InputControllerScript>();
	}

	public void CreateHomeController(){
		GameObject  homeController=new GameObject("HomeController");
		homeController.AddComponent <HomeController>();
		homeController.AddComponent <DestroyController>();
	}

	void CreateGameplay(){
		GameObject bgController=new GameObject("BgController");
		bgController.AddComponent<BgController>();
		bgController.AddComponent <DestroyController>();
		
		GameObject gamePlayController=new GameObject("GamePlayController");
		gamePlayController.AddComponent <GamePlayController>();
		gamePlayController.AddComponent <DestroyController>();
	}

	void CreateShop(){
		GameObject shopController=new GameObject("ShopController");
		shopController.AddComponent <ShopController>();
		shopController.AddComponent <DestroyController>();
	}

	void CreatePauseScreen(){
		GameObject PauseScreenController=new GameObject("PauseScreenController");
		PauseScreenController.AddComponent <PauseScreenController>();
		// The DestroyController gets the pausePanel type, and audio is paused along with the
		// screen.
		PauseScreenController.AddComponent <DestroyController>().gameObjectType=GameObjectType.pausePanel;
		EventManager.CallPauseAudioSourceEvent();
	}
	
	void CreateGameOver(){
		// Clears the current screen before the game-over screen is built.
		EventManager.CallDestroyEvent();
		GameObject gameOverController=new GameObject("GameOverController");
		gameOverController.AddComponent <GameOverController>();
		gameOverController.AddComponent <DestroyController>();
	}

	void BackButtonControl(){
		// Escape also carries the Android back button in Unity; it is ignored while a Dialogue
		// object exists.
		if(Input.GetKeyUp (KeyCode.Escape) && GameObject.Find("Dialogue")==null){
			EventManager.CallBackButtonEvent();
		}
	}

	IEnumerator CallHome(float t){
		yield return new WaitForSeconds(t);
		CreateHomeController();
	}

	public void CallGamePlay(float t){
		// The gameplay event fires after t seconds through a coroutine.
		StartCoroutine(GamePlayDelay(t));
	}

	IEnumerator GamePlayDelay(float t){
		yield return new WaitForSeconds(t);
		EventManager.CallGameplayEvent();
	}

	/// <summary>
	/// Sending the app to the background during play opens the pause screen, unless a dialogue or
	/// the pause screen is already open.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus){
		if(pauseStatus && GameObject.Find("GamePlayController")!=null && GameObject.Find("Dialogue")==null && GameObject.Find("PauseScreenController")==null){
			EventManager.CallPauseEvent();
		}
	}
	#endregion HELPER_FUNCTIONS


	#region EVENT_HANDLERS
	void HandleOnPauseEvent(){
		CreatePauseScreen();
	}

	void HandleOnGameoverEvent(){		
		// The game-over screen is built by method name 2 seconds later.
		Invoke("CreateGameOver",2f);
	}

	void HandleOnShopEvent(){
		// Opened from gameplay, the shop overlays the game; from anywhere else, the current screen
		// is torn down first.
		if(GameObject.Find("GamePlayController")==null){
			EventManager.CallDestroyEvent();
		}
		CreateShop();
	}
	
	void HandleOnHomeEvent(){
		EventManager.CallDestroyEvent();
		// Home is rebuilt on a later frame than the destroy event, after a 0.01 wait.
		StartCoroutine(CallHome(0.01f));
	}

	/// <summary>
	/// Expects a HomePlayer object in the scene; the active-ship key picks its animator, and a key
	/// outside 0 to 4 adds none. The smoke is one screen wide and sits near the bottom centre.
	/// </summary>
	public void HandleonGameplayEvent(){
		GameObject openingSmokeAnimation=ObjectPool.GetOpeningSmokeAnimation();
		openingSmokeAnimation.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(openingSmokeAnimation).x,Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(openingSmokeAnimation).x,1f);
		openingSmokeAnimation.transform.position=Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0.01f,10));
		openingSmokeAnimation.SetActive(true);

		GameObject homePlayer=GameObject.Find("HomePlayer");
		switch(PlayerPrefs.GetInt("Active_Ship_Key",0)){
			case 0:
			homePlayer.AddComponent<Animator>().runtimeAnimatorController=Resources.Load<RuntimeAnimatorController>("Animator/HomePlayerDefault");
				break;
			case 1:
			homePlayer.AddComponent<Animator>().runtimeAnimatorController=Resources.Load<RuntimeAnimatorController>("Animator/HomePlayerBeetle");
				break;
			case 2:
			homePlayer.AddComponent<Animator>().runtimeAnimatorController=Resources.Load<RuntimeAnimatorController>("Animator/HomePlayerScorpion");
				break;
			case 3:
			homePlayer.AddComponent<Animator>().runtimeAnimatorController=Resources.Load<RuntimeAnimatorController>("Animator/HomePlayerTriangle");
				break;
			case 4:
			homePlayer.AddComponent<Animator>().runtimeAnimatorController=Resources.Load<RuntimeAnimatorController>("Animator/HomePlayerSphere");
				break;
		}

		CreateGameplay();
	}

	void HandleOnBackButtonEvent(){
		// The first match wins: shop or pause over gameplay closes that overlay, a dialogue over
		// the shop is removed, shop alone or game over goes home, gameplay pauses, and otherwise
		// the app quits.
		if(GameObject.Find("ShopController")!=null && GameObject.Find("GamePlayController")!=null){
			EventManager.CallDestroyShopEvent();
		}
		else if(GameObject.Find("PauseScreenController")!=null && GameObject.Find("GamePlayController")!=null){
			EventManager.CallDestroyPauseEvent();
		}
		else if(GameObject.Find("ShopController")!=null && GameObject.Find("Dialogue")!=null){
			Destroy(GameObject.Find("Dialogue"));
			}
		else if(GameObject.Find("ShopController")!=null){
			EventManager.CallHomeEvent();
		}
		else if(GameObject.Find("GamePlayController")!=null && GameObject.Find("PauseScreenController")==null){
			EventManager.CallPauseEvent();
		}
		else if(GameObject.Find("GameOverController")!=null){
			EventManager.CallHomeEvent();
		}
		else {
			Application.Quit();
		}
	}

	void HandleOnWormHoleEvent(){
		 // Builds a temporary full-screen animated sprite at z 0.1 that is destroyed after 6
		 // seconds.
		 GameObject wormHole=new GameObject("WormHole");
         wormHole.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("WormHoleBg/wormhole-final-small0000");
         wormHole.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(wormHole).x,Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(wormHole).y,1);
         wormHole.transform.position=new Vector3(0,0,0.1f);
         wormHole.AddComponent<Animator>().runtimeAnimatorController=Resources.Load<RuntimeAnimatorController>("Animator/WormHoleBg");

         Destroy(wormHole,6f);
	}
	#endregion EVENT_HANDLERS
}
