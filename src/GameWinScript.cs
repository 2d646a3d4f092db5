/*
 * Win screen: hides the player's sprites, turns off this object's light, pauses time and offers
 * Retry and Menu text buttons that load a scene.
 */
using UnityEngine;

public class GameWinScript : MonoBehaviour
{

    private SpriteRenderer[] playerSprite;


    // Use this for initialization
    void Start()
    {
        playerSprite = GameObject.Find("Player").GetComponentsInChildren<SpriteRenderer>();
        light.intensity = 0;

        foreach (SpriteRenderer curr in playerSprite)
        {
            curr.enabled = false;
        }

        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        float buttonWidth = Screen.width / 4f;
        float buttonHeight = Screen.height / 10f;

        // Unlike GameOverScript, the rectangles are rebuilt on every OnGUI call, so they follow
        // the current screen size. The layout is the same pair of buttons, each a quarter wide and
        // a tenth tall.
        Rect Retry = new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight);
        Rect Menu = new Rect(Screen.width / 2 - buttonWidth / 2, 2 * Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight);

        if (GUI.Button(Retry, "Retry"))
        {
            // Unpausing first keeps the pause from carrying into the loaded scene.
            Time.timeScale = 1;
            Application.LoadLevel("House");
        }

        if (GUI.Button(Menu, "Menu"))
        {
            Time.timeScale = 1;
            Application.LoadLevel("StartMenu");
        }
    }
}
