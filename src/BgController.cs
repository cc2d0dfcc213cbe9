/*
 * Builds a scrolling background from pooled sprites in three depth layers and keeps each one
 * continuous by stacking a fresh tile above it. Start lays out five tiles: a left and a right main
 * tile at z 5, a left and a right shaded tile at z 7.5, and one dotted tile at z 10 that spans the
 * full screen. Each FixedUpdate, BgControl then checks every current tile. When a tile's top edge
 * has come down to near SCREEN_SIZE.y, it takes a new tile from the pool and places it directly on
 * top. This code only reads tile positions; it never moves them itself.
 */
using UnityEngine;

public class BgController : MonoBehaviour
{
    /// <summary>
    /// Each field holds the newest, topmost tile of its column; BgControl replaces it whenever a
    /// new tile is stacked above.
    /// </summary>
    GameObject bgLeft;
    GameObject bgRight;
    GameObject shadedBgLeft;
    GameObject shadedBgRight;
    GameObject dottedBg;

    /// <summary>
    /// Unity runs Start before the first FixedUpdate, so the fields are set before BgControl reads
    /// them.
    /// </summary>
    void Start()
    {
        CreateBg();
    }

    void FixedUpdate()
    {
        BgControl();
    }

    void CreateBg()
    {
        // Scale is 6 × SCREEN_SIZE.y divided by the sprite height, so the tile is six screen-units
        // tall; the centre is then half that height above SCREEN_SIZE.y, which puts the bottom
        // edge exactly at SCREEN_SIZE.y.
        bgLeft = ObjectPool.GetMainBg();
        bgLeft.transform.localScale = new Vector3((Global.SCREEN_SIZE.y * 6) / SpriteManager.GetSpriteSize(bgLeft).y,
            (Global.SCREEN_SIZE.y * 6) / SpriteManager.GetSpriteSize(bgLeft).y, 1);
        bgLeft.transform.position = new Vector3(- Global.SCREEN_SIZE.x,
            Global.SCREEN_SIZE.y + 
            bgLeft.transform.localScale.y * SpriteManager.GetSpriteSize(bgLeft).y / 2, 5);
        bgLeft.SetActive(true);
        
        // The right tile copies the left tile's scale and y so the pair stays level, and turns
        // 180° about z to mirror it.
        bgRight = ObjectPool.GetMainBg();
        bgRight.transform.localScale = bgLeft.transform.localScale;
        bgRight.transform.position = new Vector3(Global.SCREEN_SIZE.x, bgLeft.transform.position.y, 5);
        bgRight.transform.eulerAngles = new Vector3(0, 0, 180);
        bgRight.SetActive(true);

        shadedBgLeft = ObjectPool.GetShadedBg();
        shadedBgLeft.transform.localScale = new Vector3((Global.SCREEN_SIZE.y * 2) / SpriteManager.GetSpriteSize(shadedBgLeft).y,
            (Global.SCREEN_SIZE.y * 2) / SpriteManager.GetSpriteSize(shadedBgLeft).y, 1);
        shadedBgLeft.transform.position = new Vector3(- Global.SCREEN_SIZE.x,
            Global.SCREEN_SIZE.y +
            shadedBgLeft.transform.localScale.y * SpriteManager.GetSpriteSize(shadedBgLeft).y / 2, 7.5f);
        shadedBgLeft.SetActive(true);
        
        shadedBgRight = ObjectPool.GetShadedBg();
        shadedBgRight.transform.localScale = shadedBgLeft.transform.localScale;
        shadedBgRight.transform.position = new Vector3(Global.SCREEN_SIZE.x, shadedBgLeft.transform.position.y, 7.5f);
        shadedBgRight.transform.eulerAngles = new Vector3(0, 0, 180);
        shadedBgRight.SetActive(true);

        dottedBg = ObjectPool.GetDotedBg();
        // Unlike the side tiles, x and y are scaled separately so the dotted tile fills 2 ×
        // SCREEN_SIZE.x by 2 × SCREEN_SIZE.y, whatever the sprite's aspect ratio.
        dottedBg.transform.localScale = new Vector3((Global.SCREEN_SIZE.x * 2) / SpriteManager.GetSpriteSize(dottedBg).x,
            (Global.SCREEN_SIZE.y * 2) / SpriteManager.GetSpriteSize(dottedBg).y, 1);
        dottedBg.transform.position = new Vector3(0,
            Global.SCREEN_SIZE.y +
            dottedBg.transform.localScale.y * SpriteManager.GetSpriteSize(dottedBg).y / 2, 10);
        dottedBg.SetActive(true);
    }

