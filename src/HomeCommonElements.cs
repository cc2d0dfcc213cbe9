/*
 * Runs every home-screen object according to the kind chosen in homescreenElements. Scenery, title
 * and buttons scroll down at the shared background speed and are removed once below the screen.
 * The alien wanders left and right through a chain of timed animation coroutines. When the
 * gameplay event arrives through EventManager, the alien heads faster toward the object named
 * HomePlayer. On reaching it, the alien tells the main camera's GameControllerScript, starts the
 * music loop and destroys itself. The flags walk, left and isPlayEvent are shared by Update, the
 * event handler and the coroutines.
 */
using UnityEngine;
using System.Collections;

public class HomeCommonElements : MonoBehaviour
{
    /// <summary>
    /// Only the homeAlien value makes Start, the event handler and the coroutines do anything;
    /// every other value only scrolls or removes the object in Move.
    /// </summary>
    public HomeScreenElements homescreenElements;

    /// <summary>
    /// True while the alien should move sideways; the gun and explore steps clear it so the alien
    /// stands still during those poses, and Walk sets it again.
    /// </summary>
    private bool walk = false;
    /// <summary>
    /// Set by the gameplay event; once true, every pending coroutine step ends the idle chain and
    /// Move starts checking distance to the player.
    /// </summary>
    private bool isPlayEvent = false;

