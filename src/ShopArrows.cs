/*
 * Bobs a shop arrow back and forth by 0.125 units at 0.25 units per second, so each leg takes half
 * a second. The right and left arrows move along world x, the down arrow along its own y, and any
 * other gameObjectType stays still.
 */
using UnityEngine;

public class ShopArrows : MonoBehaviour 
{
	public GameObjectType gameObjectType;

	private Vector3 initialPosition;
	/// <summary>
	/// True while moving toward negative values; flipped whenever a bound is reached.
	/// </summary>
	private bool left = true;

	protected void Start ()
	{ 
		initialPosition = transform.position; 
	}

	protected void Update () 
	{
		Move();
	}

	void Move () 
	{ 
		switch(gameObjectType)
		{
			case GameObjectType.shopRightArrow:
				if(left)
				{ 
					// The right arrow swings between its start and 0.125 to the left of it,
					// starting leftward.
					if(transform.position.x <= initialPosition.x - 0.125f)
					{
						left = false;
					}
				} 	
				if(!left)
				{ 
					if(transform.position.x >= initialPosition.x)
					{ 
						left = true;
					} 
				} 
				if(left)
				{
					transform.Translate(-0.25f * Time.deltaTime, 0f, 0f, Space.World);
				} 
				else 
				{
					transform.Translate(0.25f * Time.deltaTime, 0f, 0f, Space.World);
				}
				break;
			case GameObjectType.shopLeftArrow:
				if(left)
				{ 
					// The left arrow starts exactly on its lower bound, so on the first frame it
					// turns and swings between its start and 0.125 to the right.
					if(transform.position.x <= initialPosition.x)
					{
						left = false;
					}
				} 	
				if(!left)
				{ 
					if(transform.position.x >= initialPosition.x + 0.125f)
					{ 
						left = true;
					} 
				} 
				if(left)
				{
					transform.Translate(-0.25f * Time.deltaTime, 0f, 0f, Space.World);
				} 
				else 
				{
					transform.Translate(0.25f * Time.deltaTime, 0f, 0f, Space.World);
				}
				break;
			case GameObjectType.shopDownArrow:
				if(left)
				{ 
					if(transform.position.y <= initialPosition.y)
					{
						left = false;
					}
				} 	
				if(!left)
				{ 
					if(transform.position.y >= initialPosition.y + 0.125f)
					{ 
						left = true;
					} 
				} 
				if(left)
				{
					// Moves along local y, but the bounds are checked on world y.
					transform.Translate(0f, -0.25f * Time.deltaTime, 0f, Space.Self);
				} 
				else 
				{
					transform.Translate(0f, 0.25f * Time.deltaTime, 0f, Space.Self);
				}
				break;
		}
	}
}
