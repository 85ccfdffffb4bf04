// The start: plays a level as a player would, printing each step and the objects shown (+) or
// hidden (-) since the line before.
using System;
using System.Collections.Generic;
using TrafficSystem;
using UnityEngine;
using static Levels;

static class Program
{
    /// <summary>
    /// Holds the last activeSelf printed for each name in O, so Say lists only what changed.
    /// </summary>
    static Dictionary<string, bool> shown = new Dictionary<string, bool>();

    static void Main(string[] args)
    {
        // Anything but exactly one known argument prints the list of levels.
        switch (args.Length == 1 ? args[0] : "")
        {
            case "parking": Parking(); break;
            case "oilchange": OilChange(); break;
            // Wash and fuel are handed over first, then followed at these seconds after the
            // hand-over, each time with the clip the lift should be playing.
            case "wash": Wash(); Into("washpoint"); Service("downanim", 0, 2, 4, 6, 8, 18); break;
            case "fuel": Fuel(); Into("fuelpoint"); Service("downoilchange", 0, 2, 10, 12, 16); break;
            case "samples": Samples(); break;
            case "traffic": Traffic(); break;
            default: Console.WriteLine("levels: parking, oilchange, wash, fuel, samples, traffic"); break;
        }
    }

    /// <summary>
    /// The first call after a level is built lists every object, since none is in shown yet. The
    /// time is Host.frame times 0.02, so paused frames count too.
    /// </summary>
    static void Say(string what)
    {
        foreach (var o in O)
        {
            if (!shown.TryGetValue(o.Key, out bool was) || was != o.Value.activeSelf)
                what += (o.Value.activeSelf ? " +" : " -") + o.Key;
            shown[o.Key] = o.Value.activeSelf;
        }
        Console.WriteLine($"{Host.frame * 0.02,6:0.00}s {what}");
    }

    static string Car() { return Held() ? "car held" : "car free"; }

    static void Parking()
    {
        GamePlay1 g = Levels.Parking();
        Run(3);
        Say($"level_time {g.level_time}");
        Pause(g);
        Run(2);
        Say($"paused 2 s: level_time {g.level_time}");
        g.ReSume();
        Run(1);
        Say($"resumed 1 s: level_time {g.level_time}");
        g.Parking_Bar_On();
        Run(0.5f);
        Say($"Parking_Bar_On: Red_Bar {Fill("Red_Bar"):0.0}");
        g.Parking_Bar_Off();
        Run(5);
        Say($"Parking_Bar_Off, 5 s on: {Car()}");
        g.Parking_Bar_On();
        // 51 frames, the time the tests need for the bar to fill from Parking_Bar_On.
        Run(1.02f);
        Say($"bar full: {Car()}");
        Run(3);
        Say($"lever x {O["Leaver"].transform.eulerAngles.x:0.0}");
        Run(0.2f);
        Say(Car());
        while (Time.timeScale > 0) Run(1);
        // The loop above runs whole seconds until timeScale drops to 0, which the tests show
        // happens when level_time reaches 0.
        Say($"time out: level_time {g.level_time}, timeScale {Time.timeScale}");
    }

    static void OilChange()
    {
        Levels.OilChange();
        Into("1");
        Into("2");
        Run(0.5f);
        Say($"point {Fill("point"):0.00}, {Car()}");
        Exit("2");
        Run(0.5f);
        Say($"out of 2: point {Fill("point"):0.00}");
        Into("2");
        Run(1.6f);
        Say($"point {Fill("point"):0.00}");
        Hit("barrier");
        Hit("TrafficCar");
        Say($"hit barrier and TrafficCar: damgeslide {Fill("damgeslide"):0.0}");
        LiftUp();
        Run(0.02f);
        Say($"lift-up pressed: lift plays oilcahnge {Plays("lift", "oilcahnge")}");
        // at is 0.02 because the frame after LiftUp has already run. The first wait is therefore
        // 5.98 s, so the check falls 6 s after the click, when the lift should play downoilchange.
        Service("downoilchange", 0.02f, 6, 8, 18);
        while (Fill("damgeslide") > 0) Hit("barrier");
        // The loop above hits the barrier until the damage bar is empty. One more frame lets the
        // level react and show LevelFailed.
        Run(0.02f);
        Say($"crashed until damgeslide {Fill("damgeslide")}");
    }

    static void Into(string point)
    {
        // Five frames come first, so the level's scripts have had Start before the car's trigger
        // message arrives.
        Run(0.1f);
        Enter(point);
        Say($"into {point}: {Car()}");
    }

    // Follows the service sequence, from the hand-over "at" seconds ago, to each of its times, then
    // drives into the complete point.
    static void Service(string clip, float at, params float[] times)
    {
        // Each Run covers only the gap since the last time. For times 0, 2, 4 the runs are 0, 2
        // and 2 s, and the first one prints the state right at the hand-over.
        foreach (float time in times)
        {
            Run(time - at);
            at = time;
            Say($"{time} s on: lift plays {clip} {Plays("lift", clip)}, {Car()}");
        }
        if (O.ContainsKey("car1"))
            Say($"car1 material {O["car1"].GetComponent<Renderer>().material.name}, rotatecam plays {Plays("rotatecam", "rotatecam")}");
        Enter("compoint");
        Say($"into compoint: {Car()}");
    }

    static void Samples()
    {
        Levels.Samples();
        for (int i = 0; i < 5; i++)
        {
            Run(0.6f);
            Vector3 p = O["MoveSample"].transform.position;
            Say($"MoveSample x {p.x:0.00}, z {p.z:0.00}; RotateSample x {O["RotateSample"].transform.eulerAngles.x:0.0}");
        }
        Say("SampleInfo drew: " + string.Join(" | ", GUILayout.drawn));
        // Button returns true for this text in the next frame's OnGUI, which the run below
        // delivers.
        GUILayout.clicked = "http://itween.pixelplacement.com";
        Run(0.02f);
        Say("clicked the link, opened " + Application.openedURL);
    }

    static void Traffic()
    {
        Levels.Traffic();
        Run(0.02f);
        Animator a = O["Pedestrian"].GetComponent<Animator>();
        Say($"pedestrian Speed {a.GetFloat("Speed")}, Direction {a.GetFloat("Direction")}, {O["Pedestrian"].GetComponent<Rigidbody>().constraints}");
        Say($"AI speed {O["Pedestrian"].GetComponent<TSTrafficAI>().speed}, anti-roll forces " +
            $"{O["Wheel1"].GetComponent<TSSimpleCar_Wheel>().AntiRollBarForce}, {O["Wheel2"].GetComponent<TSSimpleCar_Wheel>().AntiRollBarForce}");
    }
}
