/*
 * Builds a pause overlay when it starts and sets Global.TIME_SCALE to 0 while it is open. The
 * overlay is a panel, a full-screen background and resume, home and shop buttons, all of them
 * under this object. When OnDestroyPauseEvent fires, it raises the resume-audio event, sets the
 * time scale back to 1 and destroys itself, which takes all of its child objects with it.
 */
using UnityEngine;

public class PauseScreenController : MonoBehaviour {

	
	private void OnEnable () {
		EventManager.OnDestroyPauseEvent +=HandleOnDestroyPauseEvent;
	}
	
	private void OnDisable () {
		
		EventManager.OnDestroyPauseEvent -= HandleOnDestroyPauseEvent;
	}
	
	private void Start () 
	{
		Global.TIME_SCALE=0;

		Initialize();

	}

	private void HandleOnDestroyPauseEvent ()
	{
		EventManager.CallOnResumeAudioSourceEvent();

		Global.TIME_SCALE=1;
		
		Destroy(gameObject);

	}

	private void Initialize()
	{
		GameObject panel,ele;
		panel 				= new GameObject("PausePanel");//pause panell 1st layer
		panel.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Pause/patch");
		// The panel is 80% of the view width (SCREEN_SIZE.x*2*0.8), and the x ratio is used for
		// both axes so the panel keeps its aspect.
		panel.transform.localScale = new Vector3(Global.SCREEN_SIZE.x*2*(80f/100f)/SpriteManager.GetSpriteSize(panel).x,
		                                         Global.SCREEN_SIZE.x*2*(80f/100f)/SpriteManager.GetSpriteSize(panel).x
		                                         ,1);
		panel.transform.position=new Vector3(0,0,-4);
		panel.transform.parent=transform;

		ele = new GameObject("PauseBg");
		ele.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Bg/bg-color");
		ele.transform.localScale = new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(ele).x,
		                                       Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(ele).y
		                                       ,1);
		// The background sits 0.1 units behind the panel on z, and it is parented to the panel,
		// not to this object.
		ele.transform.position=panel.transform.position+Vector3.forward*0.1f;
		// The full-screen collider catches raycasts, so a touch outside the buttons hits this
		// object, which has no Button, and InputControllerScript reports it as a drag.
		ele.AddComponent<BoxCollider2D>().isTrigger=true;//Blocking Background input
		ele.transform.parent=panel.transform;



		//---------------------------------------------------------------------

		ele = new GameObject("ResumeButton");//Resume button 
		ele.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Pause/play");
		ele.transform.localScale = panel.transform.localScale;
		// The resume button is centred on the panel's top edge: its y is the panel's centre plus
		// half the panel's scaled height.
		ele.transform.position=new Vector3(0,
		                                   (panel.transform.position.y+panel.transform.localScale.y*SpriteManager.GetSpriteSize(panel).y/2),
		                                   -4.2f);
		ele.AddComponent<Button>().buttonType=ButtonTypes.resumeButton;
		ele.transform.parent=transform;


		//---------------------------------------------------------------------

		ele = new GameObject("HomeButton");//Home Button

		ele.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Pause/home");
		// The home and shop buttons copy the resume button's scale. Find returns one object with
		// that name, so a second "ResumeButton" in the scene could be picked instead.
		ele.transform.localScale = GameObject.Find("ResumeButton").transform.localScale;
		// The home button sits 25% of the panel width to the left of the centre and 0.2 units
		// ahead on z. The shop button mirrors it to the right.
		ele.transform.position=panel.transform.position
			-Vector3.right*panel.transform.localScale.x*SpriteManager.GetSpriteSize(panel).x*25/100
				-Vector3.forward*0.2f;

		ele.AddComponent<Button>().buttonType=ButtonTypes.homeButton;
		ele.transform.parent=transform;

		//---------------------------------------------------------------------

		ele = new GameObject("ShopButton");//Shop Button
		
		ele.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Pause/shop");
		ele.transform.localScale = GameObject.Find("ResumeButton").transform.localScale;
		ele.transform.position=panel.transform.position
			+Vector3.right*panel.transform.localScale.x*SpriteManager.GetSpriteSize(panel).x*25/100
				-Vector3.forward*0.2f;
		
		ele.AddComponent<Button>().buttonType=ButtonTypes.shopButton;
		ele.transform.parent=transform;

	}
}
