/*
 * Keeps the player ship's health, draws screen-crack overlays as health drops through fixed
 * fractions of the ship's maximum, removes them as health climbs back, and runs a one-time revive
 * offer when health reaches zero. Damage enters through DecreaseHealth, which saves the old value
 * in life, lowers healthTemp, asks ScreenBreakController to add any overlay whose threshold was
 * crossed, and restarts the regeneration timer that Update checks. The IncreasePlayerLife
 * overloads do the reverse, comparing life and healthTemp against the same thresholds to destroy
 * overlays, which are found again only by their GameObject names. A first death pauses play
 * through Global.TIME_SCALE and opens a dialog whose callbacks revive through an ad, gems or a gem
 * purchase, whose result Update polls every frame; other outcomes end in GameOver.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayerHealthController : MonoBehaviour {
	/// <summary>
	/// Current health; this class keeps it between 0 and healthScale.
	/// </summary>
	public float healthTemp;
	/// <summary>
	/// Health just before the latest change, so threshold checks fire only on the change that
	/// crosses them.
	/// </summary>
	private float life;
	/// <summary>
	/// Regeneration timer of five seconds, replaced on every hit.
	/// </summary>
	private Timer healthTimer;
	/// <summary>
	/// Three-second window after a revive during which isEnable stays false and hits are ignored.
	/// </summary>
	private Timer enableTimer;
	/// <summary>
	/// When false, DecreaseHealth ignores damage; it is false while a revive dialog is open and
	/// during the post-revive window.
	/// </summary>
	private bool isEnable;
	private float healthScale;
	/// <summary>
	/// One fifth of maximum health; overlay thresholds sit at healthScale minus 1, 2, 3, 4 and 4.5
	/// of these, e.g. 80, 60, 40, 20 and 10 for a maximum of 100.
	/// </summary>
	private float decrementFactor;
	/// <summary>
	/// Counts DecreaseHealth calls that found health at or below zero; only the first offers a
	/// revive.
	/// </summary>
	private int deadCount;

	protected void OnEnable() {
		// Resetting here re-arms the revive offer each time the object is enabled.
		deadCount = 0;
		isEnable = true;
		// Active ship index comes from PlayerPrefs, defaulting to 0, and is read afresh on each
		// enable.
		healthTemp = ShipProperties.GetProperty (PlayerPrefs.GetInt ("Active_Ship_Key", 0), Properties.health);
		healthScale = healthTemp;
        decrementFactor = ShipProperties.GetProperty (PlayerPrefs.GetInt ("Active_Ship_Key", 0), Properties.health) / 5f;
		healthTimer = new Timer (5f, false);
	}

	/// <summary>
	/// GameOver deactivates this object, so this runs at game over; dropping the timers stops
	/// Update from healing or re-enabling damage.
	/// </summary>
	protected void OnDisable() {
		if (healthTimer != null) {
			healthTimer = null;
		}

		if (enableTimer != null) {
			enableTimer = null;
		}
	}

	protected void Update() {
		// DecreaseHealth replaces this timer on every hit, so regeneration starts only after a
		// stretch without damage.
		if (healthTimer != null && healthTimer.isTimerLimitReached () == true) {
			IncreasePlayerLife();
		}

		// Nulling the timer makes this fire once, ending the post-revive window.
		if (enableTimer != null && enableTimer.isTimerLimitReached () == true) {
			enableTimer = null;
			isEnable = true;
		}
        
		// Polled every frame because a purchase result arrives later than the BuyGem dialog
		// answer.
		PollBroadCastMessage ();
	}

	/// <summary>
	/// Adds overlays for each threshold that this hit carried health across; a hit from 100 to 50
	/// with a maximum of 100 crosses 80 and 60, so Crack1 and Crack2 both appear in one call.
	/// </summary>
	private void ScreenBreakController()
	{
		// DecreaseHealth already clamps at zero, so this only matters for values set elsewhere.
		if (healthTemp <= 0f) {
            healthTemp = 0f;
        }

		// The crossing test plus the name lookup keeps each overlay from being created twice.
		if (life > (healthScale - decrementFactor) && healthTemp <= (healthScale - decrementFactor) && GameObject.Find ("Crack1") == null) {
			AudioController.Play(ObjectPool.GetGlassBreakingAudio());
			EventManager.CallPlayAudioSourceEvent(Resources.Load<AudioClip>("Audio/Glass_Break"), false);

            GameObject Crack1 = new GameObject("Crack1");
			Crack1.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack3");
            // Both axes are sized to two thirds of SCREEN_SIZE.x, which is treated as a
            // half-extent of the view since the full-screen panel below uses SCREEN_SIZE times
            // two.
            Crack1.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Crack1.GetComponent<SpriteRenderer>().sprite.bounds.size.x, Global.SCREEN_SIZE.x * (2f/3) / Crack1.GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1f);
            // Subtracting half the scaled sprite size puts the crack flush in the top-left corner;
            // z of -2 keeps it in front.
            Crack1.transform.position = new Vector3(-Global.SCREEN_SIZE.x + Crack1.GetComponent<SpriteRenderer>().sprite.bounds.size.x * Crack1.transform.localScale.x / 2, Global.SCREEN_SIZE.y - Crack1.GetComponent<SpriteRenderer>().sprite.bounds.size.y * Crack1.transform.localScale.y / 2, -2);
			Crack1.AddComponent<DestroyController>();

            GameObject Dot1 = new GameObject("DotCrack1");
            Dot1.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack2");
            // Dots are half the crack's target width and use the sprite width for both axes.
            Dot1.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Dot1.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, Global.SCREEN_SIZE.x * (2f/3) / Dot1.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, 1f);
            // Viewport coordinates place the dot near the lower left, 8 units in front of the
            // camera.
            Dot1.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.1f, 0.2f, 8f));
			Dot1.AddComponent<DestroyController>();
		}

		// Second threshold, 0.6 of maximum: crack flush in the bottom-right corner.
		if (life > (healthScale - (decrementFactor * 2)) && healthTemp <= (healthScale - (decrementFactor * 2)) && GameObject.Find ("Crack2") == null) {
			AudioController.Play(ObjectPool.GetGlassBreakingAudio());
			EventManager.CallPlayAudioSourceEvent(Resources.Load<AudioClip>("Audio/Glass_Break"), false);

            GameObject Crack2 = new GameObject("Crack2");
			Crack2.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack3");
            Crack2.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Crack2.GetComponent<SpriteRenderer>().sprite.bounds.size.x, Global.SCREEN_SIZE.x * (2f/3) / Crack2.GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1f);
            Crack2.transform.position = new Vector3(Global.SCREEN_SIZE.x - Crack2.GetComponent<SpriteRenderer>().sprite.bounds.size.x * Crack2.transform.localScale.x / 2, -Global.SCREEN_SIZE.y + Crack2.GetComponent<SpriteRenderer>().sprite.bounds.size.y * Crack2.transform.localScale.y / 2, -2);
			Crack2.AddComponent<DestroyController>();

            GameObject Dot2 = new GameObject("DotCrack2");
            Dot2.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack2");
            Dot2.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Dot2.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, Global.SCREEN_SIZE.x * (2f/3) / Dot2.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, 1f);
            Dot2.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.8f, 8f));
			Dot2.AddComponent<DestroyController>();
		}

		// Third threshold, 0.4 of maximum: a different crack sprite turned 180 degrees, flush
		// top-right.
		if (life > (healthScale - (decrementFactor * 3)) && healthTemp <= (healthScale - (decrementFactor * 3)) && GameObject.Find ("Crack3") == null) {
			AudioController.Play(ObjectPool.GetGlassBreakingAudio());
			EventManager.CallPlayAudioSourceEvent(Resources.Load<AudioClip>("Audio/Glass_Break"), false);

            GameObject Crack3 = new GameObject("Crack3");
			Crack3.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack4");
			Crack3.transform.eulerAngles = new Vector3(0, 0, 180);
            Crack3.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Crack3.GetComponent<SpriteRenderer>().sprite.bounds.size.x, Global.SCREEN_SIZE.x * (2f/3) / Crack3.GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1f);
            Crack3.transform.position = new Vector3(Global.SCREEN_SIZE.x - Crack3.GetComponent<SpriteRenderer>().sprite.bounds.size.x * Crack3.transform.localScale.x / 2, Global.SCREEN_SIZE.y - Crack3.GetComponent<SpriteRenderer>().sprite.bounds.size.y * Crack3.transform.localScale.y / 2, -2);
			Crack3.AddComponent<DestroyController>();

            GameObject Dot3 = new GameObject("DotCrack3");
            Dot3.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack1");
            Dot3.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Dot3.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, Global.SCREEN_SIZE.x * (2f/3) / Dot3.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, 1f);
            Dot3.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.2f, 8f));
			Dot3.AddComponent<DestroyController>();
		}

		// Fourth threshold, 0.2 of maximum: crack flush bottom-left.
		if (life > (healthScale - (decrementFactor * 4)) && healthTemp <= (healthScale - (decrementFactor * 4)) && GameObject.Find ("Crack4") == null) {
			AudioController.Play(ObjectPool.GetGlassBreakingAudio());
			EventManager.CallPlayAudioSourceEvent(Resources.Load<AudioClip>("Audio/Glass_Break"), false);

            GameObject Crack4 = new GameObject("Crack4");
			Crack4.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack4");
            Crack4.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Crack4.GetComponent<SpriteRenderer>().sprite.bounds.size.x, Global.SCREEN_SIZE.x * (2f/3) / Crack4.GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1f);
            Crack4.transform.position = new Vector3(-Global.SCREEN_SIZE.x + Crack4.GetComponent<SpriteRenderer>().sprite.bounds.size.x * Crack4.transform.localScale.x / 2, -Global.SCREEN_SIZE.y + Crack4.GetComponent<SpriteRenderer>().sprite.bounds.size.y * Crack4.transform.localScale.y / 2, -2);
			Crack4.AddComponent<DestroyController>();

            GameObject Dot4 = new GameObject("DotCrack4");
            Dot4.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack1");
            Dot4.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Dot4.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, Global.SCREEN_SIZE.x * (2f/3) / Dot4.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, 1f);
            Dot4.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.1f, 0.8f, 8f));
			Dot4.AddComponent<DestroyController>();
		}

		// Last threshold, 0.1 of maximum: a full-screen red-tinted panel plus a centred crack and
		// two dots.
		if (life > (healthScale - (decrementFactor * 4.5f)) && healthTemp <= (healthScale - (decrementFactor * 4.5f)) && GameObject.Find ("LowLifePanel") == null) {
			AudioController.Play(ObjectPool.GetGlassBreakingAudio());
			EventManager.CallPlayAudioSourceEvent(Resources.Load<AudioClip>("Audio/Glass_Break"), false);

            GameObject panel = new GameObject("LowLifePanel");
            panel.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/glossy");
            // Scaled to twice SCREEN_SIZE on each axis so it covers the whole view.
            panel.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * 2f / panel.GetComponent<SpriteRenderer>().sprite.bounds.size.x, Global.SCREEN_SIZE.y * 2f / panel.GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1f);
            panel.transform.position = new Vector3(0, 0, -2);
			panel.AddComponent<DestroyController>();
			// Only red, green and blue are replaced, so the material's alpha is kept.
			Color col = panel.GetComponent<Renderer> ().material.color;
			col.r = 1f;
			col.g = 0f;
			col.b = 0f;
			panel.GetComponent<Renderer>().material.color = col;

            GameObject Crack5 = new GameObject("Crack5");
			Crack5.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack3");
			Crack5.transform.eulerAngles = new Vector3(0, 0, -45);
            Crack5.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Crack5.GetComponent<SpriteRenderer>().sprite.bounds.size.x, Global.SCREEN_SIZE.x * (2f/3) / Crack5.GetComponent<SpriteRenderer>().sprite.bounds.size.y, 1f);
            Crack5.transform.position = new Vector3(0, 0, -2);
            Crack5.AddComponent<DestroyController>();

            GameObject Dot5 = new GameObject("DotCrack5");
            Dot5.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack2");
            Dot5.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Dot5.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, Global.SCREEN_SIZE.x * (2f/3) / Dot5.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, 1f);
            Dot5.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.3f, 0.5f, 8f));
			Dot5.AddComponent<DestroyController>();

            GameObject Dot6 = new GameObject("DotCrack6");
            Dot6.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Crack/crack1");
            Dot6.transform.localScale = new Vector3(Global.SCREEN_SIZE.x * (2f/3) / Dot6.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, Global.SCREEN_SIZE.x * (2f/3) / Dot6.GetComponent<SpriteRenderer>().sprite.bounds.size.x * 0.5f, 1f);
            Dot6.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.7f, 0.5f, 8f));
			Dot6.AddComponent<DestroyController>();
		}
	}

	/// <summary>
	/// Timer-driven regeneration of a fixed 10 health; its removal logic matches the public
	/// overload.
	/// </summary>
	private void IncreasePlayerLife() {
		life = healthTemp;
		// Health already at maximum gets nothing added; the next check trims any overshoot, e.g.
		// 95 plus 10 becomes 100.
		if (healthTemp < healthScale) {
			healthTemp += 10f;
		}
		if (healthTemp > healthScale) {
			healthTemp = healthScale;
		}

		// Reverse crossing test: an overlay is removed only when this step lifted health above its
		// threshold, e.g. 55 to 65 with a maximum of 100 removes Crack2 and its dot.
		if (life <= (healthScale - (decrementFactor * 1)) && healthTemp > (healthScale - (decrementFactor * 1))) {
			GameObject Crack1 = GameObject.Find ("Crack1");
			Destroy( Crack1 );
			Crack1 = GameObject.Find ("DotCrack1");
			Destroy( Crack1 );
		}

		if (life <= (healthScale - (decrementFactor * 2)) && healthTemp > (healthScale - (decrementFactor * 2))) {
			GameObject Crack2 = GameObject.Find ("Crack2");
			Destroy( Crack2 );
			Crack2 = GameObject.Find ("DotCrack2");
			Destroy( Crack2 );
		}

		if (life <= (healthScale - (decrementFactor * 3)) && healthTemp > (healthScale - (decrementFactor * 3))) {
			GameObject Crack3 = GameObject.Find ("Crack3");
			Destroy( Crack3 );
			Crack3 = GameObject.Find ("DotCrack3");
			Destroy( Crack3 );
		}

		if (life <= (healthScale - (decrementFactor * 4)) && healthTemp > (healthScale - (decrementFactor * 4))) {
			GameObject Crack4 = GameObject.Find ("Crack4");
			Destroy( Crack4 );
			Crack4 = GameObject.Find ("DotCrack4");
			Destroy( Crack4 );
		}

		// The lowest threshold also owns the red panel, the centred crack and both of its dots.
		if (life <= (healthScale - (decrementFactor * 4.5f)) && healthTemp > (healthScale - (decrementFactor * 4.5f))) {
			GameObject panel = GameObject.Find ("LowLifePanel");
			Destroy( panel );
			panel = GameObject.Find ("Crack5");
			Destroy( panel );
			panel = GameObject.Find ("DotCrack5");
			Destroy( panel );
			panel = GameObject.Find ("DotCrack6");
			Destroy( panel );
		}
	}

	/// <summary>
	/// Same as the timer heal but with a caller-chosen amount; revives pass the ship's full
	/// maximum, which clears every overlay at once.
	/// </summary>
	public void IncreasePlayerLife( float incrementFactor) {
		life = healthTemp;
		if (healthTemp < healthScale) {
			healthTemp += incrementFactor;
		}
		if (healthTemp > healthScale) {
			healthTemp = healthScale;
		}

		if (life <= (healthScale - (decrementFactor * 1)) && healthTemp > (healthScale - (decrementFactor * 1))) {
			GameObject Crack1 = GameObject.Find ("Crack1");
			Destroy( Crack1 );
			Crack1 = GameObject.Find ("DotCrack1");
			Destroy( Crack1 );
		}

		if (life <= (healthScale - (decrementFactor * 2)) && healthTemp > (healthScale - (decrementFactor * 2))) {
			GameObject Crack2 = GameObject.Find ("Crack2");
			Destroy( Crack2 );
			Crack2 = GameObject.Find ("DotCrack2");
			Destroy( Crack2 );
		}

		if (life <= (healthScale - (decrementFactor * 3)) && healthTemp > (healthScale - (decrementFactor * 3))) {
			GameObject Crack3 = GameObject.Find ("Crack3");
			Destroy( Crack3 );
			Crack3 = GameObject.Find ("DotCrack3");
			Destroy( Crack3 );
		}

		if (life <= (healthScale - (decrementFactor * 4)) && healthTemp > (healthScale - (decrementFactor * 4))) {
			GameObject Crack4 = GameObject.Find ("Crack4");
			Destroy( Crack4 );
			Crack4 = GameObject.Find ("DotCrack4");
			Destroy( Crack4 );
		}

		if (life <= (healthScale - (decrementFactor * 4.5f)) && healthTemp > (healthScale - (decrementFactor * 4.5f))) {
			GameObject panel = GameObject.Find ("LowLifePanel");
			Destroy( panel );
			panel = GameObject.Find ("Crack5");
			Destroy( panel );
			panel = GameObject.Find ("DotCrack5");
			Destroy( panel );
			panel = GameObject.Find ("DotCrack6");
			Destroy( panel );
		}
	}

	/// <summary>
	/// The parameter hides the field of the same name, so the subtraction uses the hit's damage
	/// while ScreenBreakController still uses the one-fifth field.
	/// </summary>
	public void DecreaseHealth(float decrementFactor) {
		if (isEnable == true) {
            life = healthTemp;
            // life must be saved first, because ScreenBreakController compares it against the new
            // healthTemp.
            healthTemp -= decrementFactor;

            if (healthTemp < 0) {
                healthTemp = 0;
            }

			ScreenBreakController ();

			// A fresh timer postpones regeneration for another five seconds after each hit.
			healthTimer = new Timer(5f, false);
		}

		// Checked even when damage was ignored, so deadCount also counts calls made while a dialog
		// is open.
		if (healthTemp <= 0) {
			// The first death offers a revive; later ones with damage enabled go straight to
			// GameOver.
			if (deadCount < 1) {
				// An ad offer is chosen when an ad is ready, otherwise a gem offer; both require
				// damage enabled and no open dialog.
				if (Advertisement.IsReady () == true && isEnable == true && GameObject.Find("Dialogue") == null) {
					// Pausing through Global.TIME_SCALE and clearing isEnable hold the game until
					// a dialog callback resumes it.
					Global.TIME_SCALE = 0f;
					isEnable = false;
					SpriteManager.CreateDialog ("Watch an Ad\nto Repair Ship",  true, WatchAnAdToContinue);
				} else if (Advertisement.IsReady () == false && isEnable == true && GameObject.Find("Dialogue") == null) {
					Global.TIME_SCALE = 0f;
					isEnable = false;
					SpriteManager.CreateDialog ("Pay 5 Gems\nto Repair Ship",  true, PayGems);
				}
			}
			else if(isEnable == true) {
				GameOver ();
			}

			deadCount ++;
		}
	}

	/// <summary>
	/// Dialog callback: removes this handler from OnDialogueEvent and destroys the dialog before
	/// acting on the answer.
	/// </summary>
	private void WatchAnAdToContinue(bool isYes) {
		if (GameObject.Find ("Dialogue") != null) {
			EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(WatchAnAdToContinue);
			Destroy(GameObject.Find("Dialogue"));
		}
		if (isYes == true) {
			// The result callback runs after the ad closes, so time stays paused until one of its
			// branches restores it.
			Advertisement.Show (string.Empty, new ShowOptions { resultCallback = result => {
				switch (result) {
				case ShowResult.Finished:
					// A finished ad revives to full health and starts the three-second window in
					// which hits are ignored.
					isEnable = false;
					IncreasePlayerLife (ShipProperties.GetProperty (PlayerPrefs.GetInt ("Active_Ship_Key", 0), Properties.health));
					enableTimer = new Timer (3f, false);
					Global.TIME_SCALE = 1f;
					if(GameObject.Find("PauseScreenController") != null)
					{
						EventManager.CallDestroyPauseEvent();
					}
					break;
				// A failed or skipped ad ends the run; if a pause screen is open it is closed
				// through its event instead of resuming time here.
				case ShowResult.Failed:
					if(GameObject.Find("PauseScreenController") == null)
					{
						Global.TIME_SCALE = 1f;
					}
					else
					{
						EventManager.CallDestroyPauseEvent();
					}
					GameOver ();
					EventManager.CallOnResumeAudioSourceEvent();
					break;
				case ShowResult.Skipped:
					if(GameObject.Find("PauseScreenController") == null)
					{
						Global.TIME_SCALE = 1f;
					}
					else
					{
						EventManager.CallDestroyPauseEvent();
					}
					GameOver ();
					EventManager.CallOnResumeAudioSourceEvent();
					break;
				}
			}});
		} else {
			// Declining the offer resumes time and ends the run.
			Global.TIME_SCALE = 1f;
			GameOver ();
		}
	}

	/// <summary>
	/// Gem dialog callback: a revive costs 5 gems from the stored total.
	/// </summary>
	private void PayGems(bool isYes) {
		if (isYes == true) {
			// With enough gems the cost is taken and the ship is revived exactly as after a
			// finished ad.
			if (PlayerPrefs.GetInt ("Total_Gem_Key", 0) >= 5) {
				isEnable = false;
				PlayerPrefs.SetInt ("Total_Gem_Key", PlayerPrefs.GetInt ("Total_Gem_Key", 0) - 5);
				IncreasePlayerLife (ShipProperties.GetProperty (PlayerPrefs.GetInt ("Active_Ship_Key", 0), Properties.health));
				enableTimer = new Timer (3f, false);

				// Time resumes only when the dialog is still present to be closed.
				if (GameObject.Find ("Dialogue") != null) {
					Global.TIME_SCALE = 1f;
					EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(PayGems);
					Destroy (GameObject.Find ("Dialogue"));
				}
			} else {
				if (GameObject.Find ("Dialogue") != null) {
					EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(PayGems);
					Destroy (GameObject.Find ("Dialogue"));
				}

				// Too few gems swaps the dialog for a purchase offer and keeps the game paused.
				Global.TIME_SCALE = 0f;
                string msg = "Buy 500 gems\nfor $1 ?";
				SpriteManager.CreateDialog (msg,  true, BuyGem);
			}
		} else {
			if(GameObject.Find("Dialogue") != null) {
				Global.TIME_SCALE = 1f;
				EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(PayGems);
				Destroy(GameObject.Find("Dialogue"));
			}
			GameOver ();
		}
	}

	/// <summary>
	/// Purchase dialog callback; a yes only starts the payment, and its result is handled by
	/// PollBroadCastMessage.
	/// </summary>
	private void BuyGem(bool isYes) {
		if (isYes == true) {
			InAppPurchaseController.MakeGemPayment();
		} else {
			GameOver ();
			if(GameObject.Find("Dialogue") != null) {
				Global.TIME_SCALE = 1f;
				EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(BuyGem);
				Destroy(GameObject.Find("Dialogue"));
			}
		}
	}

    /// <summary>
    /// Looks for a pending payment message and, once it is billed for the gem product, credits the
    /// gems and spends 5 of them on a revive.
    /// </summary>
    private void PollBroadCastMessage()
    {
        // Receive Broadcast message
        long response = mp.MpUtils.PullBroadcastMessageId();

        // Only ids above zero are treated as pending messages.
        if (response > 0)
        {
            mp.MpUtils.QueryPaymentResponse(response, delegate(mp.PaymentResponse paymentResponse)
            {
                if(paymentResponse != null && paymentResponse.billingStatus == mp.MessageStatus.Billed)
                {
                    // Billed payments for any other product are ignored here.
                    if(string.Equals(paymentResponse.serviceId, InAppPurchaseController.GetGemInAppId()))
                    {
                        int gem = PlayerPrefs.GetInt("Total_Gem_Key", 0);
                        gem += paymentResponse.creditAmountAsInt;
                        // E.g. 0 stored gems plus a credit of 500 gives 500; 5 are spent on the
                        // revive and 495 are saved.
                        if (gem >= 5)
                        {
                            gem -= 5;
                            isEnable = false;
                            IncreasePlayerLife(ShipProperties.GetProperty(PlayerPrefs.GetInt("Active_Ship_Key", 0), Properties.health));
                            enableTimer = new Timer(3f, false);

                            if (GameObject.Find("Dialogue") != null)
                            {
                                Global.TIME_SCALE = 1f;
                                EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(BuyGem);
                                Destroy(GameObject.Find("Dialogue"));
                            }
                        }
                        else
                        {
                            GameOver();
                            if (GameObject.Find("Dialogue") != null)
                            {
                                Global.TIME_SCALE = 1f;
                                EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(BuyGem);
                                Destroy(GameObject.Find("Dialogue"));
                            }
                        }

                        // Saved in both branches, so the credit is kept even when the run ends.
                        PlayerPrefs.SetInt("Total_Gem_Key", gem);
                    }
                    
				}
                else if(paymentResponse != null && paymentResponse.billingStatus == mp.MessageStatus.Failed)
                {
                    // A failed payment ends the run and closes the purchase dialog; other statuses
                    // change nothing.
                    GameOver();
                    if (GameObject.Find("Dialogue") != null)
                    {
                        Global.TIME_SCALE = 1f;
                        EventManager.OnDialogueEvent -= new EventManager.DialogueEvent(BuyGem);
                        Destroy(GameObject.Find("Dialogue"));
                    }
				}
			});
        }
    }

	/// <summary>
	/// Ends the run: notifies GamePlayController, shows a pooled explosion at the ship if one is
	/// available, plays game-over audio and raises the game-over event.
	/// </summary>
	private void GameOver() {
		GamePlayController.GameOver ();

        GameObject explosion = ObjectPool.GetRockExplosion();
        if (explosion != null)
        {
            explosion.transform.position = transform.position;
            explosion.SetActive(true);
        }

		AudioController.Play(ObjectPool.GetGameOverAudio());
        EventManager.CallGameoverEvent();
		// Deactivating triggers OnDisable, which drops both timers.
		gameObject.SetActive(false);
	}
}
