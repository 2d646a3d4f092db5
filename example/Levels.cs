/*
 * Builds a level's scene by hand, as a scene file would. Load registers itself with Host as the
 * level loader, empties the scene, records the level index and then builds Battle or House. Each
 * object comes from Make, which puts it into Host.Scene through the GameObject constructor.
 * Scripts are then added and their public fields filled the way an inspector would. Templates for
 * later copies (explosion, knife, missile, rocks, background tile, the house enemy) are built the
 * same way and then taken out of the scene with Host.Prefab, so the templates themselves take no
 * part in frames. Art and sounds are Blank placeholders that carry only a name.
 */
using UnityEngine;

/// <summary>
/// Builds the two levels out of the scripts, as the engine's scene files would, with the values an
/// inspector would hold and blank placeholder art.
/// </summary>
public static class Levels
{
    /// <summary>
    /// The index is the level number: Battle is 0 and House is 1, the value Load stores in
    /// Application.loadedLevel.
    /// </summary>
    public static readonly string[] Names = { "Battle", "House" };

    // Empties the scene and builds the level; a script's LoadLevel comes back here.
    public static void Load(string name)
    {
        // Set again on every load, so a level that a script asks for during a frame, which
        // Host.Step takes up after that frame, is built by this same method.
        Host.Levels = Names;
        Host.Loader = Load;
        // Kills every object still in the scene and drops pending destroys, repeating calls,
        // contacts and buttons, so nothing from the previous level runs on.
        Host.Clear();
        // IndexOf gives -1 for a name not in Names, and the test below is case-sensitive, so
        // "battle" sets loadedLevel to -1 and leaves the scene empty.
        Application.loadedLevel = System.Array.IndexOf(Names, name);
        Debug.Log("Load level " + name);
        if (name == "Battle")
        {
            Battle();
        }
        else if (name == "House")
        {
            House();
        }
        else
        {
            Debug.Log("Level \"" + name + "\" is not part of this source: the scene is empty");
        }
    }

