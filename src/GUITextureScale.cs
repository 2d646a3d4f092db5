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
        float textureHeight = guiTexture.texture.height;
        float textureWidth = guiTexture.texture.width;
        float screenHeight = Screen.height;
        float screenWidth = Screen.width;

        float screenAspect = screenWidth / screenHeight;
        float textureAspect = textureWidth / textureHeight;
        float width, height;

        // If the texture is no wider in aspect than the screen, both sides scale by textureAspect.
        // Otherwise the size comes from screen width alone.
        if (textureAspect <= screenAspect)
        {
            width = screenWidth * textureAspect / (widthSize);
            height = screenHeight * textureAspect/ (heightSize);
        }
        else
        {
            width = screenWidth / (widthSize);
            height = width / textureAspect;
        }
        guiTexture.pixelInset = new Rect(0, 0, width, height);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
