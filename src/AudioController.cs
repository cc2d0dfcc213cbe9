/*
 * Spawns an object at the origin that holds the clip in an Audio component and is destroyed on
 * EventManager's destroy event.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static void Play(AudioClip audioClip)
    {
        GameObject gameObject = new GameObject(audioClip.name);
        gameObject.transform.position = new Vector3(0, 0, 0);
        gameObject.AddComponent<Audio>().audioClip = audioClip;
        gameObject.AddComponent<DestroyController>();
    }
}
