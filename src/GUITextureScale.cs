using UnityEngine;

/// <summary>
/// Sizes a GUI texture from the screen size, the texture's aspect, and the two divisors.
/// </summary>
public class GUITextureScale : MonoBehaviour
{
    public float widthSize;
    public float heightSize;
    void Start()
    {
        float t1 = guiTexture.texture.height;
        float t2 = guiTexture.texture.width;
        float h1 = Screen.height;
        float w1 = Screen.width;

        float p = w1 / h1;
        float g = t2 / t1;
        float w2, h2;

        // p is the screen's width/height and g the texture's. If the texture is no wider in aspect
        // than the screen, both sides scale by g. Otherwise the size comes from screen width
        // alone.
        if (g <= p)
        {
            w2 = w1 * g / (widthSize);
            h2 = h1 * g/ (heightSize);
        }
        else
        {
            w2 = w1 / (widthSize);
            h2 = w2 / g;
        }
        guiTexture.pixelInset = new Rect(0, 0, w2, h2);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
