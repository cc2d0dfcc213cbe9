/*
 * Builds the shop scene and runs its input and purchase polling. Start first places five ships in
 * one vertical column, three power-ups in a second column, and two potion objects, then builds the
 * background, title banner, coin and gem counters, arrows, back button and title text. Each frame
 * turns a mouse press and release into a swipe event for subscribers, cycles the title among
 * "Ships", "Buy" and "PowerUps", credits billed payments to the gem or coin totals in PlayerPrefs,
 * and rewrites both counter texts from PlayerPrefs. While enabled it listens for the home and
 * destroy-shop events, and either one destroys this object.
 */
using System;
using UnityEngine;

/// <summary>
/// Controller for Shop Scene.
/// </summary>
public class ShopController : MonoBehaviour
{
    #region EventHandlers
    /// <summary>
    /// Signature for swipe subscribers, who receive only the direction detected in SwipeController.
    /// </summary>
    public delegate void SwipeEventDelegate(SwipeEvent swipeEvent);
    /// <summary>
    /// Event triggered when there is a swipe
    /// </summary>
    public static event SwipeEventDelegate OnSwipeEvent;
    #endregion
    

    #region Private Fields
    /// <summary>
    /// Stores initial touch position
    /// </summary>
    private Vector3 initialPosition;
    /// <summary>
    /// Stores final touch position
    /// </summary>
    private Vector3 finalPosition;

    private static Action<mp.PaymentResponse> am;
    #endregion


    #region Monobehaviour Callbacks

    /// <summary>
    /// This function is called when the object becomes enabled and active.
    /// </summary>
    protected void OnEnable()
    {
        // Each enable adds one subscription per event and the matching OnDisable removes it, so
        // the handlers do not stay attached after this object is disabled or destroyed.
        EventManager.OnHomeEvent += HandleOnHomeEvent;
        EventManager.OnDestroyShopEvent += HandleOnDestroyShopEvent;
    }


    /// <summary>
    /// This function is called when the behaviour becomes disabled or inactive.
    /// </summary>
    protected void OnDisable()
    {
        //Remove Event Subscribers
        EventManager.OnHomeEvent -= HandleOnHomeEvent;
        EventManager.OnDestroyShopEvent -= HandleOnDestroyShopEvent;
    }


    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    protected void Awake()
    {
    }


    /// <summary>
    /// Start is called just before any of the Update methods is called the first time.
    /// </summary>
    protected void Start()
    {
        // Items are laid out before the UI. Start runs before the first Update, so the counter
        // texts that Update looks up by name already exist by then.
        Initialize();
        CreateShop();
    }


    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    protected void Update()
    {
        // The counters are read back from PlayerPrefs every frame, so a credit written by a
        // payment response shows up here without any other notification.
        SwipeController();
        PollBroadCastMessage();
        GameObject.Find("TotalCoinText").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Total_Coin_Key", 0).ToString();
        GameObject.Find("TotalGemText").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Total_Gem_Key", 0).ToString();
    }

    #endregion


