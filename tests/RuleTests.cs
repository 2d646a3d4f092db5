/*
 * Checks the rules under the battle and House tests: how shield and hull share damage, the HUD's
 * bar counts and colour bands, the enemy's sprite for each style, the floor on the spawn interval,
 * how Continue raises the battle score, and the stick's bounds. Each case loads a level with
 * Play.Load, sets fields or preferences directly, then steps frames and compares the results.
 */
using UnityEngine;
using Xunit;

// The rules and branches the jobs rest on.
public class RuleTests
{
    [Fact]
    public void DamageRules()
    {
        Play.Load("Battle");
        var enemy = Play.Get<Enemy>("Enemy");
        var ship = Play.Get<PlayerControl>("Player");
        // The enemy's shield is checked before the hit, so the hit that empties it costs no hull.
        enemy.enemyHealth = 2;
        // With the enemy at shield 2, a hit takes 3 or 4, leaving -2 or -1, and the hull is
        // untouched. The next hit finds the shield empty and takes 2 or 3 hull.
        Play.Hit(enemy.gameObject);
        Assert.InRange(enemy.enemyHealth, -2, -1);
        Assert.Equal(40, enemy.enemyHull);
        Play.Hit(enemy.gameObject);
        Assert.InRange(enemy.enemyHealth, -2, -1);
        Assert.InRange(enemy.enemyHull, 37, 38);
        // The ship's shield is checked after the hit, so that hit costs hull too.
        ship.health = 3;
        // With the ship at shield 3, a hit drops it to -3 or -2 and also takes 3 or 4 of the 20
        // hull.
        Play.Hit(ship.gameObject);
        Assert.InRange(ship.health, -3, -2);
        Assert.InRange(ship.hull, 16, 17);
        // So does an asteroid's.
        ship.health = 5;
        ship.hull = 20;
        var rock = Play.Clones("Asteroid")[0].GetComponent<Asteroid>();
        rock.transform.position = ship.transform.position;
        Host.Step();
        Assert.InRange(ship.health, -5, -1);
        Assert.InRange(ship.hull, 12, 15);
        // A small one strikes with the hit sound.
        int hits = Play.Logged("Sound: hit");
        Object.Instantiate(rock.small, ship.transform.position, Quaternion.identity);
        Host.Step();
        Assert.Equal(hits + 1, Play.Logged("Sound: hit"));
    }

    [Fact]
    public void HudColourBands()
    {
        Play.Load("Battle");
        var ship = Play.Get<PlayerControl>("Player");
        var enemy = Play.Get<Enemy>("Enemy");
        var orange = new Color(1, .5f, 0);
        void Check(string text, string bars, Color colour)
        {
            Host.Step();
            Assert.Equal((bars, colour), (Play.Get<GUIText>(text).text, Play.Get<GUIText>(text).color));
        }
        foreach (var (hull, colour) in new[] { (15, Color.green), (14, orange), (5, orange), (4, Color.red), (1, Color.red) })
        {
            ship.hull = hull;
            Check("Hull", new string('I', hull), colour);
        }
        // Enemy shield shows (health + 1) / 2 bars, so 5 gives 3 and -1 gives none, always in the
        // same light blue.
        enemy.enemyHealth = 5;
        Check("EnemyShield", "III", new Color(0, .8f, 1));
        enemy.enemyHealth = -1;
        Check("EnemyShield", "", new Color(0, .8f, 1));
        // Enemy hull is green from 30, orange from 10 to 29 and red below 10, with half a bar per
        // point rounded up: 29 gives 15.
        foreach (var (hull, colour) in new[] { (30, Color.green), (29, orange), (10, orange), (9, Color.red), (0, Color.red) })
        {
            enemy.enemyHull = hull;
            Check("EnemyHull", new string('I', (hull + 1) / 2), colour);
        }
    }

    [Fact]
    public void EnemySkinNames()
    {
        foreach (var style in new[] { "crf", "colonist", "self", "support", "pirate" })
        {
            Play.Load("Battle", ("style", style));
            // Each style names its sprite except pirate, which uses the sprite named enemy.
            Assert.Equal(style == "pirate" ? "enemy" : style, Play.Get<SpriteRenderer>("Enemy").sprite.name);
        }
    }

    [Fact]
    public void SpawnIntervalStopsShrinkingUnderOneSecond()
    {
        Play.Load("House");
        var spawner = Play.Get<EnemySpawn>("EnemySpawn");
        // From 1.05 one spawn takes the interval to 0.95, and the next spawn, within a second,
        // leaves it there.
        spawner.endTime = 1.05f;
        Host.Step();
        Assert.Equal(.95f, spawner.endTime, 0.001);
        Host.Run(1);
        Assert.Equal(2, Play.Clones("Enemy").Length);
        Assert.Equal(.95f, spawner.endTime, 0.001);
    }

    [Fact]
    public void ContinueCountsTheBattleScore()
    {
        foreach (var (stored, score) in new[] { (0, 1), (5, 6) })
        {
            Play.Load("Battle", ("lineNumber", 2));
            // With no stored score the win counts 1, and with 5 stored it counts 6. Either way
            // lineNumber goes from 2 to 3.
            if (stored > 0) PlayerPrefs.SetInt("battleScore", stored);
            Play.Get<Enemy>("Enemy").enemyHull = 0;
            Host.Step();
            Host.Click(330, 365);
            Host.Step();
            Assert.Equal((score, 3, 1), (PlayerPrefs.GetInt("battleScore"), PlayerPrefs.GetInt("lineNumber"), PlayerPrefs.GetInt("continue")));
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(1, Play.Logged(Play.Interstitial));
            Assert.Equal(1, Play.Logged("Load level Chapter 1"));
        }
    }

    [Fact]
    public void StickKeepsToItsBoundaryAndReturnsToRest()
    {
        Play.Load("Battle");
        var stick = Play.Get<GUITexture>("Joystick");
        // A touch that begins off the stick doesn't take it.
        Host.Touch(600, 300);
        Host.Step();
        Host.Touch(200, 70);
        Host.Step();
        Assert.Equal(new Rect(130, 10, 100, 100), stick.pixelInset);
        Host.Lift();
        Host.Step();
        // Dragged from (180, 60) to the corner, the stick stops at (70, -50), 60 pixels left of
        // rest and 60 below it. A cancelled touch returns it to rest, as a lift does.
        Host.Touch(180, 60);
        Host.Step();
        Host.Touch(0, 0);
        Host.Step();
        Assert.Equal(new Rect(70, -50, 100, 100), stick.pixelInset);
        Host.Cancel();
        Host.Step();
        Assert.Equal(new Rect(130, 10, 100, 100), stick.pixelInset);
    }
}
