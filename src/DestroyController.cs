/*
 * Lets an object remove itself when EventManager raises its destroy events. It subscribes in
 * OnEnable and unsubscribes in OnDisable, so only active objects respond. Destroy also triggers
 * OnDisable, which keeps destroyed objects off the static event lists.
 */
using UnityEngine;

public class DestroyController : MonoBehaviour
{
    public GameObjectType gameObjectType;

    protected void OnEnable()
    {
        EventManager.OnDestroyEvent += HandleOnDestroyEvent;
        EventManager.OnDestroyShopEvent += HandleOnDestroyShopEvent;
    }
    
    protected void OnDisable()
    {
        EventManager.OnDestroyEvent -= HandleOnDestroyEvent;
        EventManager.OnDestroyShopEvent -= HandleOnDestroyShopEvent;
    }

    /// <summary>
    /// Every subscribed object is destroyed, whatever its type.
    /// </summary>
    private void HandleOnDestroyEvent()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Only the nine shop-related types listed are destroyed; any other gameObjectType ignores the
    /// shop event.
    /// </summary>
    private void HandleOnDestroyShopEvent()
    {
        switch (gameObjectType)
        {
            case GameObjectType.backButton:
                Destroy(gameObject);
                break;
            case GameObjectType.shopBg:
                Destroy(gameObject);
                break;
            case GameObjectType.shopDownArrow:
                Destroy(gameObject);
                break;
            case GameObjectType.shopLeftArrow:
                Destroy(gameObject);
                break;
            case GameObjectType.shopPowerUp:
                Destroy(gameObject);
                break;
            case GameObjectType.shopRightArrow:
                Destroy(gameObject);
                break;
            case GameObjectType.shopShip:
                Destroy(gameObject);
                break;
            case GameObjectType.shopTitlePanel:
                Destroy(gameObject);
                break;
            case GameObjectType.buyPotion:
                Destroy(gameObject);
                break;
            default:
                break;
        }
    }
}
