/*
 * Helpers that build screen UI from code: a sprite-size query used for layout, a modal dialogue
 * assembled from sprites, buttons and a text mesh under one root, and a full-screen help backdrop
 * that also sets the global time scale to 0.
 */
using UnityEngine;

public class SpriteManager : MonoBehaviour {
	/// <summary>
	/// Returns the sprite's bounds in its own units, before transform scale, so callers multiply by
	/// localScale for world size; the object needs a SpriteRenderer with a sprite.
	/// </summary>
	public static Vector3 GetSpriteSize(GameObject game_object){
		SpriteRenderer sprite_renderer = game_object.GetComponent<SpriteRenderer> ();
		return sprite_renderer.sprite.bounds.size;
	}

	/// <summary>
	/// Builds a dialogue root at z -8 with a backdrop, panel, text and either yes and no buttons or
	/// a single no button; dialogueEvent is attached to yes when isYes, otherwise to the lone no
	/// button.
	/// </summary>
	public static void CreateDialog(string text,bool isYes,EventManager.DialogueEvent dialogueEvent){
		GameObject dialogue = new GameObject ("Dialogue");
		dialogue.transform.position = new Vector3 (0, 0, -8);

		GameObject bg = new GameObject ("Bg");
		bg.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Bg/bg-color");
		// Scales the backdrop to 2 times SCREEN_SIZE on each axis; e.g. SCREEN_SIZE.x 5 and sprite
		// width 2 give x scale 5, 10 units wide, and the trigger collider covers that sprite.
		bg.transform.localScale = new Vector3 (Global.SCREEN_SIZE.x * 2 / SpriteManager.GetSpriteSize (bg).x, Global.SCREEN_SIZE.y * 2 / SpriteManager.GetSpriteSize (bg).y, 1);
		bg.transform.position = dialogue.transform.position + Vector3.forward * 0.2f;
		bg.AddComponent<BoxCollider2D> ().isTrigger = true;
		bg.transform.parent = dialogue.transform;

		GameObject patch = new GameObject ("Patch");
		patch.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Pause/patch");
		// Both axes use the width ratio, so the panel keeps its aspect while filling 90 percent of
		// twice SCREEN_SIZE.x.
		patch.transform.localScale = new Vector3 (Global.SCREEN_SIZE.x*2 * 0.9f / SpriteManager.GetSpriteSize (patch).x, Global.SCREEN_SIZE.x*2 * 0.9f / SpriteManager.GetSpriteSize (patch).x, 1);
		patch.transform.position = dialogue.transform.position;
		patch.transform.parent = dialogue.transform;

		if (isYes) {
			GameObject noButton = new GameObject("NoButton");
			noButton.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Button/no");
			noButton.transform.localScale = patch.transform.localScale;
			// Moves down by half the panel's and half the button's scaled heights so the button's
			// top meets the panel's bottom, then left by 0.6 button widths; the yes button mirrors
			// this to the right.
			noButton.transform.position = patch.transform.position - Vector3.up * (patch.transform.localScale.y * SpriteManager.GetSpriteSize(patch).y / 2 + noButton.transform.localScale.y * SpriteManager.GetSpriteSize(noButton).y / 2) - Vector3.right * (noButton.transform.localScale.x * SpriteManager.GetSpriteSize(noButton).x * 0.6f);
			noButton.AddComponent<CircleCollider2D> ().isTrigger = true;
			noButton.AddComponent<Button>().buttonType = ButtonTypes.noButton;
			noButton.transform.parent = dialogue.transform;

			GameObject yesButton = new GameObject ("yesButton");
			yesButton.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Button/yes");
			yesButton.transform.localScale = patch.transform.localScale;
			yesButton.transform.position = patch.transform.position - Vector3.up * (patch.transform.localScale.y * SpriteManager.GetSpriteSize(patch).y / 2 + yesButton.transform.localScale.y * SpriteManager.GetSpriteSize(yesButton).y / 2) + Vector3.right * (yesButton.transform.localScale.x * SpriteManager.GetSpriteSize(yesButton).x * 0.6f);
			yesButton.AddComponent<CircleCollider2D> ().isTrigger = true;
			Button yb = yesButton.AddComponent<Button> ();
			yb.buttonType = ButtonTypes.yesButton;
			yb.AddDialogueEvent (dialogueEvent);
			yesButton.transform.parent = dialogue.transform;
		} else {
			GameObject noButton = new GameObject("NoButton");
			noButton.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Button/no");
			noButton.transform.localScale = patch.transform.localScale;
			noButton.transform.position = patch.transform.position - Vector3.up * (patch.transform.localScale.y * SpriteManager.GetSpriteSize(patch).y / 2 + noButton.transform.localScale.y * SpriteManager.GetSpriteSize(noButton).y / 2);
			noButton.AddComponent<CircleCollider2D> ().isTrigger = true;
			Button b = noButton.AddComponent<Button>();
			b.buttonType = ButtonTypes.noButton;
			b.AddDialogueEvent(dialogueEvent);
			noButton.transform.parent = dialogue.transform;
		}

		GameObject dialogueText = new GameObject ("DialogueText");
		TextMesh dialogueTextMesh = dialogueText.AddComponent<TextMesh> ();
		dialogueTextMesh.GetComponent<MeshRenderer> ().material = Resources.Load<Material>("Font/neuropol x rg");
		dialogueTextMesh.font = Resources.Load<Font>("Font/neuropol x rg");
		dialogueText.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		// Text sits 0.2 lower in z than the root and the backdrop 0.2 higher, so the panel lies
		// between them.
		dialogueText.transform.position = dialogue.transform.position - Vector3.forward * 0.2f;
		dialogueTextMesh.anchor = TextAnchor.MiddleCenter;
		dialogueTextMesh.alignment = TextAlignment.Center;
		dialogueTextMesh.color = Color.black;
		dialogueTextMesh.fontSize = 46;
		dialogueTextMesh.text = text;
		dialogueTextMesh.transform.parent = dialogue.transform;
	}

	public static void CreateHelpScreen(){
		GameObject helpScreen = new GameObject ("HelpScreen");
		helpScreen.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Bg/bg-color");
		helpScreen.transform.localScale = new Vector3 (Global.SCREEN_SIZE.x * 2 / SpriteManager.GetSpriteSize (helpScreen).x, Global.SCREEN_SIZE.y * 2 / SpriteManager.GetSpriteSize (helpScreen).y, 1);
		helpScreen.transform.position = new Vector3 (0, 0, -1);
		// Timer subtracts deltaTime times this value, so at 0 no Timer advances.
		Global.TIME_SCALE = 0;
	}
}
