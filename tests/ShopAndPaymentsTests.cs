/*
 * Drives the shop with swipe and tap lines and checks pages, centred cards, prices, buy and
 * activate dialogs, and the coin, gem, ownership and active keys saved in PlayerPrefs. Shop seeds
 * the totals before opening the shop so it shows them, Centred identifies the card in the middle
 * and which of its pieces are visible, and Dialog reads the current dialog text or null. The last
 * two tests check that gem and crystal purchases, and direct MpUtils calls, are answered by the
 * mock payment object without crediting anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mp;
using UnityEngine;
using Xunit;

public class ShopAndPaymentsTests : Play
{
	// Swipes of 4 units over 0.3 s; the shop turns a release at least 1 unit away into a swipe.
	const string Left = "drag 2 -1 -2 -1 0.3", Right = "drag -2 -1 2 -1 0.3";
	/// <summary>
	/// Vertical swipes step through the items of a page; horizontal ones change page.
	/// </summary>
	const string Up = "drag 0 -3 0 1 0.3", Down = "drag 0 1 0 -3 0.3";
	// The card's panel in the middle, and a dialog's no / yes buttons (the lone one of a notice at 0 -3).
	const string Card = "tap -1 -1", No = "tap -1.5 -3.5", Yes = "tap 1.5 -3.5", Ok = "tap 0 -3";

	/// <summary>
	/// The given totals, then the shop from the home screen's ShopButton.
	/// </summary>
	void Shop (int coins, int gems)
	{
		// Written before the tap so the shop reads and shows these totals when it opens.
		PlayerPrefs.SetInt (Constants.TOTAL_COIN_KEY, coins);
		PlayerPrefs.SetInt (Constants.TOTAL_GEM_KEY, gems);
		Run ("tap 2.7 -2.12", "wait 1");
	}

	/// <summary>
	/// Null when no dialog is open, so tests can assert that a dialog has closed.
	/// </summary>
	static string Dialog () { return GameObject.Find ("DialogueText") == null ? null : Text ("DialogueText"); }

	/// <summary>
	/// The Ship or PowerUp card now in the middle of the screen, with the names and texts of its
	/// pieces on screen.
	/// </summary>
	static (T card, List<string> shown) Centred<T> () where T : Component
	{
		// Single fails the test unless exactly one active card of type T sits within 0.1 of (0,
		// 5).
		GameObject go = EngineHost.Objects ().Single (o => o.activeInHierarchy && o.GetComponent<T> () != null
			&& Math.Abs (o.transform.position.x) < 0.1f && Math.Abs (o.transform.position.y - 5) < 0.1f);
		List<string> shown = new List<string> ();
		// Depth-first walk over the card and all its descendants; inactive pieces are still
		// walked, but their children are then inactive in the hierarchy too, so none of them are
		// listed.
		Stack<Transform> left = new Stack<Transform> (new[] { go.transform });
		while (left.Count > 0) {
			Transform t = left.Pop ();
			for (int i = 0; i < t.childCount; i++)
				left.Push (t.GetChild (i));
			if (t.gameObject.activeInHierarchy)
				shown.Add (t.GetComponent<TextMesh> () == null ? t.gameObject.name : t.GetComponent<TextMesh> ().text);
		}
		return (go.GetComponent<T> (), shown);
	}

	[Fact]
	public void ShopSwipesBetweenPagesAndItemsShowingPricesOwnershipAndTotals ()
	{
		Home ();
		Shop (1234, 56);
		Assert.Equal ("Ships", Text ("TitleText"));
		Assert.Equal ("1234", Text ("TotalCoinText"));
		Assert.Equal ("56", Text ("TotalGemText"));
		var ship = Centred<Ship> ();
		// The shop opens on the active ship, 0 by default, which shows the active panel and no
		// cost.
		Assert.Equal (0, ship.card.shipId);
		Assert.Contains ("ActiveShipPanel", ship.shown);
		Assert.DoesNotContain ("Cost", ship.shown);
		Run (Up, "wait 2");
		ship = Centred<Ship> ();
		Assert.Equal (1, ship.card.shipId);
		Assert.Contains ("5000", ship.shown);
		Assert.DoesNotContain ("ActiveShipPanel", ship.shown);
		// Down steps back: from ship 1 to 0, then round to ship 4.
		Run (Down, Down, "wait 2");
		Assert.Equal (4, Centred<Ship> ().card.shipId);
		Assert.Contains ("200", Centred<Ship> ().shown);
		Run ("drag 0.4 -1 -0.4 -1 0.3", "wait 2");   // too short to be a swipe
		Assert.Equal ("Ships", Text ("TitleText"));
		// Left moves Ships to PowerUps to Buy; the two Rights later return to Ships, still showing
		// ship 4.
		Run (Left, "wait 2");
		Assert.Equal ("PowerUps", Text ("TitleText"));
		var powerUp = Centred<PowerUp> ();
		Assert.Equal (0, powerUp.card.powerUpId);
		Assert.Contains ("5000", powerUp.shown);
		Assert.DoesNotContain ("ActivePowerUpPanel", powerUp.shown);
		Run (Left, "wait 2");
		Assert.Equal ("Buy", Text ("TitleText"));
		Assert.Equal (0, GameObject.Find ("Portion").transform.position.x, 1);
		Run (Right, Right, "wait 2");
		Assert.Equal ("Ships", Text ("TitleText"));
		Assert.Equal (4, Centred<Ship> ().card.shipId);
	}

	[Fact]
	public void CardsDisabledAndEnabledAgainStillFollowSwipes ()
	{
		Home ();
		Shop (0, 0);
		// Turning each page's root off and on again must not lose its place in the swipe.
		foreach (GameObject card in new[] { "Ship1", "PowerUp1", "Portion" }.Select (GameObject.Find).ToArray ()) {
			card.SetActive (false);
			card.SetActive (true);
		}
		Run (Right, "wait 2");
		Assert.Equal ("Buy", Text ("TitleText"));
		// Right from Ships wraps round to Buy, with pages 6 units apart: Ships at 6, PowerUps at
		// -6, Buy centred.
		Assert.Equal (6, GameObject.Find ("Ship1").transform.position.x, 1);
		Assert.Equal (-6, GameObject.Find ("PowerUp1").transform.position.x, 1);
		Assert.Equal (0, GameObject.Find ("Portion").transform.position.x, 1);
	}

	[Fact]
	public void ShopArrowsBobSidewaysOnScreen ()
	{
		Home ();
		Shop (0, 0);
		List<float> right = new List<float> (), left = new List<float> ();
		// Sixty samples 0.05 s apart cover three seconds of the arrows' movement.
		for (int i = 0; i < 60; i++) {
			Run ("wait 0.05");
			GameObject[] arrows = EngineHost.Objects ().Where (o => o.name == "Arrow" && o.activeInHierarchy).ToArray ();
			// Takes the first two active arrows in EngineHost.Objects order as the right and the
			// left one.
			right.Add (arrows [0].transform.position.x);
			left.Add (arrows [1].transform.position.x);
			Assert.All (arrows.Take (2), a => Assert.Equal (0.2f, a.transform.position.y, 3));
		}
		// Each arrow stays at height 0.2 and sways about 0.1 inward from ±3, never past it.
		Assert.InRange (right.Min (), 2.86f, 2.9f);
		Assert.InRange (right.Max (), 2.98f, 3.001f);
		Assert.InRange (left.Min (), -3.001f, -2.98f);
		Assert.InRange (left.Max (), -2.9f, -2.86f);
	}

	[Fact]
	public void BuyingWithEnoughTakesThePriceAndSavesItOwnedAndActive ()
	{
		Home ();
		Shop (5000, 150);
		Run (Up, "wait 2", Card, "wait 0.5");
		Assert.Equal ("Are you sure to\nbuy this ship?", Dialog ());
		Run (Yes, "wait 0.5");
		Assert.Null (Dialog ());
		// Ship 1 costs all 5000 coins; it is then saved as owned and active, and the totals text
		// updates.
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.TOTAL_COIN_KEY, -1));
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.SHIP_STATUS_KEY + "1", -1));
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.ACTIVE_SHIP_KEY, -1));
		Assert.Contains ("ActiveShipPanel", Centred<Ship> ().shown);
		Assert.DoesNotContain ("Cost", Centred<Ship> ().shown);
		Assert.Equal ("0", Text ("TotalCoinText"));
		// From ship 1, Left goes to PowerUps and Down lands on power-up 2, which takes 100 of the
		// 150 gems.
		Run (Left, Down, "wait 2", Card, "wait 0.5");
		Assert.Equal ("Are you sure to\nbuy this\nPowerUp?", Dialog ());
		Run (Yes, "wait 0.5");
		Assert.Equal (50, PlayerPrefs.GetInt (Constants.TOTAL_GEM_KEY, -1));
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.POWER_UP_STATUS_KEY + "2", -1));
		Assert.Equal (2, PlayerPrefs.GetInt (Constants.ACTIVE_POWER_UP_KEY, -1));
		Assert.Contains ("ActivePowerUpPanel", Centred<PowerUp> ().shown);
		// After a restart the shop opens on the saved active ship, owned.
		Home ();
		Shop (0, 0);
		Assert.Equal (1, Centred<Ship> ().card.shipId);
		Assert.Contains ("ActiveShipPanel", Centred<Ship> ().shown);
	}

	[Fact]
	public void TooFewCoinsOrGemsRefusesAndTakesNothing ()
	{
		Home ();
		// Each total is one short: ship 1 needs 5000 coins, ship 4 200 gems, power-up 0 5000
		// coins.
		Shop (4999, 199);
		Run (Up, "wait 2", Card, "wait 0.5");
		Assert.Equal ("Not Enough\nCoins...!", Dialog ());
		Run ("tap 0 2", "wait 0.5");   // beside the button: the dialog stays
		Assert.NotNull (Dialog ());
		Run (Ok, "wait 0.5");
		Assert.Null (Dialog ());
		Run (Down, Down, "wait 2", Card, "wait 0.5");
		Assert.Equal ("Not Enough\nGems...!", Dialog ());
		Run (Ok, "wait 0.5", Left, "wait 2", Card, "wait 0.5");
		Assert.Equal ("Not Enough\nCoins...!", Dialog ());
		Run (Ok, "wait 0.5");
		Assert.Null (Dialog ());
		Assert.Equal (4999, PlayerPrefs.GetInt (Constants.TOTAL_COIN_KEY, -1));
		Assert.Equal (199, PlayerPrefs.GetInt (Constants.TOTAL_GEM_KEY, -1));
		// Refused buys leave the saved status and active keys at their defaults of 0.
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.SHIP_STATUS_KEY + "1", -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.SHIP_STATUS_KEY + "4", -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.POWER_UP_STATUS_KEY + "0", -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.ACTIVE_SHIP_KEY, -1));
	}

	[Fact]
	public void OwnedItemAsksToActivateNotToBuyAndNoKeepsTheActiveOne ()
	{
		Home ();
		// Power-up 0 is marked owned up front so tapping it asks to activate.
		PlayerPrefs.SetInt (Constants.POWER_UP_STATUS_KEY + "0", 1);
		Shop (5000, 0);
		// Buys ship 1 with all 5000 coins, then goes Down to ship 0, which is owned but no longer
		// active.
		Run (Up, "wait 2", Card, "wait 0.5", Yes, "wait 0.5", Down, "wait 2", Card, "wait 0.5");
		Assert.Equal ("Are you sure to\nactivate this\nship?", Dialog ());
		Run (No, "wait 0.5");
		Assert.Null (Dialog ());
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.ACTIVE_SHIP_KEY, -1));
		Run (Card, "wait 0.5", Yes, "wait 0.5");
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.ACTIVE_SHIP_KEY, -1));
		Assert.Contains ("ActiveShipPanel", Centred<Ship> ().shown);
		Run (Card, "wait 0.5");   // the active one: nothing to ask
		Assert.Null (Dialog ());
		Run (Up, "wait 2", Card, "wait 0.5");   // owned, with no coins left: activate, not "Not Enough"
		Assert.Equal ("Are you sure to\nactivate this\nship?", Dialog ());
		Run (Yes, "wait 0.5", Left, "wait 2", Card, "wait 0.5");
		Assert.Equal ("Are you sure to\nactivate this\nPowerUp?", Dialog ());
		Run (Yes, "wait 0.5");
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.ACTIVE_SHIP_KEY, -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.ACTIVE_POWER_UP_KEY, -1));
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.SHIP_STATUS_KEY + "0", -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.TOTAL_COIN_KEY, -1));
	}

	[Fact]
	public void BuyGemsOrCrystalsFromThePausedGameSendsToTheMockAndCreditsNothing ()
	{
		Home ();
		// Starts a run, pauses with back, opens the shop from the pause screen and swipes Right to
		// the Buy page.
		Run ("tap 0 -3.96", "wait 8", "back", "wait 0.5", "tap 2.7 -1", "wait 1", Right, "wait 2");
		Assert.Equal ("Buy", Text ("TitleText"));
		Run ("tap 0 3", "wait 0.5");
		Assert.Equal ("Sure to Buy\nCrystals?", Dialog ());
		Run (Yes, "wait 0.5");
		Assert.Null (Dialog ());
		Run ("tap 0 -2", "wait 0.5");
		Assert.Equal ("Sure to Buy\nGems?", Dialog ());
		// The gems dialog is first refused, then opened again and accepted; neither purchase
		// changes the saved totals.
		Run (No, "wait 0.5", "tap 0 -2", "wait 0.5", Yes, "wait 1");
		Assert.Null (Dialog ());
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.TOTAL_COIN_KEY, -1));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.TOTAL_GEM_KEY, -1));
		Assert.NotNull (GameObject.Find ("MpMockInstance"));
		Assert.Null (GameObject.Find ("MpInstance"));
	}

	[Fact]
	public void PaymentLibraryCallsAreAnsweredByTheMockBridge ()
	{
		// Only Start is called; the MpUtils calls below need no screen to be shown.
		Start ();
		MpUtils.EnablePaymentBroadcast ("permission");
		MpUtils.FetchPaymentData ("service", "secret");
		Assert.Equal (MessageStatus.Billed, MpUtils.GetNonConsumablePaymentStatus ("service", "secret", "product"));
		Assert.Equal (MessageStatus.Billed, MpUtils.GetLocalNonConsumablePaymentStatus ("service", "secret", "product"));
		bool answered = false;
		// answered being true right after the call shows the mock runs the callback before
		// returning.
		MpUtils.QueryPaymentResponse (7, r => { Assert.Null (r); answered = true; });
		Assert.True (answered);
		List<PaymentResponse> history = null;
		MpUtils.QueryPurchaseHistory ("service", "secret", h => history = h);
		// Assert.Empty fails on null, so the mock must hand back an empty list rather than null.
		Assert.Empty (history);
		Assert.Empty (MpUtils.GetFetchedPriceData ("service", "secret"));
		bool supported = false;
		MpUtils.IsSupportedOperator ("service", "secret", s => supported = s);
		Assert.True (supported);
		MpUtils.MakePayment (new PaymentRequest { serviceId = "service", productName = "gold300", productType = ProductType.Consumable });
		// -1 shows the payment left no broadcast message to pull.
		Assert.Equal (-1, MpUtils.PullBroadcastMessageId ());
		Assert.NotNull (GameObject.Find ("MpMockInstance"));
		Assert.Null (GameObject.Find ("MpInstance"));
	}
}