    /// <summary>
    /// The five blocks share one rule: when centre + half height (the top edge) is at or below
    /// SCREEN_SIZE.y + 1, a new tile is centred one full height above the old one, so the two edges
    /// meet. Example: SCREEN_SIZE.y 5 and sprite height 2 give scale 15 and height 30. The tile
    /// triggers once its centre reaches -9, and the new tile's centre is -9 + 30 = 21, so its
    /// bottom edge sits at 6. At most one tile per column is added per step.
    /// </summary>
    void BgControl()
    {
        GameObject temp;
        if (bgLeft.transform.position.y + bgLeft.transform.localScale.y * SpriteManager.GetSpriteSize(bgLeft).y / 2 <= Global.SCREEN_SIZE.y + 1)
        {
            temp = bgLeft;
            bgLeft = ObjectPool.GetMainBg();
            bgLeft.transform.localScale = temp.transform.localScale;
            bgLeft.transform.position = new Vector3(temp.transform.position.x,
                temp.transform.position.y + temp.transform.localScale.y * SpriteManager.GetSpriteSize(temp).y,
                temp.transform.position.z);
            // Copying the rotation keeps the right columns' 180° flip on every tile stacked above.
            bgLeft.transform.rotation = temp.transform.rotation;
            bgLeft.SetActive(true);
        }
        if (bgRight.transform.position.y + bgRight.transform.localScale.y * SpriteManager.GetSpriteSize(bgRight).y / 2 <= Global.SCREEN_SIZE.y + 1)
        {
            temp = bgRight;
            bgRight = ObjectPool.GetMainBg();
            bgRight.transform.localScale = temp.transform.localScale;
            bgRight.transform.position = new Vector3(temp.transform.position.x,
                temp.transform.position.y + temp.transform.localScale.y * SpriteManager.GetSpriteSize(temp).y,
                temp.transform.position.z);
            bgRight.transform.rotation = temp.transform.rotation;
            bgRight.SetActive(true);
        }

        if (shadedBgLeft.transform.position.y + shadedBgLeft.transform.localScale.y * SpriteManager.GetSpriteSize(shadedBgLeft).y / 2 <= Global.SCREEN_SIZE.y + 1)
        {
            temp = shadedBgLeft;
            shadedBgLeft = ObjectPool.GetShadedBg();
            shadedBgLeft.transform.localScale = temp.transform.localScale;
            shadedBgLeft.transform.position = new Vector3(temp.transform.position.x,
                temp.transform.position.y + temp.transform.localScale.y * SpriteManager.GetSpriteSize(temp).y,
                temp.transform.position.z);
            shadedBgLeft.transform.rotation = temp.transform.rotation;
            shadedBgLeft.SetActive(true);
        }
        if (shadedBgRight.transform.position.y + shadedBgRight.transform.localScale.y * SpriteManager.GetSpriteSize(shadedBgRight).y / 2 <= Global.SCREEN_SIZE.y + 1)
        {
            temp = shadedBgRight;
            shadedBgRight = ObjectPool.GetShadedBg();
            shadedBgRight.transform.localScale = temp.transform.localScale;
            shadedBgRight.transform.position = new Vector3(temp.transform.position.x,
                temp.transform.position.y + temp.transform.localScale.y * SpriteManager.GetSpriteSize(temp).y,
                temp.transform.position.z);
            shadedBgRight.transform.rotation = temp.transform.rotation;
            shadedBgRight.SetActive(true);
        }

        if (dottedBg.transform.position.y + dottedBg.transform.localScale.y * SpriteManager.GetSpriteSize(dottedBg).y / 2 <= Global.SCREEN_SIZE.y + 1)
        {
            temp = dottedBg;
            dottedBg = ObjectPool.GetDotedBg();
            dottedBg.transform.localScale = temp.transform.localScale;
            dottedBg.transform.position = new Vector3(temp.transform.position.x,
                temp.transform.position.y + temp.transform.localScale.y * SpriteManager.GetSpriteSize(temp).y,
                temp.transform.position.z);
            dottedBg.transform.rotation = temp.transform.rotation;
            dottedBg.SetActive(true);
        }
    }
}