    static void Battle()
    {
        var camera = MainCamera();
        // Only the Battle camera gets a GUILayer, whose HitTest returns the last enabled GUI
        // element under a screen point.
        camera.AddComponent<GUILayer>();

        var explosion = Make("Explosion");
        explosion.AddComponent<explosion>();
        // Set aside before the projectiles and rocks take its transform; Instantiate remaps only
        // references inside the copied object, so their clones still point at this template.
        Host.Prefab(explosion);
        var knife = Projectile("Knife", explosion);
        var missile = Projectile("Missile", explosion);
        // The small rock is built first because the large one needs it; it has a side of 0.5
        // against 1 and no smaller piece of its own.
        var small = Rock("AsteroidSm", 0.5f, null, explosion);
        var asteroid = Rock("Asteroid", 1, small, explosion);
        var tile = Make("BackgroundTile");
        tile.AddComponent<backgroundScroll>();
        tile.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("stars");
        // Taken out of the scene only after its script is on, so Awake has already run on the
        // template while it was still active.
        Host.Prefab(tile);

        var sounds = Make("Sounds");
        var battleSounds = sounds.AddComponent<BattleSounds>();
        battleSounds.blast = Blank<AudioClip>("blast");
        battleSounds.blast2 = Blank<AudioClip>("blast2");
        battleSounds.explosion = Blank<AudioClip>("explosion");
        battleSounds.hitSound = Blank<AudioClip>("hit");
        battleSounds.asteroid = Blank<AudioClip>("asteroid");
        // Each Blank call makes a separate clip, so the two "hit" clips on this object are
        // different assets with the same name.
        Effects(sounds);

        // Menu items stand at two fifths of the width, at three and two fifths of the height.
        var gameOver = Make("GameOver");
        // Parented under GameOver, the items' activeInHierarchy follows that object, so switching
        // it off hides both; their places stay the given fractions, since the parent link does not
        // move a child.
        Text("Retry", .4f, .6f, "Retry", gameOver.transform).gameObject.AddComponent<battleRetry>();
        Text("Quit", .4f, .4f, "Quit", gameOver.transform).gameObject.AddComponent<battleQuit>();
        var winMenu = Make("WinMenu");
        Text("Continue", .4f, .6f, "Continue", winMenu.transform).gameObject.AddComponent<battleCont>();
        Text("Quit", .4f, .4f, "Quit", winMenu.transform).gameObject.AddComponent<battleQuit>();

        // The ship faces left, toward the enemy, so it is turned 180 degrees.
        var player = Make("Player", 4, 0, "Player");
        player.transform.rotation = Quaternion.Euler(0, 0, 180);
        // A 1 by 1 box with a body, so the physics step reports its contacts with other boxes.
        Body(player, 1, "ship");
        var control = player.AddComponent<PlayerControl>();
        control.health = 40;
        control.hull = 20;
        control.cams = camera;
        control.gameOver = gameOver;
        control.knife = knife;

        var stick = Make("Joystick").AddComponent<GUITexture>();
        stick.texture = new Texture2D(100, 100) { name = "joystick" };
        // Must be set before the first frame: Joystick's Start copies this 100 by 100 size into
        // its rest rectangle at (130, 130 / 13 = 10), and since the object stays at (0, 0) the
        // inset counts pixels from the screen's corner.
        stick.pixelInset = new Rect(0, 0, 100, 100);
        stick.gameObject.AddComponent<Joystick>();

        var enemyObject = Make("Enemy", -5.5f, 0, "Enemy");
        Body(enemyObject, 1, "enemy");
        var enemy = enemyObject.AddComponent<Enemy>();
        enemy.ship1 = Blank<Sprite>("crf");
        enemy.ship2 = Blank<Sprite>("colonist");
        enemy.ship3 = Blank<Sprite>("self");
        enemy.ship4 = Blank<Sprite>("alien");
        enemy.shipSupport = Blank<Sprite>("support");
        enemy.winMenu = winMenu;
        enemy.missile = missile;
        enemy.enemyHealth = 80;
        enemy.enemyHull = 40;

        // HUD texts sit at screen fractions: the player's at x = 0.02, the enemy's at x = 0.6, in
        // rows at 0.95 and 0.9 of the height.
        Text("Shield", .02f, .95f).gameObject.AddComponent<PlayerHPGUI>();
        Text("Hull", .02f, .9f).gameObject.AddComponent<PlayerHullGUI>();
        Text("EnemyShield", .6f, .95f).gameObject.AddComponent<EnemyHPGUI>();
        Text("EnemyHull", .6f, .9f).gameObject.AddComponent<EnemyHullGUI>();
        Text("EnemiesLeft", .5f, .85f).gameObject.AddComponent<enemyCount>();
        Text("EnemiesLabel", .4f, .85f, "Enemies").gameObject.AddComponent<FontSize>().custom = 45;
        var frame = Make("Frame", .4f, .8f).AddComponent<GUITexture>();
        frame.texture = new Texture2D(64, 32) { name = "frame" };
        var scale = frame.gameObject.AddComponent<GUITextureScale>();
        scale.widthSize = 8;
        scale.heightSize = 8;

        // The spawner gets the large rock's body; the small rock is reachable from it through its
        // small field.
        Make("AsteroidSpawn").AddComponent<AsteroidSpawn>().asteroid = asteroid;
        Make("BackgroundSpawn", -18, 0).AddComponent<backgroundSpawn>().bg = tile.transform;
        Make("Ads").AddComponent<cbAdObject>();
        Make("Menu").AddComponent<BattleMenu>();
        // Missiles that miss the ship end on the wall at the right edge.
        Make("Wall", 7, 0, "Wall").AddComponent<BoxCollider2D>().size = new Vector2(1, 10);
    }

