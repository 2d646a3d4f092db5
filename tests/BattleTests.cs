/*
 * Drives the battle level through the test host and checks what its scripts do frame by frame:
 * scrolling tiles, asteroids and their split, the stick, knives, the enemy, damage, the win and
 * loss menus, the HUD, ads and sounds. Each test starts with Play.Load, which clears preferences,
 * sets the given ones, loads the level and runs one frame. It then advances time with Host.Step or
 * Host.Run and reads clones, logged lines and preferences. Click heights count up from the bottom
 * of the screen; GUI.Button turns them into distances from the top of the 600-pixel screen before
 * testing a rect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle level's jobs. Without a "difficulty" the enemy stays still and fires nothing, and one
// asteroid comes.
public class BattleTests
{
    [Fact]
    public void B1_BackgroundTilesScrollAndExpire()
    {
        Play.Load("Battle");
        Host.Run(3.2f);
        var tiles = Play.Clones("BackgroundTile");
        Assert.Equal(2, tiles.Length);
        // The first tile starts at x -18 and moves 6 units a second, so after 3.2 s it stands at
        // -18 + 19.2 = 1.2.
        Assert.Equal(-18 + 6 * 3.2f, tiles[0].transform.position.x, 0.05);
        Host.Run(3.9f);
        // By about 7.1 s in all the first tile is gone while the second remains, so tiles expire
        // one at a time.
        Assert.False(tiles[0]);
        Assert.True(tiles[1]);
    }

    [Fact]
    public void B2_AsteroidsCrossTheFieldAndExpire()
    {
        // A difficulty of 4 brings five asteroids within the first 2.1 s, each with a speed from
        // 1.5 to 4.5 and a start height from -4.5 to 4.
        Play.Load("Battle", ("difficulty", 4));
        Host.Run(2.1f);
        var rocks = Play.Clones("Asteroid");
        Assert.Equal(5, rocks.Length);
        foreach (var rock in rocks)
        {
            Assert.InRange(rock.GetComponent<Asteroid>().moveSpeed, 1.5f, 4.5f);
            Assert.InRange(rock.transform.position.y, -4.5f, 4f);
            Assert.Contains(rock.GetComponent<SpriteRenderer>().sprite.name, new[] { "asteroid1", "asteroid2", "asteroid3" });
        }
        // It spins, but drifts straight right.
        var first = rocks[0].GetComponent<Asteroid>();
        // A rock starts at x -10 and moves right at its own speed, so one at speed 3 stands at -10
        // + 6.3 = -3.7 after 2.1 s.
        Assert.Equal(-10 + first.moveSpeed * 2.1f, first.transform.position.x, 0.05);
        // The large health and the ship moved 50 units up keep any hit or crash from ending the
        // rock, so only its lifetime does: it survives 12.85 more seconds and is gone 0.2 s later.
        first.health = 1000;
        GameObject.Find("Player").transform.position = new Vector3(4, 50);
        Host.Run(12.85f);
        Assert.True(first);
        Host.Run(.2f);
        Assert.False(first);
    }

    [Fact]
    public void B3_LargeAsteroidSplitsIntoThreeSmallOnes()
    {
        Play.Load("Battle");
        // The ship is moved away so that the rock cannot strike it while Play.Hit drops knives on
        // the rock.
        GameObject.Find("Player").transform.position = new Vector3(4, 50);
        var rock = Play.Clones("Asteroid")[0];
        // Three knife hits leave the large rock at health 1, and the fourth destroys it on the
        // next frame with one asteroid sound.
        for (int i = 0; i < 3; i++) Play.Hit(rock);
        Assert.Equal(1, rock.GetComponent<Asteroid>().health);
        Play.Hit(rock);
        Host.Step();
        Assert.False(rock);
        Assert.Equal(1, Play.Logged("Sound: asteroid"));
        var smalls = Play.Clones("AsteroidSm");
        Assert.Equal(3, smalls.Length);
        Assert.All(smalls, s => Assert.Equal("AsteroidSm", s.tag));
        Host.Run(1);
        // After a second the three small pieces stand at three different positions.
        Assert.Equal(3, smalls.Select(s => s.transform.position).Distinct().Count());
        // At y -20 the first piece is apart from its siblings, so the knives dropped on it land on
        // it alone; four hits destroy it with no further asteroid sound.
        smalls[0].transform.position = new Vector3(0, -20);
        for (int i = 0; i < 4; i++) Play.Hit(smalls[0]);
        Host.Step();
        Assert.False(smalls[0]);
        Assert.Equal(2, Play.Clones("AsteroidSm").Length);
        Assert.Equal(1, Play.Logged("Sound: asteroid"));
        // The remaining pieces outlast another 6.8 s and are gone by 7.1 s.
        Host.Run(6.8f);
        Assert.True(smalls[1]);
        Host.Run(.3f);
        Assert.False(smalls[1]);
    }

    [Fact]
    public void B4_AsteroidStrikesTheShip()
    {
        Play.Load("Battle");
        var ship = Play.Get<PlayerControl>("Player");
        var rock = Play.Clones("Asteroid")[0];
        // Placed at x 3.2, the rock strikes the ship on the next frame. The ship's shield drops to
        // between 30 and 34 and its hull stays at 20, and the camera shake is set to 0.3.
        rock.transform.position = new Vector3(3.2f, 0);
        Host.Step();
        Assert.False(rock);
        Assert.Equal(1, Play.Logged("Sound: explosion"));
        Assert.Single(Play.Clones("Explosion"));
        Assert.Equal(.3f, ship.shake);
        Assert.InRange(ship.health, 30, 34);
        Assert.Equal(20, ship.hull);
    }

    [Fact]
    public void B5_StickSteersTheShip()
    {
        Play.Load("Battle");
        var stick = Play.Get<GUITexture>("Joystick");
        var ship = GameObject.Find("Player").transform;
        // A touch at (180, 60) begins inside the stick's rest rect (130, 10, 100, 100) and takes
        // the stick. Dragging to x 300 moves the inset only to 190, 60 pixels right of rest.
        Host.Touch(180, 60);
        Host.Step();
        Host.Touch(300, 60);
        Host.Run(1);
        Assert.Equal(190, stick.pixelInset.x);
        // While the stick is held right, the ship drifts right from x 4 and keeps its height.
        Assert.Equal(4 + .3f * 5 * 4 / 1.1f, ship.position.x, 0.2);
        Assert.Equal(0, ship.position.y, 0.001);
        // Lifting the finger puts the stick back at rest and the ship stops, with no drift over
        // the next half second.
        Host.Lift();
        Host.Step();
        Assert.Equal(new Rect(130, 10, 100, 100), stick.pixelInset);
        var stop = ship.position;
        Host.Run(.5f);
        Assert.Equal(stop, ship.position);
    }

    [Fact]
    public void B6_AnyTouchFiresKnives()
    {
        Play.Load("Battle");
        // With the ship at y -6, its knives keep height -6 and fly left at 14. A touch far from
        // the stick still fires, four times in 0.55 s.
        GameObject.Find("Player").transform.position = new Vector3(4, -6);
        Host.Touch(600, 300);
        Host.Run(.55f);
        Assert.Equal(4, Play.Logged("Sound: blast"));
        var knives = Play.Clones("Knife");
        Assert.Equal(4, knives.Length);
        Assert.InRange(knives[3].transform.position.x, 1.3f, 3);
        Assert.All(knives, k => Assert.Equal((-14, -6), ((int)k.rigidbody2D.velocity.x, (int)k.transform.position.y)));
        Host.Lift();
        // The last knife still exists 0.75 s after the finger lifts, and none remain 0.2 s later.
        Host.Run(.75f);
        Assert.True(knives[3]);
        Host.Run(.2f);
        Assert.Empty(Play.Clones("Knife"));
    }

    [Fact]
    public void B7_EnemyWandersFiresAndWearsItsStyle()
    {
        // With difficulty 2 the enemy moves at speed 1. Over 600 frames, ten seconds at 1/60 s
        // each, it stays within x -7 to -4 and y -3.5 to 3.5.
        Play.Load("Battle", ("difficulty", 2), ("style", "alien"));
        var enemy = Play.Get<Enemy>("Enemy");
        Assert.Equal("alien", enemy.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, enemy.moveSpeed);
        var shots = new List<float>();
        var seen = new HashSet<Rigidbody2D>();
        for (int frame = 0; frame < 600; frame++)
        {
            Host.Step();
            Assert.InRange(enemy.transform.position.x, -7, -4);
            Assert.InRange(enemy.transform.position.y, -3.5f, 3.5f);
            // A shot is counted the first time a new missile body appears. Gaps between shots fall
            // between 0.49 and 1.52 s, and missiles fly right at 14.
            if (enemy.missileInstance is not null && seen.Add(enemy.missileInstance)) shots.Add(Host.time);
        }
        Assert.InRange(shots.Count, 6, 20);
        Assert.All(shots.Zip(shots.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, .49f, 1.52f));
        Assert.Equal(14, enemy.missileInstance.velocity.x);
    }

    [Fact]
    public void B8_KnivesHitTheEnemyEachOtherAndTheWall()
    {
        Play.Load("Battle");
        var enemy = Play.Get<Enemy>("Enemy");
        // A missile and a knife spawned on the same point destroy each other in one frame, leaving
        // one explosion for each.
        Object.Instantiate(enemy.missile, new Vector3(0, 3), Quaternion.identity);
        Object.Instantiate(Play.Knife, new Vector3(0, 3), Quaternion.identity);
        Host.Step();
        Assert.Empty(Play.Clones("Missile"));
        Assert.Empty(Play.Clones("Knife"));
        Assert.Equal(2, Play.Clones("Explosion").Length);
        // A missile placed at x 6.5 gives exactly one ting.
        Object.Instantiate(enemy.missile, new Vector3(6.5f, 0), Quaternion.identity);
        Host.Step();
        Assert.Equal(1, Play.Logged("Sound: ting"));
        Host.Touch(600, 300);
        Host.Run(.7f);
        Host.Lift();
        Host.Run(.6f);
        // While shield remains, each knife hit costs the enemy 3 or 4 shield and no hull: five
        // hits leave the shield between 60 and 65.
        int hits = Play.Logged("Sound: hit");
        Assert.InRange(hits, 4, 5);
        Assert.InRange(enemy.enemyHealth, 80 - 4 * hits, 80 - 3 * hits);
        Assert.Equal(40, enemy.enemyHull);
    }

    [Fact]
    public void B9_EnemiesComeBackUntilTheLast()
    {
        Play.Load("Battle", ("enemies", 2));
        var enemy = Play.Get<Enemy>("Enemy");
        // With two enemies, emptying the first restores shield 80 and hull 40, moves it back to x
        // -7 and lowers the enemies preference to 1. The next kill ends the battle, stops time and
        // shows Continue.
        enemy.enemyHealth = 0;
        enemy.enemyHull = 0;
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("enemies"));
        Assert.Equal((80, 40, -7f), (enemy.enemyHealth, enemy.enemyHull, enemy.transform.position.x));
        enemy.enemyHull = 0;
        Host.Step();
        Assert.False(enemy);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("Continue"));
        Assert.Equal(2, Play.Logged("Sound: explosion"));
    }

    [Fact]
    public void B10_ShipDefeatShowsGameOver()
    {
        Play.Load("Battle");
        // Zero hull destroys the ship on the next frame, stops time and shows Retry.
        Play.Get<PlayerControl>("Player").hull = 0;
        Host.Step();
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("Retry"));
        Assert.Equal(1, Play.Logged("Sound: explosion"));
    }

    [Fact]
    public void B11_CameraShakesAndReturns()
    {
        Play.Load("Battle");
        // During a shake the camera moves by the same amount on x and y, at most 0.1. After 0.4 s
        // it rests at (0, 0, -10) again.
        Play.Get<PlayerControl>("Player").shake = .3f;
        var camera = GameObject.Find("Main Camera").transform;
        Host.Run(.1f);
        Assert.InRange(camera.position.x, 0, .1f);
        Assert.Equal(new Vector3(camera.position.x, camera.position.x, -10), camera.position);
        Assert.NotEqual(0, camera.position.x);
        Host.Run(.3f);
        Assert.Equal(new Vector3(0, 0, -10), camera.position);
    }

    [Fact]
    public void B12_HudShowsBarsAndSizes()
    {
        Play.Load("Battle", ("enemies", 3));
        string Text(string name) => Play.Get<GUIText>(name).text;
        Assert.Equal(new string('I', 40), Text("Shield"));
        Assert.Equal(new string('I', 20), Text("Hull"));
        Assert.Equal(new string('I', 40), Text("EnemyShield"));
        Assert.Equal(new string('I', 20), Text("EnemyHull"));
        Assert.Equal("3", Text("EnemiesLeft"));
        Assert.Equal(17, Play.Get<GUIText>("EnemiesLabel").fontSize);
        var frame = Play.Get<GUITexture>("Frame");
        Assert.Equal(new Rect(0, 0, 100, 50), frame.pixelInset);
        // A texture no wider in aspect than the screen scales both sides by its aspect.
        frame.texture = new Texture2D(32, 64);
        var scale = frame.gameObject.AddComponent<GUITextureScale>();
        (scale.widthSize, scale.heightSize) = (8, 8);
        Host.Step();
        // On the 800 by 600 screen, sizes of 8 and the texture's 0.5 aspect give 800 / 8 × 0.5 =
        // 50 and 600 / 8 × 0.5 = 37.5.
        Assert.Equal(new Rect(0, 0, 50, 37.5f), frame.pixelInset);
    }

    [Fact]
    public void B13_MenusQuitAndRetry()
    {
        // A win with lineNumber 4, then a tap on Quit at height 245 (355 from the top), moves
        // lineNumber to 5. It also sets continue, leaves battleScore unset, restores time, asks
        // for one interstitial and loads Chapter 1.
        Play.Load("Battle", ("lineNumber", 4));
        Play.Get<Enemy>("Enemy").enemyHull = 0;
        Host.Step();
        // A tap on Quit counts as a click.
        Host.Touch(330, 245);
        Host.Step();
        Host.Lift();
        Host.Step();
        Assert.Equal((5, 1, false), (PlayerPrefs.GetInt("lineNumber"), PlayerPrefs.GetInt("continue"), PlayerPrefs.HasKey("battleScore")));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Play.Logged(Play.Interstitial));
        Assert.Equal(1, Play.Logged("Load level Chapter 1"));

        Play.Load("Battle");
        Play.Get<PlayerControl>("Player").hull = 0;
        Host.Step();
        // The click at height 365 (235 from the top) hits Retry on the loss screen. The two Battle
        // loads counted are Play.Load's own and the retry.
        Host.Click(330, 365);
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Play.Logged(Play.Interstitial));
        Assert.Equal(2, Play.Logged("Load level Battle"));
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void B14_AdShowsPastTheLimitAndCountsAgain()
    {
        Play.Load("Battle");
        // After the first frame the ad count is 1, and after the click at (10, 590) it is 2. A
        // keypad Enter then brings it to 0 with one interstitial requested.
        Play.Get<cbAdObject>("Ads").adLimit = 2;
        Assert.Equal(1, PlayerPrefs.GetInt("adCount"));
        Host.Click(10, 590);
        Host.Run(2 / 60f);
        Assert.Equal(2, PlayerPrefs.GetInt("adCount"));
        Host.Key(KeyCode.KeypadEnter);
        Host.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("adCount"));
        Assert.Equal(1, Play.Logged(Play.Interstitial));
    }

    [Fact]
    public void B15_SoundsAndExplosions()
    {
        Play.Load("Battle");
        var sounds = BattleSounds.Instance;
        // Each helper call logs its clip's name, in call order.
        sounds.MakeBlastSound();
        sounds.MakeBlastSound2();
        sounds.MakeExplosionSound();
        sounds.MakeHitSound();
        sounds.MakeAsteroidSound();
        Assert.EndsWith("Sound: blast\nSound: blast2\nSound: explosion\nSound: hit\nSound: asteroid\n", Play.Log.ToString());
        // An explosion from the knife's prefab lasts past 0.45 s and is gone by 0.55 s.
        var blast = (Transform)Object.Instantiate(Play.Knife.GetComponent<Knife>().exp, Vector3.up, Quaternion.identity);
        Host.Run(.45f);
        Assert.True(blast.gameObject);
        Host.Run(.1f);
        Assert.False(blast.gameObject);
    }
}
