/*
 * Places pooled coins and gems around a point, each scaled to 0.8 of a tenth of the screen width
 * (2 × SCREEN_SIZE.x × 0.1). The width ratio is used for both axes, so the sprite keeps its aspect
 * ratio.
 */
using UnityEngine;

public class CoinController : MonoBehaviour
{
    public static void CreateCoins(Vector3 position, int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject coin = ObjectPool.GetCoin();
            // When the pool returns null, that coin is skipped, so fewer than count coins may
            // appear.
            if (coin != null)
            {
                coin.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(coin).x,
                    (Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(coin).x, 1) * 0.8f;
                // A normalized unit-circle sample puts every coin exactly 0.4 units from position
                // in a random direction, a ring rather than a filled disc; z is forced to 0.
                Vector2 temp = UnityEngine.Random.insideUnitCircle.normalized * 0.4f + 
                    new Vector2(position.x, position.y);
                coin.transform.position = new Vector3(temp.x, temp.y, 0);
                coin.SetActive(true);
            }
        }
    }

    public static void CreateCoins(Vector3 position, int count, float dia)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject coin = ObjectPool.GetCoin();
            if (coin != null)
            {
                coin.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(coin).x,
                    (Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(coin).x, 1) * 0.8f;
                // Without normalizing, coins fall anywhere inside a disc of radius dia around
                // position.
                Vector2 temp = UnityEngine.Random.insideUnitCircle * dia
                    + new Vector2(position.x, position.y);
                coin.transform.position = new Vector3(temp.x, temp.y, 0);
                coin.SetActive(true);
            }
        }
    }

    public static void CreateGems(Vector3 position)
    {
        GameObject gem = ObjectPool.GetGem();
        if (gem != null)
        {
            gem.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(gem).x,
                (Global.SCREEN_SIZE.x * 2 * 0.1f) / SpriteManager.GetSpriteSize(gem).x, 1) * 0.8f;
            // The gem keeps the full position, z included, unlike the coins.
            gem.transform.position = position;
            gem.SetActive(true);
        }
    }
}
