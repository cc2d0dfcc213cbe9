/*
 * Builds and drives one card of a shop carousel. Start reads the unlock state and currency type,
 * and Initialize creates every child object: the panel, ship image, price badge, name,
 * description, stat sliders and a side border. The card then listens to ShopController swipes.
 * Each swipe shifts the target field position by twice Global.SCREEN_SIZE, wrapping at the ends.
 * Update eases the transform toward that target, keeps the border's height fixed, and re-reads
 * PlayerPrefs to show or hide the price badge and the active-ship highlight. The border field
 * stays null until Initialize runs, which is what OnEnable tests.
 */
using UnityEngine;

public class Ship : MonoBehaviour 
{
	/// <summary>
	/// Selects the ship sprite, the PlayerPrefs keys, the ShipProperties rows, the Button type and
	/// the border's slot in the vertical stack; only ids 0 to 4 receive a Button.
	/// </summary>
	public int shipId;
	/// <summary>
	/// Used only as the hierarchy name of the ship sprite object.
	/// </summary>
	public string shipName = "ShipName";
	public string shipDescription;
	public string shipCost;
	/// <summary>
	/// Overwritten in Start from ShipProperties.isCoin, so an Inspector value does not survive;
	/// true shows the crystal badge and false the gem badge.
	/// </summary>
	public bool isCoin;

	/// <summary>
	/// Target the card eases toward in PositionController; the swipe handler changes only this
	/// value, except on a wraparound, where the transform is snapped as well.
	/// </summary>
	private Vector3 position;
	private GameObject shipPanel;
	/// <summary>
	/// Same object as shipPanel; the active-ship highlight copies its scale and position and is
	/// parented to it.
	/// </summary>
	private GameObject reference;
	/// <summary>
	/// Price badge; the cost text and lock icon are its children, so toggling it in Update shows or
	/// hides all three together.
	/// </summary>
	private GameObject coin;
	private GameObject border;
	/// <summary>
	/// The y and z the border is pinned to each frame, so the border follows the card sideways but
	/// never vertically.
	/// </summary>
	private Vector3 borderPosition;

	/// <summary>
	/// Non-null only while this ship's id is the value stored under Active_Ship_Key.
	/// </summary>
	private GameObject activeShipPanel;
	public bool isUnlocked;

	void OnEnable ()
	{
		// Start subscribes once the card is built; a card enabled again subscribes here.
		if(border != null)
		{
			ShopController.OnSwipeEvent += HandleOnSwipeEvent;
		}
	}

	void OnDisable ()
	{
		ShopController.OnSwipeEvent -= HandleOnSwipeEvent;
	}

	void Start () 
	{
		isUnlocked = CheckShipStatus();
		// Must be read before Initialize, which picks the badge sprite from isCoin.
		isCoin = ShipProperties.isCoin[shipId];
		Initialize();
		
		// Subscribed here and again in OnEnable, and removed in OnDisable, so a disabled card
		// ignores swipes until it is enabled again.
		ShopController.OnSwipeEvent += HandleOnSwipeEvent;
	}
	
	void Update () 
	{
		// Polling every frame picks up a purchase saved under this ship's status key without
		// needing any event.
		isUnlocked = CheckShipStatus();
		if(isUnlocked)
		{ 
			coin.SetActive(false);  
		} 
		else 
		{
			coin.SetActive(true); 
		}
		
		// Moves the card before ControlActivationStatus, which places a new highlight from the
		// panel's current position.
		PositionController();
		ControlActivationStatus();
	}

