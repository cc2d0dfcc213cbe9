/*
 * Turns a sprite into a tappable control whose behaviour is picked by buttonType. A release over
 * the object runs one case of a switch. That case starts play, opens a store page, raises an
 * EventManager event, or drives the shop. For shop items, PlayerPrefs holds all state: a status
 * key per item marks it as owned, an active key holds the selected index, and total coin and gem
 * keys hold the balances. Buying and activating take two steps. A case opens a dialog through
 * SpriteManager.CreateDialog with one of the private callbacks. That callback later gets the
 * yes/no choice, writes PlayerPrefs, unsubscribes itself and destroys the dialog.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	/// <summary>
	/// Picks which branch of OnMouseUpAsButton and of the dialog callbacks applies; BuyPortions
	/// sets it right after adding this component.
	/// </summary>
	public ButtonTypes buttonType;
	protected void Start() {
		Initialize();
	}

	#region Initialize
	/// <summary>
	/// Mouse events need a collider, so a trigger PolygonCollider2D is added only when the object
	/// has none; an existing collider is left as it is. A kinematic Rigidbody2D is added in every
	/// case, so forces do not move the button.
	/// </summary>
	private void Initialize() {
		if (GetComponent<Collider2D>() == null) {
			this.gameObject.AddComponent<PolygonCollider2D>().isTrigger = true;
		}

		this.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
	}
	#endregion

	#region Event Handlers

	/// <summary>
	/// Unity calls this when the pointer is released over the same collider it was pressed on.
	/// Nothing runs unless InputControllerScript.IsButton() returns true, and a type with no case
	/// here does nothing.
	/// </summary>
	protected void OnMouseUpAsButton() {
		if (InputControllerScript.IsButton()) {
			switch (buttonType) {
			case ButtonTypes.playButton:
				// Play turns off its own collider and the colliders of the other menu buttons
				// found by name, so no further menu taps register while play starts; a button that
				// is not found is skipped.
				this.gameObject.GetComponent<Collider2D>().enabled = false;
				if (GameObject.Find("RateButton") != null) {
					GameObject.Find("RateButton").GetComponent<Collider2D>().enabled = false;
				}
				if (GameObject.Find("ShareButton") != null) {
					GameObject.Find("ShareButton").GetComponent<Collider2D>().enabled = false;
				}
				if (GameObject.Find("MoreGamesButton") != null) {
					GameObject.Find("MoreGamesButton").GetComponent<Collider2D>().enabled = false;
				}
				if (GameObject.Find("ShopButton") != null) {
					GameObject.Find("ShopButton").GetComponent<Collider2D>().enabled = false;
				}
				// When an object named GameOverController exists, play restarts from the game-over
				// screen: the home event runs first, then CallGamePlay with 0.25 instead of 0,
				// then the destroy event. From the menu, only the CallGamePlay(0f) call runs.
				if (GameObject.Find("GameOverController") != null) {
					EventManager.CallHomeEvent();
					Camera.main.gameObject.GetComponent<GameControllerScript>().CallGamePlay(0.25f);
					EventManager.CallDestroyEvent();
				}
				else {
					Camera.main.gameObject.GetComponent<GameControllerScript>().CallGamePlay(0f);
				}
				break;

			case ButtonTypes.rateButton:
				Application.OpenURL("market://details?id=in.ixravo.scarlet_moon");
				break;

			case ButtonTypes.settingsButton:
				break;

			case ButtonTypes.shareButton:
				ShareController.Share();
				break;
			
			case ButtonTypes.moreGamesButton:
				Application.OpenURL("https://play.google.com/store/search?q=ixravo%20telecom%20solutions&c=apps");
				break;

			case ButtonTypes.shopButton:
				EventManager.CallShopEvent();
				break;

			case ButtonTypes.backButton:
				EventManager.CallBackButtonEvent();
				break;

			case ButtonTypes.resumeButton:
				EventManager.CallBackButtonEvent();
				break;

			case ButtonTypes.homeButton:
				// Time.timeScale is set back to 1 before the home event, so the home screen runs
				// at normal speed whatever scale was in force.
				Time.timeScale = 1;
				EventManager.CallHomeEvent();
				break;

			//========================= Shop Button Event handler ============================

			//=============== Ships ==============

			case ButtonTypes.defaultShipButton:
				// Every ship case follows one rule with its own index n. If Ship_Status_key<n> is
				// 1, the ship is owned, and a confirm dialog leading to ActivateShip opens unless
				// Active_Ship_Key already equals n; an owned ship that is already active does
				// nothing. Otherwise CheckBuyShip(n) chooses between a buy dialog and a shortage
				// dialog. Both keys default to 0, so ship 0 counts as active before anything is
				// stored, yet stays unowned until its status key is set.
				if (PlayerPrefs.GetInt("Ship_Status_key0", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Ship_Key", 0) != 0) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nship?",true,ActivateShip);
					}
				}
				else {
					CheckBuyShip(0);
				}
				break;

			case ButtonTypes.beetleShipButton:
				if (PlayerPrefs.GetInt("Ship_Status_key1", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Ship_Key", 0) != 1) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nship?",true,ActivateShip);
					}
				}
				else {
					CheckBuyShip(1);
				}
				break;

			case ButtonTypes.scorpionShipButton:
				if (PlayerPrefs.GetInt("Ship_Status_key2", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Ship_Key", 0) != 2) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nship?",true,ActivateShip);
					}
				}
				else {
					CheckBuyShip(2);
				}
				break;

			case ButtonTypes.triangleShipButton:
				if (PlayerPrefs.GetInt("Ship_Status_key3", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Ship_Key", 0) != 3) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nship?",true,ActivateShip);
					}
				}
				else {
					CheckBuyShip(3);
				}
				break;

			case ButtonTypes.SpereShipButton:
				if (PlayerPrefs.GetInt("Ship_Status_key4", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Ship_Key", 0) != 4) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nship?",true,ActivateShip);
					}
				}
				else {
					CheckBuyShip(4);
				}
				break;

			//=============== PowerUps ==============

			case ButtonTypes.shieldButton:
				// Power-ups follow the same own, activate or buy rule as ships, using
				// PowerUp_Status_Key<n>, Active_Power_Up_Key and indices 0 to 2.
				if (PlayerPrefs.GetInt("PowerUp_Status_Key0", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Power_Up_Key", 0) != 0) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nPowerUp?",true,ActivatePowerUp);
					}
				}
				else {
					CheckBuyPowerUp(0);
				}
				break;

			case ButtonTypes.specialPowerMissileBallButton:
				if (PlayerPrefs.GetInt("PowerUp_Status_Key1", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Power_Up_Key", 0) != 1) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nPowerUp?",true,ActivatePowerUp);
					}
				}
				else {
					CheckBuyPowerUp(1);
				}
				break;

			case ButtonTypes.specialPowerMissileShieldButton:
				if (PlayerPrefs.GetInt("PowerUp_Status_Key2", 0) == 1) {
					if (PlayerPrefs.GetInt("Active_Power_Up_Key", 0) != 2) {
						SpriteManager.CreateDialog("Are you sure to\nactivate this\nPowerUp?",true,ActivatePowerUp);
					}
				}
				else {
					CheckBuyPowerUp(2);
				}
				break;
			 
			//=============== Dialogues & Others ==============

			case ButtonTypes.noButton:
				// The no and yes buttons of a dialog report the choice through
				// EventManager.CallDialogueEvent; the callbacks below take that choice as isYes.
				EventManager.CallDialogueEvent(false);
				break;

			case ButtonTypes.yesButton:
				EventManager.CallDialogueEvent(true);
				break;

			case ButtonTypes.specialPowerButton:
				// A special power is created only when no object named SpecialPower exists, and
				// this button is then destroyed, so each such button works once; while one exists,
				// a tap does nothing.
				if (GameObject.Find("SpecialPower") == null) {
					GamePlayController.CreateSpecialPower();
					Destroy(this.gameObject);
				}
				break;

			//=============== Buy Gem & Crystal ==============

			case ButtonTypes.buyGem:
				string tempGemString = string.Empty;
				tempGemString = "Sure to Buy\nGems?";
				SpriteManager.CreateDialog(tempGemString,true,BuyGem);
				break;

			case ButtonTypes.buyCrystal:
				SpriteManager.CreateDialog("Sure to Buy\nCrystals?",true,BuyCrystal);
				break;
			}
		}
	}
	#endregion

	#region Dialogue CallBack

	/// <summary>
	/// Starts the gem payment on yes. On either answer, if a Dialogue object is found, the method
	/// removes itself from OnDialogueEvent and destroys that object; if none is found, the handler
	/// stays subscribed. BuyCrystal follows the same pattern for crystals.
	/// </summary>
	private void BuyGem(bool isYes) {
		if (isYes) {
			InAppPurchaseController.MakeGemPayment();
		}
		if (GameObject.Find("Dialogue") != null) {
			EventManager.OnDialogueEvent -= BuyGem;
			Destroy(GameObject.Find("Dialogue"));
		}
	}

	private void BuyCrystal(bool isYes) {
		if (isYes) {
			InAppPurchaseController.MakeCrystalPayment();
		}
		if (GameObject.Find("Dialogue") != null) {
			EventManager.OnDialogueEvent -= BuyCrystal;
			Destroy(GameObject.Find("Dialogue"));
		}
	}

	/// <summary>
	/// Public way to subscribe a callback such as BuyShip to the dialog event; each callback here
	/// removes itself again once it has handled a choice.
	/// </summary>
	public void AddDialogueEvent(EventManager.DialogueEvent dialogueEvent) {
		EventManager.OnDialogueEvent += dialogueEvent;
	}

	/// <summary>
	/// Activates Ship
	/// </summary>
	/// <param name="isYes"></param>
	private void ActivateShip(bool isYes) {
		// On yes, writes the index that matches buttonType to Active_Ship_Key; for example, the
		// scorpion button stores 2. Ownership is not checked here, and the only dialogs in this
		// file that use this callback are opened for owned ships.
		if (isYes) {
			switch (buttonType) {
			case ButtonTypes.defaultShipButton:
				PlayerPrefs.SetInt("Active_Ship_Key",0);
				break;
				
			case ButtonTypes.beetleShipButton:
				PlayerPrefs.SetInt("Active_Ship_Key",1);
				break;
				
			case ButtonTypes.scorpionShipButton:
				PlayerPrefs.SetInt("Active_Ship_Key",2);
				break;
				
			case ButtonTypes.triangleShipButton:
				PlayerPrefs.SetInt("Active_Ship_Key",3);
				break;
				
			case ButtonTypes.SpereShipButton:
				PlayerPrefs.SetInt("Active_Ship_Key",4);
				break;
			}
		}
		// Every callback cleans up the same way: the handler is removed and the dialog destroyed
		// only when an object named Dialogue is found.
		if (GameObject.Find("Dialogue") != null) {
			EventManager.OnDialogueEvent -= ActivateShip;
			Destroy(GameObject.Find("Dialogue"));
		}
	}

	/// <summary>
	/// Activates PowerUp
	/// </summary>
	/// <param name="isYes"></param>
	private void ActivatePowerUp(bool isYes) {
		// Same as ActivateShip but for Active_Power_Up_Key, with shield 0, missile ball 1 and
		// missile shield 2.
		if (isYes) {
			switch (buttonType) {
			case ButtonTypes.shieldButton:
				PlayerPrefs.SetInt("Active_Power_Up_Key",0);
				break;
				
			case ButtonTypes.specialPowerMissileBallButton:
				PlayerPrefs.SetInt("Active_Power_Up_Key",1);
				break;
				
			case ButtonTypes.specialPowerMissileShieldButton:
				PlayerPrefs.SetInt("Active_Power_Up_Key",2);
				break;
			}
		}
		if (GameObject.Find("Dialogue") != null) {
			EventManager.OnDialogueEvent -= ActivatePowerUp;
			Destroy(GameObject.Find("Dialogue"));
		}
	}

	/// <summary>
	/// Buy Ship CallBack 
	/// </summary>
	/// <param name="isYes">If set to <c>true</c> is yes.</param>
	private void BuyShip(bool isYes) {
		// On yes, the order is: mark the ship owned, make it active, then deduct its price, so a
		// bought ship is in use at once. No balance check happens here; CheckBuyShip compared
		// balance and cost before opening the confirm dialog.
		if (isYes) {
			switch (buttonType) {
			case ButtonTypes.defaultShipButton:
				PlayerPrefs.SetInt("Ship_Status_key0",1);
				PlayerPrefs.SetInt("Active_Ship_Key",0);
				ReCheckCoinsShip(0);
				break;

			case ButtonTypes.beetleShipButton:
				PlayerPrefs.SetInt("Ship_Status_key1",1);
				PlayerPrefs.SetInt("Active_Ship_Key",1);
				ReCheckCoinsShip(1);
				break;

			case ButtonTypes.scorpionShipButton:
				PlayerPrefs.SetInt("Ship_Status_key2",1);
				PlayerPrefs.SetInt("Active_Ship_Key",2);
				ReCheckCoinsShip(2);
				break;

			case ButtonTypes.triangleShipButton:
				PlayerPrefs.SetInt("Ship_Status_key3",1);
				PlayerPrefs.SetInt("Active_Ship_Key",3);
				ReCheckCoinsShip(3);
				break;

			case ButtonTypes.SpereShipButton:
				PlayerPrefs.SetInt("Ship_Status_key4",1);
				PlayerPrefs.SetInt("Active_Ship_Key",4);
				ReCheckCoinsShip(4);
				break;
			}
		}
		if (GameObject.Find("Dialogue") != null) {
			EventManager.OnDialogueEvent -= BuyShip;
			Destroy(GameObject.Find("Dialogue"));
		}
	}

	/// <summary>
	/// Buy PowerUp CallBack 
	/// </summary>
	/// <param name="isYes">If set to <c>true</c> is yes.</param>
	private void BuyPowerUp(bool isYes) {
		// Same order as BuyShip: owned flag, active index, then cost deduction through
		// ReCheckCoinsPowerUps.
		if (isYes) {
			switch (buttonType) {
			case ButtonTypes.shieldButton:
				PlayerPrefs.SetInt("PowerUp_Status_Key0",1);
				PlayerPrefs.SetInt("Active_Power_Up_Key",0);
				ReCheckCoinsPowerUps(0);
				break;

			case ButtonTypes.specialPowerMissileBallButton:
				PlayerPrefs.SetInt("PowerUp_Status_Key1",1);
				PlayerPrefs.SetInt("Active_Power_Up_Key",1);
				ReCheckCoinsPowerUps(1);
				break;

			case ButtonTypes.specialPowerMissileShieldButton:
				PlayerPrefs.SetInt("PowerUp_Status_Key2",1);
				PlayerPrefs.SetInt("Active_Power_Up_Key",2);
				ReCheckCoinsPowerUps(2);
				break;
			}
		}

		if (GameObject.Find("Dialogue") != null) {
			EventManager.OnDialogueEvent -= BuyPowerUp;
			Destroy(GameObject.Find("Dialogue"));
		}
	}

	#endregion

	#region Buy Logic

	/// <summary>
	/// Checks and buy ship
	/// </summary>
	private void CheckBuyShip(int id) {
		// ShipProperties.isCoin[id] picks the currency, coins when true and gems otherwise, and a
		// balance equal to the cost is enough. With 300 coins and a cost of 300 the buy dialog
		// opens; with 299 the shortage dialog opens, created with false as its second argument and
		// still BuyShip as callback. A balance missing from PlayerPrefs counts as 0.
		if (ShipProperties.isCoin[id] == true) {
			//buy a ship with coins
			if (PlayerPrefs.GetInt("Total_Coin_Key",0) >= ShipProperties.GetProperty(id,Properties.cost)) {
				SpriteManager.CreateDialog("Are you sure to\nbuy this ship?",true,BuyShip);
			}
			else {
				SpriteManager.CreateDialog("Not Enough\nCoins...!",false,BuyShip);
			}
		}
		else {
			//buy a ship with gems
			if (PlayerPrefs.GetInt("Total_Gem_Key",0) >= ShipProperties.GetProperty(id,Properties.cost)) {
				SpriteManager.CreateDialog("Are you sure to\nbuy this ship?",true,BuyShip);
			}
			else {
				SpriteManager.CreateDialog("Not Enough\nGems...!",false,BuyShip);
			}
		}
	}

	/// <summary>
	/// Checks and buy power up
	/// </summary>
	private void CheckBuyPowerUp(int id) {
		// Same check as CheckBuyShip, with currency and cost taken from PowerUpProperties.
		if (PowerUpProperties.isCoin[id] == true) {
			//buy a PowerUptype with coins
			if (PlayerPrefs.GetInt("Total_Coin_Key",0) >= PowerUpProperties.GetProperty(id,Properties.cost)) {
				SpriteManager.CreateDialog("Are you sure to\nbuy this\nPowerUp?",true,BuyPowerUp);
			}
			else {
				SpriteManager.CreateDialog("Not Enough\nCoins...!",false,BuyPowerUp);
			}
		}
		else {
			//buy a PowerUp with gems
			if (PlayerPrefs.GetInt("Total_Gem_Key",0) >= PowerUpProperties.GetProperty(id,Properties.cost)) {
				SpriteManager.CreateDialog("Are you sure to\nbuy this\nPowerUp?",true,BuyPowerUp);
			}
			else {
				SpriteManager.CreateDialog("Not Enough\nGems...!",false,BuyPowerUp);
			}
		}
	}

	/// <summary>
	/// Deducts the ship cost from coins or gems after buying
	/// </summary>
	private void ReCheckCoinsShip(int id) {
		// Uses the same currency choice as CheckBuyShip, so the cost comes out of the balance that
		// was checked; for example, 500 coins minus a cost of 300 stores 200. The cost is cast to
		// int before subtracting, which drops any fractional part.
		if (ShipProperties.isCoin[id] == true) {
			int tempTotalCoin = PlayerPrefs.GetInt("Total_Coin_Key",0);
			tempTotalCoin -= (int)ShipProperties.GetProperty(id,Properties.cost);
			PlayerPrefs.SetInt("Total_Coin_Key",tempTotalCoin);
		}
		else {
			int tempTotalGem = PlayerPrefs.GetInt("Total_Gem_Key",0);
			tempTotalGem -= (int)ShipProperties.GetProperty(id,Properties.cost);
			PlayerPrefs.SetInt("Total_Gem_Key",tempTotalGem);
		}
	}

	/// <summary>
	/// Deducts the power up cost from coins or gems after buying
	/// </summary>
	private void ReCheckCoinsPowerUps(int id) {
		// Power-up version of ReCheckCoinsShip; in the gem branch the local tempTotalCoin holds
		// the gem balance.
		if (PowerUpProperties.isCoin[id] == true) {
			int tempTotalCoin = PlayerPrefs.GetInt("Total_Coin_Key",0);
			tempTotalCoin -= (int)PowerUpProperties.GetProperty(id,Properties.cost);
			PlayerPrefs.SetInt("Total_Coin_Key",tempTotalCoin);
		}
		else {
			int tempTotalCoin = PlayerPrefs.GetInt("Total_Gem_Key",0);
			tempTotalCoin -= (int)PowerUpProperties.GetProperty(id,Properties.cost);
			PlayerPrefs.SetInt("Total_Gem_Key",tempTotalCoin);
		}
	}

	#endregion

}
