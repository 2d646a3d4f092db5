using UnityEngine;

public class BattleMenu : MonoBehaviour
{
    private GUILayer gLayer;
    void Start()
    {
        gLayer = Camera.main.GetComponent<GUILayer>();
    }

    /// <summary>
    /// Forwards a touch, as it begins, to the GUI element under it by sending OnMouseDown.
    /// </summary>
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    GUIElement h = gLayer.HitTest(Input.GetTouch(0).position);
                    if (h) h.SendMessage("OnMouseDown");
                }
            }
        }
    }
}