    #region Private Methods
    /// <summary>
    /// Initializes variables of this class.
    /// </summary>
    private void Initialize()
    {
        GameObject tmpGameObject;
        // The first ship is offset upward by the saved active index so that the active ship ends
        // up at y = SCREEN_SIZE.y. With SCREEN_SIZE.y = 5 and index 2, ships 0 to 4 get y = 25,
        // 15, 5, -5 and -15.
        int activeShipIndex = PlayerPrefs.GetInt("Active_Ship_Key", 0);
        //The initial position of first ship
        Vector3 _position = new Vector3(0.0f, Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 2.0f * activeShipIndex, 0.0f);
            
        // Ship ids run from 0 to 4, and the names run from "Ship1" to "Ship5".
        for (int indexI = 0; indexI < 5; indexI++)
        {
            //Instantiate 5 ships
            tmpGameObject = new GameObject("Ship" + (indexI + 1));
            tmpGameObject.transform.position = _position;
            tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.shopShip;
            Ship shipObject = tmpGameObject.AddComponent<Ship>();
            shipObject.shipId = indexI;
            // Each ship is two screen heights below the previous one, so a vertical step of 2 *
            // SCREEN_SIZE.y moves from one ship to the next.
            _position.y -= Global.SCREEN_SIZE.y * 2.0f;
        }

        int activePowerUpIndex = PlayerPrefs.GetInt("Active_Power_Up_Key", 0);
        // The power-up column starts two screen widths to the right of the ship column. x was 0
        // before this line, so it becomes 2 * SCREEN_SIZE.x.
        _position.x += Global.SCREEN_SIZE.x * 2.0f;
        // An index below 10 is aligned the same way as the ships. For index 1 with SCREEN_SIZE.y =
        // 5, the power-ups get y = 15, 5 and -5. An index of 10 or more places the first power-up
        // at y = SCREEN_SIZE.y.
        if (activePowerUpIndex < 10)
        {
            _position.y = Global.SCREEN_SIZE.y + Global.SCREEN_SIZE.y * 2.0f * activePowerUpIndex;
        }
        else
        {
            _position.y = Global.SCREEN_SIZE.y;
        }

        for (int indexI = 0; indexI < 3; indexI++)
        {
            //Instantiate 3 POWER UPS
            tmpGameObject = new GameObject("PowerUp" + (indexI + 1));
            tmpGameObject.transform.position = _position;
            tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.shopPowerUp;
            PowerUp powerUpObject = tmpGameObject.AddComponent<PowerUp>();
            powerUpObject.powerUpId = indexI;
            _position.y -= Global.SCREEN_SIZE.y * 2.0f;
        }

        // Two potion objects, both named "Portion", get ids 0 and 1. No position is set here, so
        // each one starts at the world origin.
        for (int indexI = 0; indexI < 2; indexI++)
        {
            GameObject go = new GameObject("Portion");
            BuyPortions b=go.AddComponent<BuyPortions>();
            b.id = indexI;
            go.AddComponent<DestroyController>().gameObjectType = GameObjectType.buyPotion;
        }
    }


