using UnityEngine;

/// <summary>
/// On-screen stick on a GUI texture at the screen's corner. At rest its inset stands at
/// (joystickPos, joystickPos / 13). A touch that begins on it drags it within a boundary of reach
/// pixels around the rest; when that finger lifts or is cancelled the stick returns to rest.
/// </summary>
public class Joystick : MonoBehaviour
{
    public float joystickPos = 130;
    public float reach = 60;

    private Rect rest;
    private Boundary boundary = new Boundary();
    private int finger = -1;

    void Start()
    {
        rest = new Rect(joystickPos, joystickPos / 13, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
        guiTexture.pixelInset = rest;
        boundary.min = new Vector2(rest.x - reach, rest.y - reach);
        boundary.max = new Vector2(rest.x + reach, rest.y + reach);
    }

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
            {
                finger = touch.fingerId;
            }
            if (touch.fingerId != finger)
            {
                continue;
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                finger = -1;
                guiTexture.pixelInset = rest;
            }
            else
            {
                // The stick is centred on the finger.
                float x = Mathf.Clamp(touch.position.x - rest.width / 2, boundary.min.x, boundary.max.x);
                float y = Mathf.Clamp(touch.position.y - rest.height / 2, boundary.min.y, boundary.max.y);
                guiTexture.pixelInset = new Rect(x, y, rest.width, rest.height);
            }
        }
    }
}
