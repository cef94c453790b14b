/*
 * Plays a press effect for one button at a time, kept in static fields. Start begins from a
 * rectangle 8 pixels larger on each side at alpha 0.8. Update, called once per frame, eases it
 * back to the button's rectangle. Draw overlays the on-texture at the current rectangle and alpha.
 */
using UnityEngine;

public class BtnEffectManager
{
    static bool isEffect = false;
    static bool isEffectFinish;
    static int frameCount;
    static Texture2D image1;
    static Texture2D image2;
    static Rect rectStart;
    static Rect rectEnd;
    static Rect rectNow;
    static float alphaNow;
    static float scaleNow;
    static bool isInit;

    public static void Init()
    {
        if (isInit)
            return;

        isInit = true;
    }

    public static void Release()
    {
        if (!isInit)
            return;

        isInit = false;
        image1 = null;
        image2 = null;
    }

    public static bool IsInit()
    {
        return isInit;
    }

    public static void Update()
    {
        if (!isEffect)
            return;

        frameCount++;
        // The first Update after Start is skipped, so easing runs on frames 2 to 15.
        if (frameCount <= 1)
            return;

        if (frameCount <= 15)
        {
            rectNow = RectHelper.Lerp(rectNow, rectEnd, Time.deltaTime * 10);
            alphaNow = FloatHelper.Lerp(alphaNow, 0f, Time.deltaTime * 10);
        }
        else
        {
            // From frame 16 the rectangle snaps to the target and both textures are dropped, so
            // Draw stops and IsEffectFinish becomes true.
            rectNow = rectEnd;
            scaleNow = 1f;
            alphaNow = 0.2f;
            isEffect = false;
            isEffectFinish = true;

            image1 = null;
            image2 = null;
        }
    }

    public static void Draw()
    {
        if (!isEffect || image2 == null)
            return;

        GUIHelper.DrawTexture(rectNow, image2, alphaNow);
    }

    public static void Start(Rect rect, Texture2D imageOff, Texture2D imageOn)
    {
        frameCount = 0;
        rectNow = rectStart = new Rect(rect.x - 8, rect.y - 8, rect.width + 16, rect.height + 16);
        rectEnd = rect;
        isEffect = true;
        isEffectFinish = false;
        alphaNow = 0.8f;
        scaleNow = 1.1f;
        image1 = imageOff;
        image2 = imageOn;
    }

    public static bool IsEffect()
    {
        return isEffect;
    }

    public static bool IsEffectFinish()
    {
        return isEffectFinish;
    }

    public static bool IsEffect(Rect rect, Texture2D imageOff, Texture2D imageOn)
    {
        if (IsEffect() && rectEnd == rect && image1 == imageOff && image2 == imageOn)
            return true;

        return false;
    }

    public static Rect GetButtonPosition(Rect position)
    {
        // Grows position by the current enlargement: on the first frame rectNow is 8 larger per
        // side, so x shifts by -8 and width by +16.
        return new Rect(position.x - (rectEnd.x - rectNow.x), position.y - (rectEnd.y - rectNow.y), position.width - (rectEnd.width - rectNow.width), position.height - (rectEnd.height - rectNow.height));
    }
}