    /// <summary>
    /// Creates this scene.
    /// </summary>
    private void CreateShop()
    {
        // The order of the regions below matters. Later regions look up "TitlePanel", "TotalCoin"
        // and "TotalGem" by name, so each of these must be created before the regions that find
        // it.
        GameObject tmpGameObject;

        #region Background
        tmpGameObject = new GameObject("ShopBg");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/bg");
        // Each axis is divided by the sprite size so that the scaled sprite spans 2 * SCREEN_SIZE
        // in world units. For example, SCREEN_SIZE.x = 5 with a sprite width of 2.5 gives a scale
        // of 4 and a width of 10.
        tmpGameObject.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2.0f) / SpriteManager.GetSpriteSize(tmpGameObject).x, (Global.SCREEN_SIZE.y * 2.0f) / SpriteManager.GetSpriteSize(tmpGameObject).y, 1.0f);
        tmpGameObject.transform.position = new Vector3(0.0f, 0.0f, -6.0f);
        // The background gets a trigger collider. Its body is kinematic, so physics forces do not
        // move it.
        tmpGameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        tmpGameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.shopBg;
        #endregion

        #region Title Panel
        tmpGameObject = new GameObject("TitlePanel");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/shop-banner");
        // Both axes use the width ratio, so the banner keeps its aspect ratio while filling the
        // screen width.
        tmpGameObject.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2.0f) / SpriteManager.GetSpriteSize(tmpGameObject).x, (Global.SCREEN_SIZE.x * 2.0f) / SpriteManager.GetSpriteSize(tmpGameObject).x * 1, 1.0f);
        // The banner is pushed down from the top edge by 0.8 of its scaled height. With
        // SCREEN_SIZE.y = 5 and a scaled height of 2, its centre sits at y = 5 - 1.6 = 3.4.
        tmpGameObject.transform.position = new Vector3(0.0f, Global.SCREEN_SIZE.y - tmpGameObject.transform.localScale.y * SpriteManager.GetSpriteSize(tmpGameObject).y * 1.6f / 2.0f, -6.5f);
        tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.shopTitlePanel;
        #endregion

        #region Total Coin
        tmpGameObject = new GameObject("TotalCoin");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GameOver/crystal");
        // The icon's scaled width is 0.2 * SCREEN_SIZE.x. Both axes use that width ratio, so the
        // sprite keeps its aspect ratio.
        tmpGameObject.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * 0.1f * 2.0f / SpriteManager.GetSpriteSize(tmpGameObject).x, Global.SCREEN_SIZE.x * 0.1f * 2.0f / SpriteManager.GetSpriteSize(tmpGameObject).x, 1.0f);
        tmpGameObject.transform.position = GameObject.Find("TitlePanel").transform.position - Vector3.right * Global.SCREEN_SIZE.x * 0.8f;
        // Parenting after positioning keeps the world position just set, so the icon then moves
        // with the banner.
        tmpGameObject.transform.parent = GameObject.Find("TitlePanel").transform;
        #endregion
        #region Total Coin Text
        
        tmpGameObject = new GameObject("TotalCoinText");
        TextMesh titleText = tmpGameObject.AddComponent<TextMesh>();
        titleText.GetComponent<MeshRenderer>().material = Resources.GetBuiltinResource<Material>("Arial.ttf");
        titleText.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        tmpGameObject.transform.localScale = new Vector3(0.05f, 0.05f, 1.0f);
        // The text starts to the right of the icon centre, offset by the icon's scaled width
        // divided by 2.8. Its z is 0.1 lower than the icon's, and its left anchor makes it grow to
        // the right.
        Vector3 pos = GameObject.Find("TotalCoin").transform.position + Vector3.right * SpriteManager.GetSpriteSize(GameObject.Find("TotalCoin")).x * GameObject.Find("TotalCoin").transform.localScale.x / 2.8f;
        pos.z -= 0.1f;
        tmpGameObject.transform.position = pos;
        titleText.anchor = TextAnchor.MiddleLeft;
        titleText.alignment = TextAlignment.Left;
        titleText.color = Color.white;
        titleText.fontSize = 40;
        // This is only the initial value, because Update rewrites the text every frame.
        titleText.text = string.Empty + PlayerPrefs.GetInt("Total_Coin_Key", 0);
        titleText.transform.parent = GameObject.Find("TotalCoin").transform;
		#endregion

        #region Total Gem
        tmpGameObject = new GameObject("TotalGem");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GameOver/gem");
        tmpGameObject.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * 0.1f * 2 / SpriteManager.GetSpriteSize(tmpGameObject).x, Global.SCREEN_SIZE.x * 0.1f * 2.0f / SpriteManager.GetSpriteSize(tmpGameObject).x, 1.0f);
        tmpGameObject.transform.position = GameObject.Find("TitlePanel").transform.position + Vector3.right * Global.SCREEN_SIZE.x * 0.8f;
        tmpGameObject.transform.parent = GameObject.Find("TitlePanel").transform;
        #endregion
        #region Total Gem Text

        tmpGameObject = new GameObject("TotalGemText");
        titleText = tmpGameObject.AddComponent<TextMesh>();
        titleText.GetComponent<MeshRenderer>().material = Resources.GetBuiltinResource<Material>("Arial.ttf");
        titleText.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        tmpGameObject.transform.localScale = new Vector3(0.05f, 0.05f, 1.0f);
         // Mirrors the coin text on the gem side: it is offset to the left of the gem icon and
         // anchored on the right, so longer numbers grow toward the screen centre.
         pos = GameObject.Find("TotalGem").transform.position - Vector3.right * SpriteManager.GetSpriteSize(GameObject.Find("TotalCoin")).x * GameObject.Find("TotalCoin").transform.localScale.x / 2.8f;
        pos.z -= 0.1f;
        tmpGameObject.transform.position = pos;
        titleText.anchor = TextAnchor.MiddleRight;
        titleText.alignment = TextAlignment.Right;
        titleText.color = Color.white;
        titleText.fontSize = 40;
        titleText.text = string.Empty + PlayerPrefs.GetInt("Total_Gem_Key", 0);
        titleText.transform.parent = GameObject.Find("TotalGem").transform;
        #endregion

        #region Right Arrow
        tmpGameObject = new GameObject("Arrow");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/arrow");
        tmpGameObject.transform.localScale = GameObject.Find("TitlePanel").transform.localScale;

        // The right arrow sits on the right screen edge at banner height, turned 90 degrees. The
        // left arrow below mirrors it at -SCREEN_SIZE.x with -90 degrees.
        tmpGameObject.transform.position = new Vector3(Global.SCREEN_SIZE.x, GameObject.Find("TitlePanel").transform.position.y, -7.0f);
        tmpGameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
        tmpGameObject.AddComponent<ShopArrows>().gameObjectType = GameObjectType.shopRightArrow;
        tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.shopRightArrow;
        #endregion

        #region Left Arrow
        tmpGameObject = new GameObject("Arrow");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/arrow");
        tmpGameObject.transform.localScale = GameObject.Find("TitlePanel").transform.localScale;

        tmpGameObject.transform.position = new Vector3(-Global.SCREEN_SIZE.x, GameObject.Find("TitlePanel").transform.position.y, -7.0f);
        tmpGameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, -90.0f);
        tmpGameObject.AddComponent<ShopArrows>().gameObjectType = GameObjectType.shopLeftArrow;
        tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.shopLeftArrow;
        #endregion

        #region Down Arrow
        tmpGameObject = new GameObject("Arrow");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Shop/arrow");
        tmpGameObject.transform.localScale = GameObject.Find("TitlePanel").transform.localScale;

        // Unrotated and centred on the bottom edge.
        tmpGameObject.transform.position = new Vector3(0, -Global.SCREEN_SIZE.y, -7.0f);
        tmpGameObject.AddComponent<ShopArrows>().gameObjectType = GameObjectType.shopDownArrow;
        tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.shopDownArrow;
        #endregion

        #region Back Button
        tmpGameObject = new GameObject("BackButton");
        tmpGameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Button/back-1");
        tmpGameObject.transform.localScale = GameObject.Find("TitlePanel").transform.localScale;
        // Bottom-right corner, scaled the same as the banner.
        tmpGameObject.transform.position = new Vector3(Global.SCREEN_SIZE.x, -Global.SCREEN_SIZE.y, -7.0f);
        tmpGameObject.AddComponent<Button>().buttonType = ButtonTypes.backButton;
        tmpGameObject.AddComponent<DestroyController>().gameObjectType = GameObjectType.backButton;
        #endregion

        #region Title Text
        tmpGameObject = new GameObject("TitleText");
        titleText = tmpGameObject.AddComponent<TextMesh>();
        titleText.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Font/CORTIN");
        titleText.font = Resources.Load<Font>("Font/CORTIN");
        tmpGameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
        pos = GameObject.Find("TitlePanel").transform.position;
        pos.z -= 0.1f;
        tmpGameObject.transform.position = pos;
        titleText.anchor = TextAnchor.MiddleCenter;
        titleText.alignment = TextAlignment.Center;
        titleText.color = Color.white;
        titleText.fontSize = 20;
        // "Ships" is the starting state of the title cycle. SwipeController compares against
        // exactly these strings, so renaming them changes how the cycle moves.
        titleText.text = "Ships";
        titleText.transform.parent = GameObject.Find("TitlePanel").transform;
        #endregion

    }

    /// <summary>
    /// Identify the swipe and triggers appropriate event
    /// </summary>
    private void SwipeController()
    {
        // With no subscribers, detection is skipped entirely, and a press made during that time is
        // not recorded as a starting point.
        if (OnSwipeEvent != null)
        {
            //Store initial position of finger when it first touches the screen
            if (Input.GetMouseButtonDown(0))
            {
                // Positions are converted to world units through the main camera, so the swipe
                // threshold of 1 is one world unit and does not depend on screen pixels.
                initialPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }

            //Store final position of finger when it stops touching the screen
            if (Input.GetMouseButtonUp(0))
            {
                finalPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                //Swipe Up
                if ((finalPosition.y - initialPosition.y) >= 1)
                {
                    OnSwipeEvent(SwipeEvent.up);
                }

                //Swipe down
                else if ((finalPosition.y - initialPosition.y) <= -1)
                {
                    OnSwipeEvent(SwipeEvent.down);
                }

                //Swipe Right
                else if ((finalPosition.x - initialPosition.x) >= 1)
                {
                    OnSwipeEvent(SwipeEvent.right);
                    // A right swipe cycles Ships to Buy to PowerUps and back to Ships. Any other
                    // text falls back to "Ships".
                    if (string.Equals(GameObject.Find("TitleText").GetComponent<TextMesh>().text, "Ships"))
                    {
                        GameObject.Find("TitleText").GetComponent<TextMesh>().text = "Buy";
                        GameObject.Find("TitleText").GetComponent<TextMesh>().fontSize = 20;
                    }
                    else if (string.Equals(GameObject.Find("TitleText").GetComponent<TextMesh>().text, "Buy"))
                    {
                        GameObject.Find("TitleText").GetComponent<TextMesh>().text = "PowerUps";
                        GameObject.Find("TitleText").GetComponent<TextMesh>().fontSize = 20;
                    }
                    else
                    {
                        GameObject.Find("TitleText").GetComponent<TextMesh>().text = "Ships";
                        GameObject.Find("TitleText").GetComponent<TextMesh>().fontSize = 20;
                    }
                }

                //Swipe Left
                else if ((finalPosition.x - initialPosition.x) <= -1)
                {
                    OnSwipeEvent(SwipeEvent.left);
                    // A left swipe runs the cycle the other way: Ships to PowerUps to Buy and back
                    // to Ships.
                    if (string.Equals(GameObject.Find("TitleText").GetComponent<TextMesh>().text, "Ships"))
                    {
                        GameObject.Find("TitleText").GetComponent<TextMesh>().text = "PowerUps";
                        GameObject.Find("TitleText").GetComponent<TextMesh>().fontSize = 20;
                    }
                    else if (string.Equals(GameObject.Find("TitleText").GetComponent<TextMesh>().text, "PowerUps"))
                    {
                        GameObject.Find("TitleText").GetComponent<TextMesh>().text = "Buy";
                        GameObject.Find("TitleText").GetComponent<TextMesh>().fontSize = 20;
                    }
                    else
                    {
                        GameObject.Find("TitleText").GetComponent<TextMesh>().text = "Ships";
                        GameObject.Find("TitleText").GetComponent<TextMesh>().fontSize = 20;
                    }

                }
            }
        }
    }

    private void PollBroadCastMessage()
    {
        // Only ids greater than zero are treated as a pending message, so zero or negative ids
        // leave this frame untouched.
        long messageId = mp.MpUtils.PullBroadcastMessageId();
        if (messageId > 0)
        {
            mp.MpUtils.QueryPaymentResponse(messageId, (mp.PaymentResponse response) =>
            {
                // Only billed responses credit anything. The service id is matched against the gem
                // purchase first and then the crystal purchase, and an id matching neither is
                // ignored.
                if (response != null && response.billingStatus == mp.MessageStatus.Billed)
                {
                    if (string.Equals(response.serviceId, InAppPurchaseController.GetGemInAppId()))
                    {
                        int totalGems = PlayerPrefs.GetInt("Total_Gem_Key", 0);
                        // Adds the credited amount to the stored total, for example 100 + 50 =
                        // 150.
                        totalGems = totalGems + response.creditAmountAsInt;
                        PlayerPrefs.SetInt("Total_Gem_Key", totalGems);
                    }
                    else if (string.Equals(response.serviceId, InAppPurchaseController.GetCrystalInAppId()))
                    {
                        // Crystal purchases are stored under the coin key, which is the total
                        // shown beside the crystal icon.
                        int totalCoins = PlayerPrefs.GetInt("Total_Coin_Key", 0);
                        totalCoins = totalCoins + response.creditAmountAsInt;
                        PlayerPrefs.SetInt("Total_Coin_Key", totalCoins);
                    }
                }

            });
        }

    }
    #endregion


    #region EventHandlerMethods
    /// <summary>
    /// Handles OnDestroyShopEvent event.
    /// </summary>
    private void HandleOnDestroyShopEvent()
    {
        // Destroying the host also runs OnDisable, which removes both event subscriptions. Only
        // this object is destroyed here; the shop objects created above are not.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Handles OnHomeEvent event
    /// </summary>
    private void HandleOnHomeEvent()
    {
        // Behaves the same way as the destroy-shop handler.
        Destroy(this.gameObject);
    }
    #endregion
}
