/*
 * Game-over screen added at runtime. It hides every sprite under the object named "Player", pauses
 * time and offers Retry and Menu texture buttons that load a scene.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
    private SpriteRenderer[] playerSprite;

    Rect Retry;
    Rect Menu;

    public Texture2D menuB;
    public Texture2D retryB;

    void Start()
    {
        playerSprite = GameObject.Find("Player").GetComponentsInChildren<SpriteRenderer>();

        foreach (SpriteRenderer curr in playerSprite)
        {
            curr.enabled = false;
        }

        Time.timeScale = 0;

        float buttonWidth = Screen.width / 4f;
        float buttonHeight = Screen.height / 10f;

        // Each button is a quarter of the screen wide and a tenth of it tall, centred horizontally
        // at one third and two thirds of the height. The sizes are fixed once, in Start.
        Retry = new Rect(Screen.width / 2 - buttonWidth / 2, Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight);
        Menu = new Rect(Screen.width / 2 - buttonWidth / 2, 2 * Screen.height / 3 - buttonHeight / 2, buttonWidth, buttonHeight);
    }

    void Update()
    {

    }

    void OnGUI()
    {
        if (GUI.Button(Retry, retryB))
        {
            // Time.timeScale is global and carries over a scene load, so it is restored to 1
            // before loading.
            Time.timeScale = 1;
            Application.LoadLevel("House");
        }

        if (GUI.Button(Menu, menuB))
        {
            Time.timeScale = 1;
            Application.LoadLevel("StartMenu");
        }
    }
}
