using UnityEngine;

public class PlayerHPGUI : MonoBehaviour {
	private PlayerControl player;

	// Use this for initialization
	void Start () {
	    // Needs an object named Player holding a PlayerControl in the scene.
	    player = GameObject.Find("Player").GetComponent<PlayerControl>();
		guiText.fontSize = Screen.width/45;
			guiText.color = new Color(0,0.8f,1);
	}
	
	// Update is called once per frame
	void Update () {
		var hp = "";
		// One bar character per point of health; zero or negative health shows an empty string.
		for (var i = 0; i < player.health; i++)
		{
			hp += "I";
		}
		guiText.text = hp;
	}
}