    static void House()
    {
        MainCamera();
        // The spawn point lies on the player's start, (-6, -3), and goes to PlayerInteraction
        // below.
        var spawnPoint = Make("SpawnPoint", -6, -3);
        var player = Make("Player", -6, -3, "Player");
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<PlayerInteraction>().spawnPoint = spawnPoint.transform;
        player.AddComponent<PlayerInventory>();
        // The sprite sits on a child object at the same place; the player object itself has the
        // box and body but no renderer.
        Make("PlayerSprite", -6, -3, parent: player.transform).AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("player");

        var gui = Make("GUI");
        var death = Text("Death", .02f, .95f, "", gui.transform);
        // DeathCount and Timer are each handed the GUIText on their own object through a field.
        death.gameObject.AddComponent<DeathCount>().death = death;
        var timer = Text("Timer", .8f, .95f);
        timer.gameObject.AddComponent<Timer>().timer = timer;

        var enemy = Make("Enemy", 0, 0, "Enemy");
        var spawner = Make("EnemySpawn").AddComponent<EnemySpawn>();
        // Body returns the enemy's Rigidbody2D, which becomes the spawner's template, and Prefab
        // then takes the object out of the scene.
        spawner.Enemy = Body(enemy, 1, "enemy");
        Host.Prefab(enemy);
        spawner.endTime = 5;
        // Seven spawn points in a row at y = 2, every 2 units from x = -6 to 6.
        spawner.spawn1 = Make("EnemySpawn1", -6, 2).transform;
        spawner.spawn2 = Make("EnemySpawn2", -4, 2).transform;
        spawner.spawn3 = Make("EnemySpawn3", -2, 2).transform;
        spawner.spawn4 = Make("EnemySpawn4", 0, 2).transform;
        spawner.spawn5 = Make("EnemySpawn5", 2, 2).transform;
        spawner.spawn6 = Make("EnemySpawn6", 4, 2).transform;
        spawner.spawn7 = Make("EnemySpawn7", 6, 2).transform;

        var exit = Make("Exit", 0, 0, "Exit");
        exit.AddComponent<BoxCollider2D>();
        exit.AddComponent<Light>();
        var randomExit = exit.AddComponent<RandomExit>();
        randomExit.exit1 = Make("Exit1", 7, 4).transform;
        randomExit.exit2 = Make("Exit2", 7, -4).transform;
        randomExit.exit3 = Make("Exit3", 0, 4).transform;
        randomExit.exit4 = Make("Exit4", 0, -4).transform;

        Effects(Make("Sounds"));
    }

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        // The parent is set last and only links the hierarchy; it does not shift the absolute
        // position set above.
        g.transform.parent = parent;
        return g;
    }

    static T Blank<T>(string name) where T : Object, new() => new T { name = name };

    static GameObject MainCamera()
    {
        var camera = Make("Main Camera", 0, 0, "MainCamera");
        // Placed at z = -10, in front of the objects at z = 0; the MainCamera tag is what
        // Camera.main looks for.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    static GUIText Text(string name, float x, float y, string text = "", Transform parent = null)
    {
        // The GUIText's font size stays 0 and its colour white unless a script changes them.
        var t = Make(name, x, y, parent: parent).AddComponent<GUIText>();
        t.text = text;
        return t;
    }

    // A sprite, a square box of the given side and a body.
    static Rigidbody2D Body(GameObject g, float side, string sprite)
    {
        g.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>(sprite);
        g.AddComponent<BoxCollider2D>().size = new Vector2(side, side);
        return g.AddComponent<Rigidbody2D>();
    }

    static Rigidbody2D Projectile(string name, GameObject explosion)
    {
        // Knife and missile both get the tag Knife and the Knife script; they differ only in name
        // and in the sprite named after them.
        var g = Make(name, 0, 0, "Knife");
        g.AddComponent<Knife>().exp = explosion.transform;
        var body = Body(g, .4f, name);
        Host.Prefab(g);
        return body;
    }

    static Rigidbody2D Rock(string tag, float side, Rigidbody2D small, GameObject explosion)
    {
        // The tag is the name, Asteroid or AsteroidSm, and both sizes share the same sprite names.
        var g = Make(tag, 0, 0, tag);
        var rock = g.AddComponent<Asteroid>();
        rock.asteroid1 = Blank<Sprite>("asteroid1");
        rock.asteroid2 = Blank<Sprite>("asteroid2");
        rock.asteroid3 = Blank<Sprite>("asteroid3");
        rock.exp = explosion.transform;
        rock.small = small;
        var body = Body(g, side, "asteroid");
        Host.Prefab(g);
        return body;
    }

    static void Effects(GameObject g)
    {
        var effects = g.AddComponent<SoundEffectsHelper>();
        effects.hitSound = Blank<AudioClip>("hit");
        effects.throwSound = Blank<AudioClip>("throw");
        effects.buySound = Blank<AudioClip>("buy");
        effects.tingSound = Blank<AudioClip>("ting");
        effects.woodSound = Blank<AudioClip>("wood");
    }
}
