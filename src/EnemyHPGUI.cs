/*
 * Draws the shield of the object named "Enemy" as a row of cyan "I" marks.
 */
using UnityEngine;

public class EnemyHPGUI : MonoBehaviour {

    Enemy enemy;

    // Use this for initialization
    void Start()
    {
        enemy = GameObject.Find("Enemy").GetComponent<Enemy>();
        guiText.fontSize = Screen.width / 45;
        guiText.color = new Color(0f, .8f, 1f);
    }

    // Update is called once per frame
    void Update()
    {

        string hp = string.Empty;
        // There is one mark per even index, so 80 health gives 40 marks and 7 gives 4; zero or
        // below shows nothing.
        for (int i = 0; i < enemy.enemyHealth; i++)
        {
            if (i % 2 == 0)
            {
                hp += "I";
            }

        }

        guiText.text = hp;
    }
}
