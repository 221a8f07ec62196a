using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A player's hands on the game: starts it as a launch would, on the scene that play/ builds,
/// and plays it.
/// </summary>
static class Host
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");
    static StringWriter output;

    /// <summary>
    /// A new start of the game: fresh, on empty saved settings; else on what the last one saved.
    /// </summary>
    public static void Start(bool fresh = true)
    {
        Engine.Clear();
        SocialManager.instance = null;
        if (fresh)
        {
            File.Delete(prefs);
            Market.Paid.Clear();
        }
        PlayerPrefs.path = prefs;
        UnityEngine.Random.InitState(7);
        Console.SetOut(output = new StringWriter());
        Scene.Build();
        Engine.Run(1 / 60f);
    }

    /// <summary>
    /// What the game and the stand-ins printed since the start.
    /// </summary>
    public static string Said
    {
        get { return output.ToString(); }
    }

    public static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    public static List<GameObject> Active(List<GameObject> pool)
    {
        return pool.Where(o => o.activeSelf).ToList();
    }

    public static List<GameObject> Trains
    {
        get { return Active(ObjectPool.instance.TrainPool); }
    }

    /// <summary>
    /// The index in LevelManager.levels of the lane a train or coin rides on.
    /// </summary>
    public static int Lane(GameObject thing)
    {
        float y = thing.transform.position.y;
        return LevelManager.instance.levels.FindIndex(l => y > l.JumpPoint.y && y < l.JumpPoint.y + 2);
    }

    /// <summary>
    /// Plays on, a frame at a time, swiping away from trains that near the rider.
    /// </summary>
    public static void Dodge(float seconds, Action everyFrame = null)
    {
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            int lane = LevelManager.instance.currentLevelIndex;
            if (Danger(lane))
            {
                if (!Danger((lane + 1) % 4)) Scene.Swipe(true);
                else if (!Danger((lane + 3) % 4)) Scene.Swipe(false);
            }
            Engine.Run(1 / 60f);
            if (everyFrame != null) everyFrame();
        }
    }

    static bool Danger(int lane)
    {
        float x = Player.instance.position.x;
        return Trains.Any(t => Lane(t) == lane && t.transform.position.x - 1 < x + 6 && t.GetComponent<Train>().lastBody.position.x + 1 > x - 1);
    }

    /// <summary>
    /// Runs until the rider crashes into a train.
    /// </summary>
    public static void RunUntilCrash()
    {
        for (int i = 0; i < 120 && Scene.Screen != "Restart"; i++) Engine.Run(0.25f);
        Assert.Equal("Restart", Scene.Screen);
    }
}
