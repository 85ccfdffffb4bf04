// The host's part, for the example and the tests: builds each level's objects and scripts as its
// scene would, steps frames and delivers the player's moves.
using System;
using System.Collections.Generic;
using TrafficSystem;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
    // The level's objects by name.
    public static Dictionary<string, GameObject> O = new Dictionary<string, GameObject>();

    /// <summary>
    /// Registers the object in O and returns it, so a call can be passed straight in as another's
    /// parent, as for AmbCam and TrafficCar.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged", GameObject parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        if (parent != null) g.transform.parent = parent.transform;
        return O[name] = g;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        return Make(name, active).AddComponent<T>();
    }

    /// <summary>
    /// Host.Clear resets the stub's objects, clock and timeScale but not its frame count.
    /// </summary>
    static void Clear()
    {
        Host.Clear();
        O.Clear();
    }

    static GameObject Car()
    {
        return Add<Rigidbody>("Player_Car").gameObject;
    }

    // Runs frames for the given seconds, paused or not.
    public static void Run(float seconds)
    {
        // Rounds to whole 0.02 s frames: 1.02 s gives 51 and 0.98 s gives 49. Frames still step at
        // timeScale 0; they just add no game time.
        for (int i = (int)Math.Round(seconds / 0.02); i > 0; i--) Host.Step();
    }

    // The physics host's messages to the player car.
    public static void Enter(string name) { O["Player_Car"].SendMessage("OnTriggerEnter", Col(name)); }
    public static void Exit(string name) { O["Player_Car"].SendMessage("OnTriggerExit", Col(name)); }
    public static void Hit(string name) { O["Player_Car"].SendMessage("OnCollisionEnter", new Collision { collider = Col(name) }); }
    /// <summary>
    /// Reuses the object's collider or adds one, so repeated messages about it carry the same
    /// collider.
    /// </summary>
    static Collider Col(string name) { return O[name].GetComponent<Collider>() ?? O[name].AddComponent<Collider>(); }

    /// <summary>
    /// Reads activeSelf only, so a child of a hidden parent still reads as shown.
    /// </summary>
    public static bool On(string name) { return O[name].activeSelf; }
    public static float Fill(string name) { return O[name].GetComponent<Image>().fillAmount; }
    public static bool Held() { return O["Player_Car"].GetComponent<Rigidbody>().isKinematic; }
    public static bool Plays(string name, string clip) { return O[name].GetComponent<Animation>().IsPlaying(clip); }

    // The buttons' onClick: the pause button shows Paus_Panel too.
    public static void Pause(GamePlay1 g) { O["Paus_Panel"].SetActive(true); g.Show_Pause_panal(); }
    /// <summary>
    /// Calls the Canvas's ButtonsRaycasting directly, and that only sets its static liftupchek.
    /// </summary>
    public static void LiftUp() { O["Canvas"].GetComponent<ButtonsRaycasting>().liftupclick(); }

    /// <summary>
    /// Damage_Car, Ending_Point, both bars, Paus_Panel and AmbCam start hidden. Leaver and
    /// Dummy_Car are only registered by name; nothing here hands them to the script.
    /// </summary>
    public static GamePlay1 Parking()
    {
        Clear();
        GamePlay1 g = Add<GamePlay1>("GamePlay1");
        g.Player_Car = Car();
        g.Damage_Car = Make("Damage_Car", false);
        g.Parking_point = Make("Parking_Point");
        g.Ending_Point = Make("Ending_Point", false);
        g.White_Bar = Make("White_Bar", false);
        g.Red_Bar = Add<Image>("Red_Bar", false).gameObject;
        Make("Paus_Panel", false);
        Make("AmbCam", false, parent: Make("Amb_Camera"));
        Make("Leaver");
        Make("Dummy_Car");
        return g;
    }

    public static trigger3 OilChange()
    {
        Clear();
        trigger3 t = Car().AddComponent<trigger3>();
        waitscript3 w = Add<waitscript3>("waitscript3");
        Service(t, w, "oilpoint");
        Shine(w);
        // Goes on the Canvas object that Service made for GAMEStates, which is where LiftUp looks
        // for it.
        O["Canvas"].AddComponent<ButtonsRaycasting>();
        Make("1", parent: O["oilpoint"]);
        Make("2", parent: O["oilpoint"]);
        // The point bar starts empty, while damgeslide keeps the stub Image's starting fill of 1.
        Add<Image>("point").fillAmount = 0;
        t.point = O["point"];
        t.damgeslide = Add<Image>("damgeslide").gameObject;
        t.liftup = Make("liftup", false);
        t.anim = w.anim;
        Make("barrier", tag: "damages");
        Make("TrafficCar", parent: Make("TrafficCarsContainer"));
        return t;
    }

    public static waitscript Wash()
    {
        Clear();
        trigger t = Car().AddComponent<trigger>();
        waitscript w = Add<waitscript>("waitscript");
        Service(t, w, "washpoint");
        Shine(w);
        w.shower = Make("shower", false);
        w.steam = Make("steam", false);
        w.arrow = Make("arrow");
        return w;
    }

    public static waitscript2 Fuel()
    {
        Clear();
        trigger2 t = Car().AddComponent<trigger2>();
        waitscript2 w = Add<waitscript2>("waitscript2");
        // There is no Shine step here, so the fuel level has no car1.
        Service(t, w, "fuelpoint");
        w.fule = Make("fule", false);
        return w;
    }

    // What the service levels share, set by field name as the scene sets them.
    static void Service(dynamic t, dynamic w, string point)
    {
        GAMEStates states = t.states = Add<GAMEStates>("Canvas");
        states.failedpanel = Make("LevelFailed", false);
        states.completepanel = Make("LevelComplete", false);
        w.playercar = O["Player_Car"];
        w.enablecar = t.EnableCar = Make("EnableCar", false);
        w.camrotate = t.camera = Make("camrotate", false);
        w.compoint = Make("compoint", false, "Complete");
        w.washpoint = Make(point);
        w.anim = Add<Animation>("lift");
    }

    /// <summary>
    /// car1 is made first and then put under the player car, so hiding the car hides car1 in the
    /// hierarchy. Its renderer starts without a material.
    /// </summary>
    static void Shine(dynamic w)
    {
        w.ShinePartical = Make("ShinePartical", false);
        w.rotatecam = Add<Animation>("rotatecam");
        w.materialss = new Material { name = "shiny" };
        w.car1 = Add<Renderer>("car1").gameObject;
        O["car1"].transform.parent = O["Player_Car"].transform;
    }

    public static void Samples()
    {
        Clear();
        Add<MoveSample>("MoveSample").Point = Make("Point");
        O["Point"].transform.position = new Vector3(4, 0, 2);
        Add<RotateSample>("RotateSample");
        Add<SampleInfo>("SampleInfo");
    }

    public static void Traffic()
    {
        Clear();
        // The AI's inputs are fixed. The tests expect Speed 0.5 and Direction 22.5 from them, and
        // they expect the rigidbody's z velocity of 1.2 to come back as the AI's speed.
        TSTrafficAI ai = Add<TSTrafficAI>("Pedestrian");
        ai.throttle = 0.8f;
        ai.brake = 0.3f;
        ai.steering = 0.5f;
        O["Pedestrian"].AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 1.2f);
        O["Pedestrian"].AddComponent<Animator>();
        O["Pedestrian"].AddComponent<PedestrianController>();
        TSAntiRollBar bar = Add<TSAntiRollBar>("AntiRollBar");
        bar.wheel1 = Add<TSSimpleCar_Wheel>("Wheel1");
        bar.wheel1.compression = 0.3f;
        bar.wheel2 = Add<TSSimpleCar_Wheel>("Wheel2");
        bar.wheel2.compression = 0.1f;
    }
}
