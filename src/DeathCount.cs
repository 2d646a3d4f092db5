/*
 * Shows the death count every frame. On the first death it pauses time, adds GameOverScript to the
 * parent object and disables itself, so this happens only once.
 */
using UnityEngine;

public class DeathCount : MonoBehaviour {

    public GUIText death;
    public int deathCount;
    void Start()
    {
        death.text = "Deaths: 0";
    }

    void Update()
    {
        death.text = "Deaths: " + deathCount;
        if (deathCount >= 1)
        {
            GameOver();
            enabled = false;
        }
    }

    void GameOver()
    {
        Time.timeScale = 0;
        transform.parent.gameObject.AddComponent<GameOverScript>();
    }
}
