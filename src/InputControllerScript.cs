/*
 * Reads mouse button 0 (touch on devices) every frame and keeps state flags that other code polls
 * through the static IsDrag and IsButton. A press within 0.25 world units of its start over an
 * object with a Button counts as a button press, and any other hold counts as a drag. A second tap
 * released within one second of the first press calls GamePlayController.CreateSpecialPower.
 */
using UnityEngine;

public class InputControllerScript : MonoBehaviour {

	private static InputControllerScript instance;
	private bool isButton,isDrag;
	private bool isFirstTap,isSecondTap,isDoubleTap;
	private Vector3 position,dragPosition;
	private float time;
	protected void Awake()
	{
		instance=this;
	}

	// Use this for initialization
	protected void Start () 
	{
		isButton	=	false;
		isDrag		=	false;

		isDoubleTap= false;
		isFirstTap	=false;
		isSecondTap	=false;

		time=0;

	}
	
	// Update is called once per frame
	protected void Update () 
	{
		// time counts seconds since the last first tap and is reset to 0 only when a new first tap
		// starts or when a double tap fires.
		time+=1*Time.deltaTime;

		if(Input.GetMouseButtonDown(0))
		{
			position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if(!isFirstTap && !isSecondTap)
			{
				isFirstTap=true;
				isSecondTap=false;
				isDoubleTap=false;
				time=0;
			}
			else if(isFirstTap && !isSecondTap)
			{
				isFirstTap=false;
				isSecondTap=true;
			}
		}

		if(Input.GetMouseButtonUp(0))
		{
			position = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			isButton=false;
			isDrag=true;
			
			// Trace: a press at 0 s marks the first tap, and its release at 0.2 s falls through to
			// the final branch. A second press at 0.4 s sets isSecondTap, and its release at 0.6 s
			// (≤ 1 s) fires the special power. If the first press is held for 0.5 s or more, the
			// first tap is dropped on release.
			if(isFirstTap && time >=0.5f)
			{
				isFirstTap=false;
			}
			else if(isSecondTap && time >=1f)
			{
				isSecondTap=false;
			}
			else if(isSecondTap && time <= 1f)
			{
				time=0;
				isFirstTap	=	false;
				isSecondTap	=	false;
				isDoubleTap	=	true;
				GamePlayController.CreateSpecialPower();
			}
			else
			{
				isDoubleTap=false;
			}
		}

		if(Input.GetMouseButton(0))
		{

			dragPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			Vector3 pos	=Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// A ray of length 0 tests only the point under the pointer.
			RaycastHit2D hit	=	Physics2D.Raycast(pos,Vector2.up,0);

			if(hit.collider!=null)
			{
				if(hit.collider.gameObject.GetComponent<Button>()!=null)
				{
					// If the pointer moves more than 0.25 units from where it was pressed, the
					// hold becomes a drag even when it stays on the button.
					if(Vector3.Distance(dragPosition, position)<=0.25f)
					{
						isButton	=	true;			
						isDrag		=	false;
					}
					else
					{
						isButton	=	false;	
						isDrag		=	true;	
					}
			
				}
				else
				{
					isButton	=	false;	
					isDrag		=	true;	
				}	
			}
			else
			{
				isButton	=	false;	
				isDrag		=	true;	
			}

		}
	}

	public static bool IsDrag()
	{
		return instance.isDrag;
	}

	public static bool IsButton()
	{
		return instance.isButton;
	}
}
