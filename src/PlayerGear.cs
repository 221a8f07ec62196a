/*
 * Keeps references to the sprite renderers and dust particle under a player object and swaps
 * helmet, bike and tire sprites by name. Awake finds the components by child index. Each setter
 * looks the sprite up through ResourcesManager.instance, so that manager must have loaded before
 * any setter runs. SetSprite chooses the part from substrings of the name. SetNewSprite makes the
 * same choice and also plays a short scale pop on the changed part.
 */
using UnityEngine;
using Prime31.GoKitLite;
public class PlayerGear : MonoBehaviour
{

    public SpriteRenderer bodyRenderer { get; private set; }

    public SpriteRenderer bikeRenderer { get; private set; }

    public SpriteRenderer helmetRenderer { get; private set; }

    public SpriteRenderer tireLRenderer { get; private set; }

    public SpriteRenderer tireRRenderer { get; private set; }

    public ParticleSystem dustParticle { get; private set; }

    void Awake()
    {
        // The child order is fixed: 0 body, 1 bike, 2 helmet, 3 left tire, 4 right tire, 6 dust;
        // child 5 is not read. Reordering the hierarchy binds the wrong part.
        bodyRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
        bikeRenderer = transform.GetChild(1).GetComponent<SpriteRenderer>();
        helmetRenderer = transform.GetChild(2).GetComponent<SpriteRenderer>();
        tireLRenderer = transform.GetChild(3).GetComponent<SpriteRenderer>();
        tireRRenderer = transform.GetChild(4).GetComponent<SpriteRenderer>();
        dustParticle = transform.GetChild(6).GetComponent<ParticleSystem>();
        
    }

    public void SetHelmet(string name)
    {
        helmetRenderer.sprite = ResourcesManager.instance.GetSprite(name);
    }
    public void SetBike(string name)
    {
        bikeRenderer.sprite = ResourcesManager.instance.GetSprite(name);
    }
    public void SetTires(string name)
    {
        // One lookup feeds both tires, so left and right always show the same sprite.
        Sprite sprite = ResourcesManager.instance.GetSprite(name);
        tireLRenderer.sprite = sprite;
        tireRRenderer.sprite = sprite;
    }
    public void SetSprite(string name)
    {
        // "bike" is tested before "helmet", so a name containing both goes to the bike. Any name
        // with neither substring, including an unknown one, falls through to the tires.
        if (name.Contains("bike"))
        {
           SetBike(name);
        }
        else if(name.Contains("helmet"))
        {
          SetHelmet(name);
        }
        else
        {
           SetTires(name);
        }
    }
    public void SetNewSprite(string name)
    {
        SpriteRenderer spriteRenderer = null;
        if (name.Contains("bike"))
        {
            spriteRenderer = bikeRenderer;
            SetBike(name);
           }
        else if (name.Contains("helmet"))
        {
            spriteRenderer = helmetRenderer;
            SetHelmet(name);
           }
        else
        {
            // The shared pop at the end only covers the right tire, so the left tire gets its own.
            // It grows to 1.2x over 0.3 s, then returns to the scale read when this line runs.
            GoKitLite.instance.scaleTo(tireLRenderer.transform, 0.3f, tireLRenderer.transform.localScale * 1.2f).setEaseType(EaseType.QuadOut)
            .next(GoKitLite.TweenType.Scale,0.3f,tireLRenderer.transform.localScale);
            spriteRenderer = tireRRenderer;
            SetTires(name);
         }
        // For a scale of (1,1,1), the part grows to (1.3,1.3,1.3) in 0.3 s with QuadOut easing. It
        // then tweens back to (1,1,1), the value captured at call time.
        GoKitLite.instance.scaleTo(spriteRenderer.transform, 0.3f,spriteRenderer.transform.localScale * 1.3f).setEaseType(EaseType.QuadOut)
        .next(GoKitLite.TweenType.Scale,0.3f,spriteRenderer.transform.localScale);
    }
}