    /// <summary>
    /// Sideways speed in units per second, scaled by Time.deltaTime only, not by Global.TIME_SCALE;
    /// the gameplay event raises it from 0.3 to 0.8.
    /// </summary>
    private float alienSpeed = .3f;
    /// <summary>
    /// True means travel toward negative x; kept in step with the y rotation of 0 or 180 degrees
    /// that mirrors the sprite.
    /// </summary>
    private bool left = true;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means only enabled elements receive the
    /// gameplay event.
    /// </summary>
    protected void OnEnable()
    {
        EventManager.onGameplayEvent += this.HandleonGameplayEvent;
    }
    protected void OnDisable()
    {
        EventManager.onGameplayEvent -= this.HandleonGameplayEvent;
    }
    protected void Start()
    {
        switch (homescreenElements)
        {
            case HomeScreenElements.homeAlien:
                {
                    // Starts the idle chain after 0.05 s; no other element kind starts coroutines.
                    StartCoroutine(Walk(0.05f));
                }
                break;
        }
    }
    protected void Update()
    {
        Move();
    }
    /// <summary>
    /// The removal test shared by the branches compares the top edge, position.y plus half the
    /// scaled sprite height, with -SCREEN_SIZE.y. For example, with localScale.y 1, sprite height 2
    /// and SCREEN_SIZE.y 5, the object goes once y + 1 &lt;= -5, that is y &lt;= -6.
    /// </summary>
    private void Move()
    {
        switch (homescreenElements)
        {
            case HomeScreenElements.dotedBg:
                {
                    // The dotted layer scrolls at 0.4 of the background speed and is only
                    // deactivated, not destroyed, when it leaves.
                    transform.Translate(-Vector3.up * Global.BG_SPEED * .4f * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        gameObject.SetActive(false);
                    }
                }
                break;

            case HomeScreenElements.GameName:
                {
                    // Global.BG_SPEED is shared, so when another script sets it to 0 every branch
                    // that multiplies by it stops scrolling.
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.homeAlien:
                {
                    // The alien has no downward scroll of its own; sideways motion happens only
                    // while walk is true, but the removal check below runs either way.
                    if (walk)
                    {

                        if (left)
                        {
                            transform.Translate(-alienSpeed * Time.deltaTime, 0f, 0f, Space.World);
                        }
                        else
                        {
                            transform.Translate(alienSpeed * Time.deltaTime, 0f, 0f, Space.World);
                        }

                        // Turns around one unit inside each horizontal bound; the 180 degree y
                        // rotation mirrors the sprite to face right.
                        if (transform.position.x <= -Global.SCREEN_SIZE.x + 1)
                        {
                            left = false;
                            transform.eulerAngles = new Vector3(0f, 180f, 0f);
                        }
                        if (transform.position.x >= Global.SCREEN_SIZE.x - 1)
                        {
                            left = true;
                            transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }

                        // Looked up by name every frame, so an active object named HomePlayer must
                        // exist while the alien walks.
                        Vector3 p = GameObject.Find("HomePlayer").transform.position;

                        if (isPlayEvent)
                        {
                            // Arrival means the x gap is strictly inside ±0.2. At speed 0.8 and 60
                            // frames per second each step is about 0.013, far narrower than that
                            // 0.4-wide window.
                            if ((p.x - transform.position.x) > -.2f && (p.x - transform.position.x) < .2f)
                            {
                                
                                // The controller is told first, then the looping music starts and
                                // the alien destroys itself, which also ends its coroutines.
                                Camera.main.gameObject.GetComponent<GameControllerScript>().HandleonGameplayEvent();
                                isPlayEvent = false;
                                AudioController.Play(ObjectPool.GetGameMusicLoopAudio());
                                Destroy(gameObject);
                            }
                        }
                    }
                    
                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.homeMainBg:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.homeShip:
                {
                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.moreGamesButton:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.playButton:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.rateButton:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.settingsButton:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.shareButton:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.shadedBg:
                {
                    // The shaded layer scrolls at 0.6 of the background speed, faster than the
                    // dotted one. Like the dotted layer, it is deactivated rather than destroyed.
                    transform.Translate(-Vector3.up * 0.6f * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        gameObject.SetActive(false);
                    }
                }
                break;
            case HomeScreenElements.shopeButton:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case HomeScreenElements.homeRock:
                {
                    transform.Translate(-Vector3.up * Global.BG_SPEED * Global.TIME_SCALE * Time.deltaTime, Space.World);
                    // The rock also spins at 30 degrees per second of unscaled frame time as it
                    // falls.
                    transform.Rotate(0f, 0f, 30f * Time.deltaTime);

                    if ((transform.position.y + (transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y) / 2) <= -Global.SCREEN_SIZE.y)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Turns the alien toward HomePlayer and makes it walk. If both x positions are exactly equal
    /// neither branch runs, so walk, left and the facing keep their values.
    /// </summary>
    private void HandleonGameplayEvent()
    {
        if (homescreenElements == HomeScreenElements.homeAlien)
        {
            Vector3 p = GameObject.Find("HomePlayer").transform.position;

            if ((p.x - transform.position.x) > 0f)
            {
                left = false;
                walk = true;
                SetAnimation(Animations.walk);
                transform.eulerAngles = new Vector3(0f, 180f, 0f);
            }
            else if ((p.x - transform.position.x) < 0f)
            {
                left = true;
                walk = true;
                SetAnimation(Animations.walk);
                transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }

            // The speed and the flag are set in every case, so the idle chain stops at its next
            // step even if the alien is mid-pose.
            alienSpeed = .8f; 
            isPlayEvent = true;
        }
    }
    /// <summary>
    /// Loads the Animator controller for the pose from Resources/Animator and puts it on the
    /// Animator. Returns the length of the clip loaded from Animation/ under the controller's own
    /// name, so each controller needs a clip of that name. Any other pose value changes nothing and
    /// returns 0.
    /// </summary>
    private float SetAnimation(Animations animations)
    {
        switch (animations)
        {
            case Animations.walk:
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animator/Walk") as RuntimeAnimatorController;

                    return Resources.Load<AnimationClip>("Animation/" + GetComponent<Animator>().runtimeAnimatorController.name).length;
                }
            case Animations.gunStart:
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animator/GunStart") as RuntimeAnimatorController;

                    return Resources.Load<AnimationClip>("Animation/" + GetComponent<Animator>().runtimeAnimatorController.name).length;
                }
            case Animations.gunEnd:
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animator/GunEnd") as RuntimeAnimatorController;

                    return Resources.Load<AnimationClip>("Animation/" + GetComponent<Animator>().runtimeAnimatorController.name).length;
                }
            case Animations.exploreStart:
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animator/ExploreStart") as RuntimeAnimatorController;

                    return Resources.Load<AnimationClip>("Animation/" + GetComponent<Animator>().runtimeAnimatorController.name).length;
                }
            case Animations.exploreEnd:
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animator/ExploreEnd") as RuntimeAnimatorController;

                    return Resources.Load<AnimationClip>("Animation/" + GetComponent<Animator>().runtimeAnimatorController.name).length;
                }

            default:
                {
                    return 0f;
                }
        }
    }
    /// <summary>
    /// The integer Random.Range excludes its upper bound, so Walk picks gun or explore with equal
    /// odds, starting after 5 to 9 seconds. The pose ends after 2 to 4 seconds. The end clip's
    /// length is then the delay before Walk runs again.
    /// </summary>
    private IEnumerator Walk(float t)
    {
        yield return new WaitForSeconds(t);

        // Each step checks isPlayEvent after its wait; this is how the gameplay event ends the
        // chain without stopping coroutines directly.
        if (!isPlayEvent)
        {
            SetAnimation(Animations.walk);
            walk = true;

            int index = Random.Range(0, 2);

            switch (index)
            {
                case 0:
                    {
                        StartCoroutine(GunStart(Random.Range(5, 10)));
                    }
                    break;

                case 1:
                    {
                        StartCoroutine(ExploreStart(Random.Range(5, 10)));
                    }
                    break;
            }
        }
    }
    private IEnumerator GunStart(float t)
    {
        yield return new WaitForSeconds(t);

        if (!isPlayEvent)
        {
            SetAnimation(Animations.gunStart);
            walk = false;

            StartCoroutine(GunEnd(Random.Range(2, 5)));
        }
    }
    private IEnumerator GunEnd(float t)
    {
        yield return new WaitForSeconds(t);

        if (!isPlayEvent)
        {
            walk = false;

            // SetAnimation starts the closing animation, and its returned clip length delays the
            // next Walk until that clip has played.
            StartCoroutine(Walk(SetAnimation(Animations.gunEnd)));
        }
    }
    private IEnumerator ExploreStart(float t)
    {
        yield return new WaitForSeconds(t);

        if (!isPlayEvent)
        {
            SetAnimation(Animations.exploreStart);
            walk = false;

            StartCoroutine(ExploreEnd(Random.Range(2, 5)));
        }
    }
    private IEnumerator ExploreEnd(float t)
    {
        yield return new WaitForSeconds(t);

        if (!isPlayEvent)
        {
            walk = false;

            StartCoroutine(Walk(SetAnimation(Animations.exploreEnd)));
        }
    }
}
