/*
 * Plays each level through Levels' builders and Run, then checks what the player would see: shown
 * objects, fill amounts, whether the car is held and the lift's clip. The stub scene, its clock
 * and the scripts' flags are static, so the assembly attribute runs tests one at a time and each
 * test rebuilds its level first. A Run just short of an event, followed by one 0.02 s frame, pins
 * each timing to a single frame.
 */
using System;
using TrafficSystem;
using UnityEngine;
using Xunit;
using static Levels;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays its level through Levels as the example does; the scene is static.
public class JobTests
{
    static float X(string name) { return O[name].transform.eulerAngles.x; }

    [Fact]
    public void CountdownTakesASecondEachSecondAndStopsPlayAtZero()
    {
        // After 49 frames the count is still 100, and the 50th frame takes one off. Another 99.02
        // s reaches 0, and the level stops with timeScale 0.
        GamePlay1 g = Parking();
        Run(0.98f);
        Assert.Equal(100, g.level_time);
        Run(0.02f);
        Assert.Equal(99, g.level_time);
        Run(99.02f);
        Assert.Equal(0, g.level_time);
        Assert.True(g.gamestop);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseHoldsPlayAndResumeGoesOn()
    {
        // The 3 s spent paused do not count: 0.5 s before the pause plus 0.5 s after resuming make
        // up the first second.
        GamePlay1 g = Parking();
        Run(0.5f);
        Pause(g);
        Run(3);
        g.ReSume();
        Assert.False(On("Paus_Panel"));
        Run(0.48f);
        Assert.Equal(100, g.level_time);
        Run(0.02f);
        Assert.Equal(99, g.level_time);
    }

    [Fact]
    public void ParkingBarFillsAndTheCarIsHandedOver()
    {
        GamePlay1 g = Parking();
        g.Parking_Bar_On();
        Run(0.5f);
        Assert.True(On("White_Bar") && On("Red_Bar"));
        // At 1.02 s the bar is full: both bars and the parking point go, the car is held and
        // AmbCam is shown.
        Run(0.52f);
        Assert.False(On("Red_Bar") || On("Parking_Point"));
        Assert.True(Held() && On("AmbCam"));
        // Three seconds after the bar fills, the lever reaches -22 to three places and Damage_Car
        // replaces Dummy_Car. 0.2 s later the car is free and Ending_Point is shown.
        Run(2.98f);
        Assert.True(X("Leaver") > -21.9f && !On("Damage_Car"));
        Run(0.02f);
        Assert.Equal(-22, X("Leaver"), 3);
        Assert.True(On("Damage_Car") && !On("Dummy_Car"));
        Run(0.2f);
        Assert.False(On("AmbCam") || Held());
        Assert.True(On("Ending_Point"));
    }

    [Fact]
    public void ParkingBarOffBeforeFullStopsTheHandOver()
    {
        GamePlay1 g = Parking();
        g.Parking_Bar_On();
        Run(0.5f);
        // Switching off halfway hides the bars but leaves the car held, and the hand-over never
        // comes.
        g.Parking_Bar_Off();
        Assert.False(On("White_Bar") || On("Red_Bar"));
        Assert.True(Held());
        Run(5);
        Assert.True(On("Parking_Point"));
        Assert.False(On("AmbCam") || On("Ending_Point"));
    }

    // Into markers "1" and "2", and on until the point bar is full.
    static void Park(float seconds = 2.04f)
    {
        // One frame runs before the Enters, so the scripts' Start has reset their static flags.
        // The default 2.04 s fills the point bar, since below 0.5 s gives 0.25.
        OilChange();
        Run(0.02f);
        Enter("1");
        Enter("2");
        Run(seconds);
    }

    [Fact]
    public void OilChangePointFillsThenTheLiftButtonStartsTheOilChange()
    {
        Park();
        Assert.True(Held() && On("liftup"));
        LiftUp();
        Run(0.02f);
        Assert.True(Plays("lift", "oilcahnge"));
        Assert.False(On("Player_Car") || On("point"));
        Assert.True(On("EnableCar") && On("camrotate"));
    }

    [Fact]
    public void OilChangePointRules()
    {
        // Leaving marker 2 keeps the bar at 0.25, and 1.6 s back inside fill it. A second later
        // Player_Car is shown, and hitting marker 1 leaves the damage at 1.
        Park(0.5f);
        Exit("2");
        Run(1);
        Assert.Equal(0.25f, Fill("point"), 3);
        Enter("2");
        Run(1.6f);
        Assert.True(On("liftup"));
        Run(1);
        Assert.True(On("Player_Car") && !On("EnableCar"));
        Hit("1");
        Assert.Equal(1, Fill("damgeslide"));
    }

    [Fact]
    public void HitsEmptyTheDamageBarAndFailTheLevel()
    {
        // Each hit takes 0.1. One barrier gives 0.9, then the traffic car and seven barriers leave
        // 0.1 with no failure; the tenth hit empties the bar and the next frame shows LevelFailed.
        Park(0.02f);
        Hit("barrier");
        Assert.Equal(0.9f, Fill("damgeslide"), 3);
        Hit("TrafficCar");
        for (int i = 0; i < 7; i++) Hit("barrier");
        Run(0.02f);
        Assert.False(On("LevelFailed"));
        Hit("barrier");
        Run(0.02f);
        Assert.True(On("LevelFailed"));
    }

    [Theory, InlineData(0), InlineData(1), InlineData(2)]
    public void CompletePointHoldsTheCarAndFinishes(int level)
    {
        // Picks the builder by index; method groups that return classes convert to Func<object>.
        new Func<object>[] { OilChange, Wash, Fuel }[level]();
        Run(0.02f);
        Enter("compoint");
        Assert.True(Held() && On("LevelComplete"));
    }

    [Fact]
    public void OilChangeSequence()
    {
        Park();
        LiftUp();
        // The lift turns to downoilchange exactly 6 s after the click.
        Run(5.98f);
        Assert.False(Plays("lift", "downoilchange"));
        Run(0.02f);
        Assert.True(Plays("lift", "downoilchange"));
        Run(2);
        Assert.Equal("shiny", O["car1"].GetComponent<Renderer>().material.name);
        Assert.True(Plays("rotatecam", "rotatecam") && On("ShinePartical") && On("Player_Car"));
        Assert.False(Held() || On("EnableCar"));
        Run(10);
        Assert.False(On("camrotate") || On("oilpoint"));
        Assert.True(On("compoint"));
    }

    [Fact]
    public void WashSequence()
    {
        Wash();
        Run(0.02f);
        Enter("washpoint");
        Assert.True(Held() && On("EnableCar") && On("camrotate") && !On("Player_Car"));
        // From the hand-over: shower at 2 s, steam at 4, downanim with the shower off at 6, the
        // car back, shiny and free at 8, and compoint by 18 s.
        Run(1.98f);
        Assert.False(On("shower"));
        Run(0.02f);
        Assert.True(On("shower"));
        Run(2);
        Assert.True(On("steam"));
        Run(2);
        Assert.True(Plays("lift", "downanim") && !On("shower"));
        Run(2);
        Assert.Equal("shiny", O["car1"].GetComponent<Renderer>().material.name);
        Assert.True(Plays("rotatecam", "rotatecam") && On("ShinePartical") && On("Player_Car"));
        Assert.False(Held() || On("EnableCar") || On("steam"));
        Run(10);
        Assert.False(On("camrotate") || On("washpoint") || On("arrow"));
        Assert.True(On("compoint"));
    }

    [Fact]
    public void RefuelSequence()
    {
        Fuel();
        Run(0.02f);
        Enter("fuelpoint");
        Assert.True(Held() && On("EnableCar") && On("camrotate") && !On("Player_Car"));
        // Fuel shows at 2 s and stays until 10 s, when the lift plays downoilchange. The car is
        // free at 12 s and compoint is shown by 16.
        Run(2);
        Assert.True(On("fule"));
        Run(7.98f);
        Assert.True(On("fule"));
        Run(0.02f);
        Assert.True(Plays("lift", "downoilchange") && !On("fule"));
        Run(2);
        Assert.True(On("Player_Car") && !On("EnableCar") && !Held());
        Run(4);
        Assert.False(On("camrotate") || On("fuelpoint"));
        Assert.True(On("compoint"));
    }

    [Fact]
    public void MoveSampleGoesToPointIn2Seconds()
    {
        Samples();
        Run(1);
        // Halfway to Point's x of 4 after 1 s.
        Assert.Equal(2, O["MoveSample"].transform.position.x, 3);
        Run(1);
        Assert.Equal(4, O["MoveSample"].transform.position.x, 3);
    }

    [Fact]
    public void RotateSampleSwingsAQuarterTurnAndBack()
    {
        Samples();
        Run(0.4f);
        // Still at 0 at 0.4 s, 90 at 1.4 s and back to 0 at 2.4 s.
        Assert.Equal(0, X("RotateSample"), 3);
        Run(1);
        Assert.Equal(90, X("RotateSample"), 3);
        Run(1);
        Assert.Equal(0, X("RotateSample"), 3);
    }

    [Fact]
    public void SampleInfoDrawsItsTextAndOpensTheLink()
    {
        Samples();
        Run(0.02f);
        Assert.StartsWith("iTween can spin", GUILayout.drawn[0]);
        // Entry 0 is the first label and entry 2 is the link button. Setting clicked to that text
        // makes the next frame's Button true.
        Assert.Equal("http://itween.pixelplacement.com", GUILayout.drawn[2]);
        GUILayout.clicked = GUILayout.drawn[2];
        Run(0.02f);
        Assert.Equal("http://itween.pixelplacement.com", Application.openedURL);
    }

    [Fact]
    public void AntiRollBarPushesTheWheelsApart()
    {
        Traffic();
        Run(0.02f);
        Assert.Equal(1200, O["Wheel1"].GetComponent<TSSimpleCar_Wheel>().AntiRollBarForce, 2);
        Assert.Equal(-1200, O["Wheel2"].GetComponent<TSSimpleCar_Wheel>().AntiRollBarForce, 2);
    }

    [Fact]
    public void PedestrianFollowsTheTrafficAI()
    {
        Traffic();
        Run(0.02f);
        Animator animator = O["Pedestrian"].GetComponent<Animator>();
        Assert.Equal(0.5f, animator.GetFloat("Speed"), 3);
        Assert.Equal(22.5f, animator.GetFloat("Direction"), 3);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, O["Pedestrian"].GetComponent<Rigidbody>().constraints);
        Assert.Equal(1.2f, O["Pedestrian"].GetComponent<TSTrafficAI>().speed);
        // Raising the brake to 0.9 drops the pedestrian's Speed to 0 in the next frame.
        O["Pedestrian"].GetComponent<TSTrafficAI>().brake = 0.9f;
        Run(0.02f);
        Assert.Equal(0, animator.GetFloat("Speed"));
    }
}