	void ControlActivationStatus () 
	{ 
		// Builds the highlight once, when this ship becomes the stored active ship; the null test
		// stops a new object being created every frame.
		if(PlayerPrefs.GetInt("Active_Ship_Key", 0) == shipId && activeShipPanel == null)
		{
			activeShipPanel = new GameObject("ActiveShipPanel");
			activeShipPanel.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/line");
			activeShipPanel.transform.localScale = reference.transform.localScale;
			// Sits 0.1 toward negative z from the panel, the same layering step the other overlays
			// use, and then rides along as the panel's child.
			activeShipPanel.transform.position = reference.transform.position - Vector3.forward * 0.1f;
			activeShipPanel.transform.parent = reference.transform;
		} 
		else if (activeShipPanel != null && PlayerPrefs.GetInt("Active_Ship_Key", 0) != shipId) 
		{
			// Unity's == treats a destroyed object as null, so the first branch can rebuild the
			// highlight if this ship becomes active again.
			Destroy(activeShipPanel); 
		}
	}

	void HandleOnSwipeEvent (SwipeEvent swipeEvent)
	{ 
		switch(swipeEvent)
		{
			case SwipeEvent.up:
				// Vertical swipes apply only to a card whose current x lies strictly inside
				// (-SCREEN_SIZE.x, SCREEN_SIZE.x), which is the column now on screen; other
				// columns keep their vertical offset.
				if(this.transform.position.x > -Global.SCREEN_SIZE.x)
				{
					if(this.transform.position.x < Global.SCREEN_SIZE.x)
					{
						position.y += Global.SCREEN_SIZE.y * 2f;
						// With SCREEN_SIZE.y = 5, a target of 25 becomes 35, which reaches 7 × 5,
						// so it wraps to -15. The transform is snapped so the card does not glide
						// across the screen.
						if(position.y >= Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 6f)
						{
							position.y = -Global.SCREEN_SIZE.y - Global.SCREEN_SIZE.y * 2f;
							this.transform.position = position;
						}
					}
				}
				break;
			case SwipeEvent.down:
				if(this.transform.position.x > -Global.SCREEN_SIZE.x)
				{
					if(this.transform.position.x < Global.SCREEN_SIZE.x)
					{
						position.y -= Global.SCREEN_SIZE.y * 2f;
						// With SCREEN_SIZE.y = 5, a target of -15 becomes -25, which reaches -5 ×
						// 5, so it wraps to 25.
						if(position.y <= -Global.SCREEN_SIZE.y - Global.SCREEN_SIZE.y * 4f)
						{
							position.y = Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 4f;
							this.transform.position = position;
						}
					}
				}
				break;
			case SwipeEvent.left:
				position.x -= Global.SCREEN_SIZE.x * 2f;
				// With SCREEN_SIZE.x = 3, the targets cycle through 6, 0, -6; a further step to
				// -12 falls below -6 and wraps to 6, giving three columns.
				if(position.x < -Global.SCREEN_SIZE.x * 2f)
				{
					position.x = Global.SCREEN_SIZE.x * 2f;
					this.transform.position = position;
				}
				break;
			case SwipeEvent.right:
				position.x += Global.SCREEN_SIZE.x * 2f;
				// Mirror of the left case: a step past 2 × SCREEN_SIZE.x wraps to the opposite
				// column.
				if(position.x > Global.SCREEN_SIZE.x * 2f)
				{
					position.x = -Global.SCREEN_SIZE.x * 2f;
					this.transform.position = position;
				}
				break;
			default :
				break;
		}
		
		// Tests the new target rather than the lagging transform, so the border brightens at the
		// moment of the swipe. It is opaque when the target lies in the on-screen box (x inclusive
		// at both ends, y exclusive at the bottom) and at 0.1 alpha otherwise.
		if(position.x <= Global.SCREEN_SIZE.x && position.x >= -Global.SCREEN_SIZE.x && position.y > -Global.SCREEN_SIZE.y && position.y <= Global.SCREEN_SIZE.y)
		{
			Color temp = border.GetComponent<Renderer>().material.color;
			temp.a = 1f;
			border.GetComponent<Renderer>().material.color = temp;
		} 
		else 
		{
			Color temp = border.GetComponent<Renderer>().material.color;
			temp.a = 0.1f;
			border.GetComponent<Renderer>().material.color = temp;
		}
	}

