/*
 * Draws the hull of the object named "Enemy" as a row of "I" marks, coloured by how much hull
 * remains.
 */
using UnityEngine;

public class EnemyHullGUI : MonoBehaviour {

    Enemy enemy;

    // Use this for initialization
    void Start()
    {
        enemy = GameObject.Find("Enemy").GetComponent<Enemy>();
        guiText.fontSize = Screen.width / 45;
    }

    // Update is called once per frame
    void Update()
    {
        // 30 and up is green, 10 to 29 is orange and 0 to 9 is red; a negative hull keeps the last
        // colour set.
        if (enemy.enemyHull >= 30)
        {
            guiText.color = Color.green;
        }
        else if (enemy.enemyHull >= 20 && enemy.enemyHull < 30)
        {
            guiText.color = new Color(1f, .5f, 0f);
        }
        else if (enemy.enemyHull >= 10 && enemy.enemyHull < 20)
        {
            guiText.color = new Color(1f, .5f, 0f);
        }
        else if (enemy.enemyHull >= 0 && enemy.enemyHull < 10)
        {
            guiText.color = Color.red;
        }

        string hp = string.Empty;
        // The number of marks is half the hull, rounded up, so a hull of 40 shows 20.
        for (int i = 0; i < enemy.enemyHull; i++)
        {
            if (i % 2 == 0)
            {
                hp += "I";
            }

        }

        guiText.text = hp;
    }
}
