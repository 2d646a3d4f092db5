/*
 * Runs the House level through the test host and checks the enemy spawner, the death counter, the
 * game-over and victory screens, where the exit stands, the timer and the sound helper. Points
 * gathers the positions of the markers named with a suffix from 1 to count, and the spawn and exit
 * tests compare positions against them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The House level's jobs.
public class HouseTests
{
    static Vector3[] Points(string name, int count) =>
        Enumerable.Range(1, count).Select(i => GameObject.Find(name + i).transform.position).ToArray();

    [Fact]
    public void H1_EnemiesSpawnAtTheSevenPoints()
    {
        Play.Load("House");
        Host.Run(2.05f);
        Assert.Contains(Play.Clones("Enemy").Single().transform.position, Points("EnemySpawn", 7));
        // The first enemy appears by 2.05 s, and each spawn shortens the logged interval by 0.1,
        // from 4.9 to 4.8.
        Assert.Equal(1, Play.Logged("SpawnTimer: 4.9"));
        Host.Run(4.9f);
        Assert.Equal(2, Play.Clones("Enemy").Length);
        Assert.Equal(1, Play.Logged("SpawnTimer: 4.8"));
    }

    [Fact]
    public void H2_DeathCountsAndEndsTheLevelOnce()
    {
        Play.Load("House");
        Host.Run(2.05f);
        var player = GameObject.Find("Player").transform;
        // Touching an enemy sends the player back to (-6, -3), and the game-over screen follows
        // within 0.1 s.
        player.position = Play.Clones("Enemy")[0].transform.position;
        Host.Step();
        Assert.Equal(new Vector3(-6, -3), player.position);
        Host.Run(.1f);
        Assert.Equal("Deaths: 1", Play.Get<GUIText>("Death").text);
        Assert.Equal(0, Time.timeScale);
        Assert.Single(GameObject.Find("GUI").GetComponentsInChildren<GameOverScript>());
    }

    [Fact]
    public void H3_GameOverScreenRetriesHouse()
    {
        Play.Load("House");
        // A stored death count of 1 brings the game-over screen within two frames. The click at
        // height 420 (180 from the top) reloads House, and the timer starts again.
        Play.Get<DeathCount>("Death").deathCount = 1;
        Host.Run(2 / 60f);
        Assert.All(GameObject.Find("Player").GetComponentsInChildren<SpriteRenderer>(), s => Assert.False(s.enabled));
        Assert.Equal(2, Host.Buttons.Count);
        Host.Click(330, 420);
        Host.Step();
        Assert.Equal(2, Play.Logged("Load level House"));
        Host.Run(1);
        Assert.Equal("Time: 1", Play.Get<GUIText>("Timer").text);
    }

    [Fact]
    public void H4_ExitBringsTheVictoryScreen()
    {
        Play.Load("House");
        var exit = GameObject.Find("Exit");
        GameObject.Find("Player").transform.position = exit.transform.position;
        Host.Run(2 / 60f);
        Assert.Equal(0, exit.GetComponent<Light>().intensity);
        Assert.False(Play.Get<SpriteRenderer>("PlayerSprite").enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "Retry (300, 170, 200, 60)", "Menu (300, 370, 200, 60)" }, Host.Buttons);
        // Height 200 lies 400 from the top, inside the Menu rect from 370 to 430.
        Host.Click(330, 200);
        Host.Step();
        Assert.Equal(1, Play.Logged("Level \"StartMenu\" is not part of this source: the scene is empty"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void H5_ExitStandsOnOneOfFourPoints()
    {
        Play.Load("House");
        Assert.Contains(GameObject.Find("Exit").transform.position, Points("Exit", 4));
    }

    [Fact]
    public void H6_TimerShowsRoundedSeconds()
    {
        Play.Load("House");
        // After 1.6 s the timer shows 2, so it rounds rather than truncates.
        Host.Run(1.6f);
        Assert.Equal("Time: 2", Play.Get<GUIText>("Timer").text);
    }

    [Fact]
    public void H8_SoundEffectsHelperPlaysItsClips()
    {
        Play.Load("House");
        var sounds = SoundEffectsHelper.Instance;
        sounds.MakeHitSound();
        sounds.MakeThrowSound();
        sounds.MakeBuySound();
        sounds.MakeTingSound();
        sounds.MakeWoodSound();
        Assert.EndsWith("Sound: hit\nSound: throw\nSound: buy\nSound: ting\nSound: wood\n", Play.Log.ToString());
    }
}