	void PositionController () 
	{ 
		// A factor of 5 × deltaTime closes about 8% of the remaining gap per frame at 60 fps (5 /
		// 60 ≈ 0.083), giving an ease-out.
		transform.position = Vector3.Lerp(transform.position, position, 5f * Time.deltaTime);  
		// Undoes the vertical motion the border inherits as a child, restoring the y and z
		// captured in Initialize.
		border.transform.position = new Vector3(border.transform.position.x, borderPosition.y, borderPosition.z);
	}

	bool CheckShipStatus () 
	{
		int checkStatus;
		// Ship 0 defaults to unlocked when no key is saved; every other id defaults to locked.
		if(shipId == 0) 
		{
			checkStatus = PlayerPrefs.GetInt("Ship_Status_key" + shipId.ToString(), 1);  
		}
		else
		{
			checkStatus = PlayerPrefs.GetInt("Ship_Status_key" + shipId.ToString(), 0);  
		}
		
		// Only a stored 1 counts as unlocked; any other value reads as locked.
		if(checkStatus == 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	void Initialize () 
	{
		// Copies the placed position, then pulls a y beyond the swipe wrap limits back into range.
		// The 9× test must come before the 7× test, and the -7× test before the -5× test, because
		// each outer range lies inside the next.
		position = transform.position;

		// CHECK FOR POSITION ERRORS
		if(position.y >= Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 8f)
		{
			position.y = -Global.SCREEN_SIZE.y;
			transform.position = position;
		}
		else if(position.y >= Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 6f)  
		{
			// Same target the up-swipe wrap produces, e.g. with SCREEN_SIZE.y = 5, a card at 35
			// starts at -15.
			position.y = -Global.SCREEN_SIZE.y - Global.SCREEN_SIZE.y * 2f;
			transform.position = position;
		}
		else if(position.y <= -Global.SCREEN_SIZE.y - Global.SCREEN_SIZE.y * 6f)
		{
			position.y = Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 2f;
			transform.position = position;
		}
		else if(position.y <= -Global.SCREEN_SIZE.y - Global.SCREEN_SIZE.y * 4f)
		{
			// Same target the down-swipe wrap produces, e.g. -25 becomes 25 when SCREEN_SIZE.y =
			// 5.
			position.y = Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 4f;
			transform.position = position;
		}

		// SHIP PANEL
		shipPanel = new GameObject("ShipPanel");
		shipPanel.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/shop-box");  
		// A GameObject named TitlePanel must exist in the scene; the next line reads its
		// transform.
		GameObject titlePanel = GameObject.Find ("TitlePanel");
		shipPanel.transform.localScale = titlePanel.transform.localScale;
		// Drops the panel below the card's y by 0.8 of the title panel's height plus half the
		// panel's own height, at a fixed z of -6.2.
		shipPanel.transform.position = new Vector3 (position.x, transform.position.y - (titlePanel.transform.localScale.y * SpriteManager.GetSpriteSize(titlePanel).y * 1.6f / 2f) - (shipPanel.transform.localScale.y * SpriteManager.GetSpriteSize(shipPanel).y / 2f), -6.2f);
		shipPanel.transform.parent = transform;
		reference = shipPanel;
		// The trigger collider is added for every id, but only ids 0 to 4 also get a Button below.
		shipPanel.AddComponent<BoxCollider2D>().isTrigger = true;
		switch(shipId)
		{
			case 0 : 
				shipPanel.AddComponent<Button>().buttonType = ButtonTypes.defaultShipButton;
				break;
			case 1 : 
				shipPanel.AddComponent<Button>().buttonType = ButtonTypes.beetleShipButton;
				break;
			case 2 : 
				shipPanel.AddComponent<Button>().buttonType = ButtonTypes.scorpionShipButton;
				break;
			case 3 : 
				shipPanel.AddComponent<Button>().buttonType = ButtonTypes.triangleShipButton;
				break;
			case 4 : 
				shipPanel.AddComponent<Button>().buttonType = ButtonTypes.SpereShipButton;
				break;
		}

		// SHIP
		 GameObject temp = new GameObject(shipName);
		temp.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/ships-0" + shipId); 
		// Ship 0's sprite is drawn 1.8× larger and 0.2 units lower than the others.
		if(shipId == 0)
		{
			temp.transform.localScale = shipPanel.transform.localScale * 1.8f;
			temp.transform.position = shipPanel.transform.position - transform.up * 0.2f + transform.forward * -0.1f;
		}
		else
		{
			temp.transform.localScale = shipPanel.transform.localScale;
			temp.transform.position = shipPanel.transform.position + transform.forward * -0.1f;
		}
		temp.transform.parent = transform;
		
		// COIN
		coin = new GameObject("Coin");
		if(isCoin)
		{
			coin.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/crystal");
		}
		else
		{
			coin.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/gem");
		}
		coin.transform.localScale = shipPanel.transform.localScale;
		// Puts the badge's left and bottom edges on an inner box that is 87% of the panel: centre
		// = panel centre − 0.435 × panel size + half the badge size, on each axis.
		coin.transform.position = new Vector3(shipPanel.transform.position.x - shipPanel.transform.localScale.x * SpriteManager.GetSpriteSize(shipPanel).x * 0.87f / 2f + coin.transform.localScale.x * SpriteManager.GetSpriteSize(coin).x / 2f, shipPanel.transform.position.y - shipPanel.transform.localScale.y * SpriteManager.GetSpriteSize(shipPanel).y * 0.87f / 2f + coin.transform.localScale.y * SpriteManager.GetSpriteSize(coin).y / 2f, shipPanel.transform.position.z - 0.1f);
		coin.transform.parent = transform;

		// COIN TEXT
		temp = new GameObject("Cost");
		TextMesh coinText = temp.AddComponent<TextMesh>();
		coinText.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/CORTIN");  
		coinText.font = Resources.Load<Font>("Font/CORTIN");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		// The MiddleLeft anchor starts the price text at the badge's right edge, 35% of the panel
		// height below the panel's centre.
		temp.transform.position = new Vector3(coin.transform.position.x + coin.transform.localScale.x * SpriteManager.GetSpriteSize(coin).x / 2f, shipPanel.transform.position.y - (shipPanel.transform.localScale.y * SpriteManager.GetSpriteSize(shipPanel).y * 0.7f / 2f), coin.transform.position.z);
		coinText.anchor = TextAnchor.MiddleLeft; 
		coinText.alignment = TextAlignment.Center;
		coinText.color = Color.white; 
		coinText.fontSize = 28; 
		coinText.text = ShipProperties.GetProperty(shipId, Properties.cost).ToString();
		coinText.transform.parent = coin.transform;

		// SHIP NAME
		temp = new GameObject(ShipProperties.GetStringProperty(shipId, Properties.name));
		TextMesh shipNameText = temp.AddComponent<TextMesh>(); 
		shipNameText.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/pdark");  
		shipNameText.font = Resources.Load<Font>("Font/pdark");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		// Centred on the card's x near the panel's bottom edge, at 46.75% of the panel height
		// below its centre.
		temp.transform.position = new Vector3(position.x, shipPanel.transform.position.y - (shipPanel.transform.localScale.y * SpriteManager.GetSpriteSize(shipPanel).y * 0.935f / 2f), shipPanel.transform.position.z - 0.1f); 
		shipNameText.anchor = TextAnchor.MiddleCenter; 
		shipNameText.alignment = TextAlignment.Center;
		shipNameText.color = Color.white; 
		shipNameText.fontSize = 28; 
		shipNameText.text = ShipProperties.GetStringProperty(shipId, Properties.name);
		shipNameText.transform.parent = transform;
		
		// LOCKED
		temp = new GameObject("Lock");
		temp.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/lock"); 
		temp.transform.localScale = coin.transform.localScale;  
		// Offset 29% of the panel size right and down from its centre; as a child of the badge, it
		// disappears once the ship is unlocked.
		temp.transform.position = new Vector3(shipPanel.transform.position.x + (shipPanel.transform.localScale.x * SpriteManager.GetSpriteSize(shipPanel).x * 0.58f / 2f), shipPanel.transform.position.y - (shipPanel.transform.localScale.y * SpriteManager.GetSpriteSize(shipPanel).y * 0.58f / 2f), coin.transform.position.z);  
		temp.transform.parent = coin.transform;

		// ARMOR PANEL
		temp = new GameObject("ArmorPanel");
		temp.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/patch"); 
		temp.transform.localScale = shipPanel.transform.localScale;
		// Placed one vertical swipe step (2 × SCREEN_SIZE.y) below the card's own row, then raised
		// by 0.95 of its own height. A vertical swipe brings this stats page into view.
		temp.transform.position = new Vector3(position.x, transform.position.y - Global.SCREEN_SIZE.y * 2f + (temp.transform.localScale.y * SpriteManager.GetSpriteSize(temp).y * 1.9f / 2f), -6.2f); 
		temp.transform.parent = transform; 
		GameObject armorPanel = temp;  

		// DESCRIPTION 
		temp = new GameObject("ShipDescription");
		TextMesh sD = temp.AddComponent<TextMesh>();
		sD.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/neuropol x rg");  
		sD.font = Resources.Load<Font>("Font/neuropol x rg");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		// The UpperCenter anchor hangs the text downward from just below the panel, at 55% of the
		// panel height under its centre.
		temp.transform.position = new Vector3(position.x, shipPanel.transform.position.y - (shipPanel.transform.localScale.y * SpriteManager.GetSpriteSize(shipPanel).y * 1.1f / 2f), shipPanel.transform.position.z - 0.1f); 
		sD.anchor = TextAnchor.UpperCenter; 
		sD.alignment = TextAlignment.Center;
		sD.color = Color.white; 
		sD.fontSize = 28; 
		sD.text = ShipProperties.GetStringProperty(shipId, Properties.description);
		sD.transform.parent = transform;

		// COMPARISON PARAMETERS
		// ARMOR
		temp = new GameObject("Armor");
		TextMesh armor = temp.AddComponent<TextMesh>();
		armor.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/induction");  
		armor.font = Resources.Load<Font>("Font/induction");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		// Each label starts 40% of the panel width left of its centre, at a row height of factor ×
		// half the panel height. The factors are 0.8, 0.5, 0.2, -0.1 and -0.4, and the same factor
		// passed to CreateSlider lines each bar up with its label.
		temp.transform.position = new Vector3(armorPanel.transform.position.x - (armorPanel.transform.localScale.x * SpriteManager.GetSpriteSize(armorPanel).x * 0.8f / 2f), armorPanel.transform.position.y + (armorPanel.transform.localScale.y * SpriteManager.GetSpriteSize(armorPanel).y * 0.8f / 2f), armorPanel.transform.position.z - 0.1f); 
		armor.anchor = TextAnchor.UpperLeft; 
		armor.alignment = TextAlignment.Left;
		armor.color = Color.white; 
		armor.fontSize = 20; 
		armor.text = "Hit Points" + "\t\t";
		armor.transform.parent = transform;
		// CREATE SLIDER
		CreateSlider(armorPanel, 0.8f, ShipProperties.GetProperty(shipId, Properties.health), 1000f);      
		
		// KILL POWER
		temp = new GameObject("KillPower");
		TextMesh killPower = temp.AddComponent<TextMesh>();
		killPower.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/induction");  
		killPower.font = Resources.Load<Font>("Font/induction");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		temp.transform.position = new Vector3(armorPanel.transform.position.x - (armorPanel.transform.localScale.x * SpriteManager.GetSpriteSize(armorPanel).x * 0.8f / 2f), armorPanel.transform.position.y + (armorPanel.transform.localScale.y * SpriteManager.GetSpriteSize(armorPanel).y * 0.5f / 2f), armorPanel.transform.position.z - 0.1f); 
		killPower.anchor = TextAnchor.UpperLeft; 
		killPower.alignment = TextAlignment.Left;
		killPower.color = Color.black;
		killPower.fontSize = 20; 
		killPower.text = "Kill Power" + "\t";
		killPower.transform.parent = transform;

		// BULLET
		temp = new GameObject("Bullet");
		TextMesh bullet = temp.AddComponent<TextMesh>();
		bullet.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/induction");  
		bullet.font = Resources.Load<Font>("Font/induction");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		temp.transform.position = new Vector3(armorPanel.transform.position.x - (armorPanel.transform.localScale.x * SpriteManager.GetSpriteSize(armorPanel).x * 0.8f / 2f), armorPanel.transform.position.y + (armorPanel.transform.localScale.y * SpriteManager.GetSpriteSize(armorPanel).y * 0.2f / 2f), armorPanel.transform.position.z - 0.1f);
		bullet.anchor = TextAnchor.UpperLeft; 
		bullet.alignment = TextAlignment.Left;
		bullet.color = Color.white; 
		bullet.fontSize = 20; 
		bullet.text = "Bullet" + "\t";
		bullet.transform.parent = transform;
		// CREATE SLIDER
		CreateSlider(armorPanel, 0.2f, ShipProperties.GetProperty(shipId, Properties.bulletHitPoint), 100f); 
		
		// MISSILE
		temp = new GameObject("Missile");
		TextMesh missile = temp.AddComponent<TextMesh>();
		missile.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/induction");  
		missile.font = Resources.Load<Font>("Font/induction");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		temp.transform.position = new Vector3(armorPanel.transform.position.x - (armorPanel.transform.localScale.x * SpriteManager.GetSpriteSize(armorPanel).x * 0.8f / 2f), armorPanel.transform.position.y - (armorPanel.transform.localScale.y * SpriteManager.GetSpriteSize(armorPanel).y * 0.1f / 2f), armorPanel.transform.position.z - 0.1f); 
		missile.anchor = TextAnchor.UpperLeft; 
		missile.alignment = TextAlignment.Left;
		missile.color = Color.white; 
		missile.fontSize = 20; 
		missile.text = "Missile" + "\t";
		missile.transform.parent = transform;
		// CREATE SLIDER
		CreateSlider(armorPanel, -0.1f, ShipProperties.GetProperty(shipId, Properties.missileHitPoint), 180f); 
		
		// LASER
		temp = new GameObject("Laser");
		TextMesh laser = temp.AddComponent<TextMesh>();
		laser.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/induction");  
		laser.font = Resources.Load<Font>("Font/induction");
		temp.transform.localScale = new Vector3(0.1f, 0.1f, 1f);  
		temp.transform.position = new Vector3(armorPanel.transform.position.x - (armorPanel.transform.localScale.x * SpriteManager.GetSpriteSize(armorPanel).x * 0.8f / 2f), armorPanel.transform.position.y - (armorPanel.transform.localScale.y * SpriteManager.GetSpriteSize(armorPanel).y * 0.4f / 2f), armorPanel.transform.position.z - 0.1f); 
		laser.anchor = TextAnchor.UpperLeft; 
		laser.alignment = TextAlignment.Left;
		laser.color = Color.white; 
		laser.fontSize = 20; 
		laser.text = "Laser" + "\t\t";
		laser.transform.parent = transform;
		// CREATE SLIDER
		CreateSlider(armorPanel, -0.4f, ShipProperties.GetProperty(shipId, Properties.laserHitPoint), 175f);       

		// BORDER  
		border = new GameObject("Border");
		border.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/border");  
		// Sized so that five borders stacked top to bottom span 70% of 2 × SCREEN_SIZE.y; the
		// width uses 0.85 instead of 0.7 and is divided by 1.5.
		border.transform.localScale = new Vector3(Global.SCREEN_SIZE.y * 0.85f * 2f / (5f * SpriteManager.GetSpriteSize(border).y) / 1.5f, Global.SCREEN_SIZE.y * 0.7f * 2f / (5f * SpriteManager.GetSpriteSize(border).y), 1f); 
		// Stacks borders downward by shipId with 5% gaps. With SCREEN_SIZE.y = 5, each border is
		// 1.4 tall; ship 0 centres at 3.675 − 0.7 = 2.975 and ship 1 at 2.975 − 1.47 = 1.505.
		border.transform.position = new Vector3(Global.SCREEN_SIZE.x, Global.SCREEN_SIZE.y * 0.7f * 1.05f - (border.transform.localScale.y * SpriteManager.GetSpriteSize(border).y / 2f) - (border.transform.localScale.y * SpriteManager.GetSpriteSize(border).y * shipId * 1.05f), -7.1f);
		// Captured before parenting, so PositionController keeps this world height.
		borderPosition = border.transform.position;  
		// Same alpha rule as the swipe handler, applied to the starting transform.
		if(this.transform.position.x <= Global.SCREEN_SIZE.x && this.transform.position.x >= -Global.SCREEN_SIZE.x && this.transform.position.y > -Global.SCREEN_SIZE.y && this.transform.position.y <= Global.SCREEN_SIZE.y)
		{
			Color temp_ = border.GetComponent<Renderer>().material.color;
			temp_.a = 1f;
			border.GetComponent<Renderer>().material.color = temp_;
		} 
		else 
		{
			Color temp_ = border.GetComponent<Renderer>().material.color;
			temp_.a = 0.1f;
			border.GetComponent<Renderer>().material.color = temp_;
		}
		// Setting Transform.parent keeps the world position, so the border stays where it was
		// placed and then follows the card's x.
		border.transform.parent = gameObject.transform;
	}      

	/// <summary>
	/// Draws one stat bar on the given panel. The row's top edge sits at scalingFactor × half the
	/// panel's height from its centre, and the filled part is value / outOf of the background
	/// width.
	/// </summary>
	void CreateSlider (GameObject temp1, float scalingFactor, float value, float outOf)
	{ 
		GameObject temp2 = new GameObject("SliderBg");
		temp2.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Slider/SliderBg");    
		// The background is 0.7 × SCREEN_SIZE.x wide; its y scale uses the sprite's width as the
		// divisor.
		temp2.transform.localScale = new Vector3 ((Global.SCREEN_SIZE.x * 2f * 0.35f) / SpriteManager.GetSpriteSize(temp2).x , Global.SCREEN_SIZE.x * 2f / SpriteManager.GetSpriteSize(temp2).x , 1f);  
		// Shifted 5% of the panel width right of centre, and lowered by half its own height so its
		// top edge meets the label row.
		temp2.transform.position = new Vector3 (temp1.transform.position.x + (temp1.transform.localScale.x * SpriteManager.GetSpriteSize(temp1).x * 0.1f / 2f), temp1.transform.position.y + (temp1.transform.localScale.y * SpriteManager.GetSpriteSize(temp1).y * scalingFactor / 2f) - (temp2.transform.localScale.y * SpriteManager.GetSpriteSize(temp2).y / 2f), temp1.transform.position.z - 0.1f);
		 
		GameObject temp3 = new GameObject("SliderFg");
		temp3.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Slider/SliderFg");

		// For example, health 500 out of 1000 gives a fill half as wide as the background; a value
		// above outOf draws past it.
		temp3.transform.localScale = new Vector3 (temp2.transform.localScale.x * (value / outOf), temp2.transform.localScale.y, 1f);
		temp3.transform.position = temp2.transform.position + temp2.transform.right * 0.03f; 
		temp3.transform.parent = temp2.transform; 

		// Parented to the card, not the panel, with the fill riding along as its child.
		temp2.transform.parent = transform; 
	} 
}
