using UnityEngine;

public class FontSize : MonoBehaviour {

    public int custom;
	// Use this for initialization
	void Start () {
        // Font size follows screen width. With custom 45 on an 800-pixel-wide screen the size is
        // 17.
        guiText.fontSize = Screen.width / custom;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
