/*
 * Each frame shows the player's hull as one "I" per point, colored green from 15, orange from 5 to
 * 14 and red from 1 to 4.
 */
using UnityEngine;

public class PlayerHullGUI : MonoBehaviour {
	private PlayerControl player;

	// Use this for initialization
	void Start () {
	    player = GameObject.Find("Player").GetComponent<PlayerControl>();
		guiText.fontSize = Screen.width/45;
	}
	
	// Update is called once per frame
	void Update () {
		// At zero or below, the previous color stays.
		if(player.hull >= 15)
		{
			guiText.color = Color.green;
		}
		else if(player.hull >= 10 && player.hull < 15)
		{
			guiText.color = new Color(1f,0.5f,0f);
		}
		else if(player.hull >= 5 && player.hull < 10)
		{
			guiText.color = new Color(1f,0.5f,0f);
		}
		else if(player.hull > 0 && player.hull < 5)
		{
			guiText.color = Color.red;
		}
		var hp = "";
		for (var i = 0; i < player.hull; i++)
		{
			hp += "I";
		}
		guiText.text = hp;
	}
}
