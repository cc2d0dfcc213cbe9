/*
 * Works as a static publish/subscribe hub: each event type has a delegate, a static event, and a
 * Call method that raises it. Any script can subscribe with += and raise an event through its Call
 * method without holding a reference to the listeners. Screen changes, destroy requests, dialogue
 * answers and audio commands all go through here. Because the events are static, a handler stays
 * attached until its owner removes it with -=, even after that object is disabled.
 */
using UnityEngine;

public class EventManager
{
		//=======================================================================
		//Delegates
		//=======================================================================

		public delegate void ShopEvent();
		public static event ShopEvent OnShopEvent;
		
		public delegate void HomeEvent();
		public static event HomeEvent OnHomeEvent;
		
		public delegate void GameplayEvent();
		/// <summary>
		/// The name starts with a lowercase "on", unlike its siblings, so subscribers must write
		/// onGameplayEvent exactly.
		/// </summary>
		public static event GameplayEvent onGameplayEvent;
		
		public delegate void PauseEvent();
		public static event PauseEvent OnPauseEvent;
		
		public delegate void GameoverEvent();
		public static event GameoverEvent OnGameoverEvent;

		public delegate void BackButtonEvent();
		public static event BackButtonEvent OnBackButtonEvent;
		
		//for destroy events
		public delegate void DestroyEvent();
		public static event DestroyEvent OnDestroyEvent;
		
		public delegate void DestroyShopEvent();
		public static event DestroyShopEvent OnDestroyShopEvent;	
		
		public delegate void DestroyPauseEvent();
		public static event DestroyPauseEvent OnDestroyPauseEvent;
		
		public delegate void WormHoleEvent();
		public static event WormHoleEvent OnWormHoleEvent;
		
		
		//dialouge call back
		public delegate void DialogueEvent(bool isYes);
		/// <summary>
		/// Every handler receives the same isYes value, the answer the user gave in the dialogue.
		/// </summary>
		public static event DialogueEvent OnDialogueEvent;
		
		//=======================================================================
		//Audio Events
		//=======================================================================
		public delegate void PauseAudioSourceEvent();
		public static event PauseAudioSourceEvent OnPauseAudioSourceEvent;
		
		public delegate void StopAudioSourceEvent();
		public static event StopAudioSourceEvent OnStopAudioSourceEvent;

		/// <summary>
		/// The only audio event with a payload: it carries the clip to play and whether it should
		/// loop.
		/// </summary>
		public delegate void PlayAudioEvent(AudioClip audioClip, bool isLoop);
		public static event PlayAudioEvent OnPlayAudioEvent;
	
		public delegate void ResumeAudioSourceEvent();
		public static event ResumeAudioSourceEvent OnResumeAudioSourceEvent;

		//=======================================================================
		//Event Caller
		//=======================================================================
		public static void CallShopEvent()
		{
			// An event with no subscribers is null, and invoking it would throw a
			// NullReferenceException, so every Call method checks first.
			if(OnShopEvent != null)
			{
				// Handlers run synchronously in the order they subscribed. If one throws, the
				// later ones are skipped and the exception reaches the caller.
				OnShopEvent();
			}
		}	
		
		public static void CallHomeEvent()
		{
			if(OnHomeEvent != null)
			{
				OnHomeEvent();
			}
		}

		public static void CallGameplayEvent()
		{
			if(onGameplayEvent != null)
			{
				onGameplayEvent();
			}
		}
		
		public static void CallPauseEvent()
		{
			if(OnPauseEvent != null)
			{
				OnPauseEvent();
			}
		}	
		
		public static void CallGameoverEvent()
		{
			if(OnGameoverEvent != null)
			{
				OnGameoverEvent();
			}
		}
		
		public static void CallBackButtonEvent()
		{
			if(OnBackButtonEvent != null)
			{
				OnBackButtonEvent();
			}
		}
		
		public static void CallDestroyEvent()
		{
			if(OnDestroyEvent != null)
			{
				OnDestroyEvent();
			}
		}
	
		public static void CallDestroyShopEvent()
		{
			if(OnDestroyShopEvent != null)
			{
				OnDestroyShopEvent();
			}
		}	
		
		public static void CallDestroyPauseEvent()
		{
			if(OnDestroyPauseEvent != null)
			{
				OnDestroyPauseEvent();
			}
		}
		
		public static void CallWormHoleEvent()
		{
			if(OnWormHoleEvent != null)
			{
				OnWormHoleEvent();
			}
		}
		
		public static void CallDialogueEvent(bool isYes)
		{
			if(OnDialogueEvent != null)
			{
				OnDialogueEvent(isYes);
			}
		}
	
		//=======================================================================
		//Audio Event Caller
		//=======================================================================
		public static void CallPauseAudioSourceEvent()
		{
			if(OnPauseAudioSourceEvent != null)
			{
				OnPauseAudioSourceEvent();
			}
		}
		
		/// <summary>
		/// Unlike the other callers, this method's name keeps the "On" prefix, so callers must use
		/// CallOnResumeAudioSourceEvent.
		/// </summary>
		public static void CallOnResumeAudioSourceEvent()
		{
			if(OnResumeAudioSourceEvent != null)
			{
				OnResumeAudioSourceEvent();
			}
		}
	
		public static void CallStopAudioSourceEvent()
		{	
			if(OnStopAudioSourceEvent != null)
			{
				OnStopAudioSourceEvent();
			}
		}
	
		/// <summary>
		/// Passes the clip and the loop flag to handlers unchanged. Handlers must cope with a null
		/// clip, because nothing here rejects one.
		/// </summary>
		public static void CallPlayAudioSourceEvent(AudioClip clip, bool isLoop)
		{	
			if(OnPlayAudioEvent != null)
			{
				OnPlayAudioEvent(clip, isLoop);
			}
		}
}
