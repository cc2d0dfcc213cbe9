using UnityEngine;

/// <summary>
/// Classs that deletes audio objects on completion
/// </summary>
public class Audio : MonoBehaviour
{
    #region Public Variables
    public AudioClip audioClip;
    #endregion


    #region Private Variables
    private AudioSource audioSource;
    #endregion



    #region Monobehaviour Callbacks
    /// <summary>
    /// Start is called just before any of the Update methods is called the first time.
    /// </summary>
    protected void Start()
    {
        //Initialize audio source
        audioSource = this.gameObject.AddComponent<AudioSource>();
        audioSource.volume = 1.0f;
        audioSource.playOnAwake = false;
        audioSource.loop = false;
        audioSource.minDistance = 10.0f;
        audioSource.maxDistance = 20.0f;
        audioSource.rolloffMode = AudioRolloffMode.Logarithmic;
        audioSource.clip = audioClip;
        // Play has to run here in Start, before the first Update; otherwise Update sees isPlaying
        // false and destroys the object at once.
        audioSource.Play();
    }


    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    protected void Update()
    {
        //Destroy object if play is over
        if (audioSource != null && !audioSource.isPlaying)
        {
            // This destroys the whole GameObject, not just this component. If audioClip is unset,
            // nothing plays and this happens on the first frame.
            Destroy(this.gameObject);
        }
    }
    #endregion
}
