/*
 * Starts each test in the Game scene and enters a mission by triggering its M-numbered marker and
 * pressing Go. It then checks the timers, the failure and completion panels, and the stars stored
 * under StarM plus the mission number. Many theories set a static counter or a timer directly
 * before entering the end point, so the rating thresholds are checked without playing the whole
 * mission. Static fields such as Hit_check.Got_hit and Coins_reward.Coins_collected are read and
 * written straight on their classes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Play
{
    /// <summary>
    /// This runs after the base constructor has started a fresh host, so every test begins in the
    /// Game scene.
    /// </summary>
    public MissionTests() => Run("scene Game");

    string Start(int n, params string[] lines)
    {
        // Entering the mission marker comes before Go; the extra lines then run inside the started
        // mission.
        Run($"enter M{n}", "click Canvas_handler.Go");
        return Run(lines);
    }

    /// <summary>
    /// The default of 4 lies outside the ratings of 0 to 2 that the tests expect, so a 4 means no
    /// rating was stored.
    /// </summary>
    static int Stars(int n) => PlayerPrefs.GetInt("StarM" + n, 4);

    static string Playing(string name) => Get<Animation>(name).playing;

    [Fact]
    public void TimedDriveCountsDownRatesAtTheEndAndFailsAtZero()
    {
        // After 5 seconds the countdown label reads 25. Entering the end point twice leaves the
        // rating at 2 stars and the cash at 4000.
        Start(1, "wait 5");
        Assert.Equal("25", TextOf("Timer_M1"));
        Run("enter EndPoint_M1", "enter EndPoint_M1");
        Assert.True(Shown("Mission_Complete_panel") && mission1_completion.Mission_Pass && !Collision_detection.Mission_Continue);
        Assert.Equal((2, 4000), (Stars(1), PlayerPrefs.GetInt("Cash", 0)));
        Run("click Canvas_handler.Play_again");
        // At 29.9 seconds nothing has failed yet; the next 0.1 seconds reach 30 and print the
        // failure.
        Start(1, "wait 29.9");
        Assert.False(Shown("Mission_Failed_panel"));
        Assert.Contains("Mission 1 Failed", Run("wait 0.1"));
    }

    /// <summary>
    /// The data sets these thresholds. Fifteen seconds or more left rates 2, 10 to 14 rates 1, and
    /// 1 to 9 rates 0. Zero left stores nothing, so Stars falls back to 4.
    /// </summary>
    [Theory]
    [InlineData(15, 2)]
    [InlineData(14, 1)]
    [InlineData(10, 1)]
    [InlineData(9, 0)]
    [InlineData(1, 0)]
    [InlineData(0, 4)]
    public void TimedDriveRatesBySecondsLeft(int left, int stars)
    {
        Start(1);
        Get<Timer>("Timer_M1").CountDown = left;
        Run("enter EndPoint_M1");
        Assert.Equal(stars, Stars(1));
    }

    [Fact]
    public void ChaseDrainsTheBarAndCompletesOnceTwoSecondsAfterItIsEmpty()
    {
        // After the first stay the enemy bar is at 0.5, and the second stay empties it. Completion
        // waits 2 seconds after that: 1.8 seconds is too early, and 2.0 completes the mission and
        // hides the environment and the bar.
        Start(2, "stay 2 200");
        Assert.Equal(0.5f, Get<Image>("Enemy_Health").fillAmount, 3);
        Run("stay 2 210", "wait 1.8");
        Assert.False(Shown("Mission_Complete_panel"));
        Run("wait 0.2");
        Assert.True(Shown("Mission_Complete_panel") && !Shown("Environment_M2") && !Shown("Enemy_Health"));
        Assert.Equal((2, 4000), (Stars(2), PlayerPrefs.GetInt("Cash", 0)));
    }

    /// <summary>
    /// The seconds before the chase decide the rating: 19 rates 2, 20 to 29 rate 1, and 30 rates 0.
    /// </summary>
    [Theory]
    [InlineData(19, 2)]
    [InlineData(20, 1)]
    [InlineData(29, 1)]
    [InlineData(30, 0)]
    public void ChaseRatesByTheSecondsItTook(int before, int stars)
    {
        Start(2, $"wait {before}", "stay 2 402", "wait 2");
        Assert.Equal(stars, Stars(2));
    }

    /// <summary>
    /// In mission 2 the AI car reaches its last waypoint between 49.9 and 50.1 seconds. In mission
    /// 16 it does so between 44.9 and 45.1 seconds. The failure also hides that mission's
    /// environment.
    /// </summary>
    [Theory]
    [InlineData(2, "49.9")]
    [InlineData(16, "44.9")]
    public void TheAICarReachingItsLastWaypointFirstFails(int n, string before)
    {
        Start(n, "wait " + before);
        Assert.False(Shown("Mission_Failed_panel"));
        Assert.Contains($"Mission {n} Failed", Run("wait 0.2"));
        Assert.False(Shown("Environment_M" + n));
    }

    [Fact]
    public void FollowMeasuresAfterTheStartLineAndFailsTooFarBehind()
    {
        // Before the start line the distance label holds a single space. After it, both labels
        // show the car-to-opponent distance rounded to whole units, and the move to 300 0 -100
        // fails the mission.
        Start(3, "move 300 0 0", "wait 1");
        Assert.Equal(" ", TextOf("Distance_Text"));
        Run("enter Start_Line_M3", "wait 0.02");
        string distance = Vector3.Distance(Host.Find("Car").transform.position, Host.Find("Opponent_M3").transform.position).ToString("0");
        Assert.Equal(("Distance: " + distance, "Max Distance: " + distance), (TextOf("Distance_Text"), TextOf("Max_Distance_Text")));
        Assert.Contains("Mission 3 Failed", Run("move 300 0 -100", "wait 0.02"));
    }

    /// <summary>
    /// A maximum distance of up to 70 rates 2, above 70 up to 90 rates 1, and above 90 rates 0.
    /// </summary>
    [Theory]
    [InlineData(70, 2)]
    [InlineData(70.5f, 1)]
    [InlineData(90, 1)]
    [InlineData(90.5f, 0)]
    public void FollowRatesByTheMaxDistance(float max, int stars)
    {
        Start(3);
        mission3_conditions.max_dist_covered = max;
        Run("enter EndPoint_M3");
        Assert.Equal(stars, Stars(3));
    }

    [Fact]
    public void GatesCountAndShowTheNextAndKnockedConesGoBackInPlace()
    {
        // Passing a gate counts it, hides it and shows the next. Hitting a cone sets the static
        // cones_got_hit, so one gate with a hit rates 0. Play_again moves a displaced cone back to
        // its starting position.
        Start(4, "wait 0.02", "enter Gate_M4_1");
        Assert.Equal(1, Cones_Counter.Cones_Count);
        Assert.True(!Shown("Gate_M4_1") && Shown("Gate_M4_2"));
        Run("hit Cone_M4_1 Player_Collider");
        Assert.True(reset_position.cones_got_hit);
        Transform cone = Host.Find("Cone_M4_1").transform;
        Vector3 home = cone.position;
        cone.position = home + new Vector3(3, 0, 0);
        Run("enter EndPoint_M4", "click Canvas_handler.Play_again");
        Assert.Equal(0, Stars(4));
        Assert.Equal(home, cone.position);
    }

    /// <summary>
    /// Nine gates without a hit rate 2 and eight rate 1. With a hit, 5 to 9 gates rate 1 and 4 rate
    /// 0.
    /// </summary>
    [Theory]
    [InlineData(9, false, 2)]
    [InlineData(8, false, 1)]
    [InlineData(9, true, 1)]
    [InlineData(5, true, 1)]
    [InlineData(4, true, 0)]
    public void ConesRateByGatesAndHits(int gates, bool hit, int stars)
    {
        Start(4);
        Cones_Counter.Cones_Count = gates;
        reset_position.cones_got_hit = hit;
        Run("enter EndPoint_M4");
        Assert.Equal(stars, Stars(4));
    }

    [Fact]
    public void HitsSetGotHitAndTheCounterShowsIt()
    {
        // The counter prints the static Got_hit flag as text. Ending after a hit rates 1 and
        // deactivates the counter.
        Start(10, "wait 0.02");
        Assert.Equal("Cars Hit: False", TextOf("Counter_Text"));
        Run("enter Traffic_M10", "hit Traffic_Car_M10_1 Player_Collider", "wait 0.02");
        Assert.True(Shown("Counter_Text") && Hit_check.Got_hit);
        Assert.Equal("Cars Hit: True", TextOf("Counter_Text"));
        Run("enter EndPoint_M10");
        Assert.Equal(1, Stars(10));
        Assert.False(Host.Find("Counter_Text").activeSelf);
    }

    /// <summary>
    /// Eleven seconds left without a hit rates 2, and with a hit rates 1; 10 left rates 0 either
    /// way.
    /// </summary>
    [Theory]
    [InlineData(11, false, 2)]
    [InlineData(10, false, 0)]
    [InlineData(11, true, 1)]
    [InlineData(10, true, 0)]
    public void HitsRateBySecondsLeftAndAHit(int left, bool hit, int stars)
    {
        Start(10);
        Get<Timer>("Timer_M10").CountDown = left;
        Hit_check.Got_hit = hit;
        Run("enter EndPoint_M10");
        Assert.Equal(stars, Stars(10));
    }

    [Fact]
    public void RaceClockCountsAndTheRivalReachingPoint14FirstFails()
    {
        // The race clock shows whole seconds, so 3.01 seconds reads 3. The rival reaches point 14
        // between 55.91 and 56.11 seconds in.
        Start(7, "wait 3.01");
        Assert.Equal("3", TextOf("Race_Time_Text"));
        Run("hit Hurdle_M7_1 Player_Collider");
        Assert.True(Hit_check.Got_hit);
        Run("wait 52.9");
        Assert.False(Shown("Mission_Failed_panel"));
        Assert.Contains("Mission 7 Failed", Run("wait 0.2"));
    }

    /// <summary>
    /// Thirty-nine seconds without a hit rates 2; 40 without a hit or 49 with a hit rates 1; 50
    /// with a hit rates 0.
    /// </summary>
    [Theory]
    [InlineData(39, false, 2)]
    [InlineData(40, false, 1)]
    [InlineData(49, true, 1)]
    [InlineData(50, true, 0)]
    public void RaceRatesByTimeAndHits(int seconds, bool hit, int stars)
    {
        Start(7);
        Race_Behav.time_check2 = seconds;
        Hit_check.Got_hit = hit;
        Run("enter EndPoint_M7");
        Assert.Equal(stars, Stars(7));
    }

    [Fact]
    public void CoinsAreCountedAndHidden()
    {
        // Entering the same coin twice counts it once, so three entries give 2.
        Start(18, "enter Coin_M18_1", "enter Coin_M18_2", "enter Coin_M18_2", "wait 0.02");
        Assert.Equal(2, Coins_reward.Coins_collected);
        Assert.False(Shown("Coin_M18_1") || Shown("Coin_M18_2"));
        Assert.Equal("Coins: 2", TextOf("Counter_Text"));
    }

    /// <summary>
    /// Fourteen coins rate 2, 11 to 13 rate 1, and 10 rate 0.
    /// </summary>
    [Theory]
    [InlineData(14, 2)]
    [InlineData(13, 1)]
    [InlineData(11, 1)]
    [InlineData(10, 0)]
    public void CoinsRateByTheCount(int coins, int stars)
    {
        Start(18);
        Coins_reward.Coins_collected = coins;
        Run("enter EndPoint_M18");
        Assert.Equal(stars, Stars(18));
    }

    [Fact]
    public void HelisAppearEveryTenSecondsAndCompletionRatesByTime()
    {
        // The second heli appears between 9.9 and 10.1 seconds, and the fourth is showing by 30.1.
        // The time label then reads 30, with no helis destroyed.
        Start(5, "wait 9.9");
        Assert.True(Shown("Heli_M5_1") && !Shown("Heli_M5_2"));
        Run("wait 0.2");
        Assert.True(Shown("Heli_M5_2") && !Shown("Heli_M5_3"));
        Run("wait 20");
        Assert.True(Shown("Heli_M5_4"));
        Assert.Equal(("Time: 30", "Heli Destroyed: 0"), (TextOf("Heli_Time_Text"), TextOf("Heli_Counter_Text")));
        Run("click Active_Heli.mission_complete");
        Assert.True(Shown("Mission_Complete_panel") && !Shown("Environment_M5") && mission1_completion.Mission_Pass);
        Assert.Equal(2, Stars(5));
    }

    /// <summary>
    /// Completing at 89.5 seconds rates 2, at 90.5 and 119.5 rates 1, and at 120.5 rates 0.
    /// </summary>
    [Theory]
    [InlineData("89.5", 2)]
    [InlineData("90.5", 1)]
    [InlineData("119.5", 1)]
    [InlineData("120.5", 0)]
    public void HeliAttackRatesByTime(string seconds, int stars)
    {
        Start(5, "wait " + seconds, "click Active_Heli.mission_complete");
        Assert.Equal(stars, Stars(5));
    }

    [Fact]
    public void WolvesRunWhenTheCarIsNearAndTheMissionPassesWhenAllFiveRan()
    {
        // The wolves idle at first and are eating 2 seconds later. Moving the car near makes all
        // five run, so count reaches 5. Hitting wolf 1 twice counts one kill. A second later the
        // mission completes with 1 star; wolf 1 is hidden 0.6 seconds after that, and the
        // environment 3 seconds after that.
        Start(9, "wait 0.1");
        Assert.Equal("idle", Playing("Wolf_M9_1"));
        Run("wait 2");
        Assert.Equal("eating", Playing("Wolf_M9_1"));
        Run("move 900 0 20", "wait 0.1");
        Assert.Equal((5, "run"), (wolf_animations.count, Playing("Wolf_M9_5")));
        Run("hit Wolf_M9_1", "wait 0.02", "hit Wolf_M9_1", "wait 0.02");
        Assert.Equal(("death", 1, "Wolf Hit: True"), (Playing("Wolf_M9_1"), wolf_animations.killed, TextOf("Wolf_Hit_Text")));
        Run("wait 1");
        Assert.True(Shown("Mission_Complete_panel") && mission1_completion.Mission_Pass);
        Assert.Equal(1, Stars(9));
        Run("wait 0.6");
        Assert.False(Shown("Wolf_M9_1"));
        Run("wait 3");
        Assert.False(Shown("Environment_M9"));
    }

    [Theory]
    [InlineData(15, 0, 2)]
    [InlineData(14, 0, 1)]
    [InlineData(10, 1, 1)]
    [InlineData(9, 1, 0)]
    [InlineData(15, 2, 0)]
    public void WolvesRateBySecondsLeftAndKills(int left, int killed, int stars)
    {
        // The timer is set one above the tested value, and a second passes before the rating is
        // read. Fifteen seconds left with no kill rates 2, 14 rates 1, 10 with one kill rates 1, 9
        // with one kill rates 0, and two kills rate 0.
        Start(9, "move 900 0 20", "wait 0.1");
        Get<Timer>("Timer_M9").CountDown = left + 1;
        wolf_animations.killed = killed;
        Run("wait 1");
        Assert.Equal(stars, Stars(9));
    }

    [Fact]
    public void CrossingWolfWalksWhenTheCarIsNearStopsShortAndDiesWhenHit()
    {
        // The wolf holds z 30 until the car comes near. It then walks and stops idle between z 75
        // and 75.3, and a hit sets Got_hit and plays death.
        Transform wolf = Host.Find("Wolf_M11").transform;
        Start(11, "wait 1");
        Assert.Equal(30, wolf.localPosition.z);
        Run("move 1100 0 20", "wait 10");
        Assert.InRange(wolf.localPosition.z, 75, 75.3f);
        Assert.Equal("idle", Playing("Wolf_M11"));
        Run("hit Wolf_M11", "wait 0.02");
        Assert.True(Hit_check.Got_hit);
        Assert.Equal("death", Playing("Wolf_M11"));
    }

    [Fact]
    public void TrafficShowsItsCarsAtTheirTimes()
    {
        // The first car shows on entering the traffic trigger. The second appears between 5.9 and
        // 6.1 seconds later, and the sixth between 25.9 and 26.1.
        Start(10, "wait 0.02");
        Assert.False(Shown("Traffic_Car_M10_1"));
        Run("enter Traffic_M10");
        Assert.True(Shown("Traffic_Car_M10_1") && !Shown("Traffic_Car_M10_2"));
        Run("wait 5.9");
        Assert.False(Shown("Traffic_Car_M10_2"));
        Run("wait 0.2");
        Assert.True(Shown("Traffic_Car_M10_2"));
        Run("wait 19.8");
        Assert.True(Shown("Traffic_Car_M10_5") && !Shown("Traffic_Car_M10_6"));
        Run("wait 0.2");
        Assert.True(Shown("Traffic_Car_M10_6"));
    }

    [Fact]
    public void TheCarIsLighterOneSecondIntoItsMissionAndHeavierAfter()
    {
        // The mass is 1300 at 0.98 seconds and 1000 by 1.02, and Play_again restores 1300.
        Start(16, "wait 0.98");
        Assert.Equal(1300, Get<Rigidbody>("Car").mass);
        Run("wait 0.04");
        Assert.Equal(1000, Get<Rigidbody>("Car").mass);
        Run("click Canvas_handler.Play_again");
        Assert.Equal(1300, Get<Rigidbody>("Car").mass);
    }

    [Fact]
    public void ExplosionParticlesArePrewarmedTwoSecondsAndPlay() => Assert.Equal((2f, true), (Get<ParticleSystem>("explosion").time, Get<ParticleSystem>("explosion").isPlaying));

    [Fact]
    public void MouseLookTurnsWithinItsClampsInEachMode()
    {
        Transform cam = Host.Find("Main_Camera").transform;
        MouseLook look = Get<MouseLook>("Main_Camera");
        look.axes = MouseLook.RotationAxes.MouseX;
        // Two Mouse X readings of 2 turn the yaw to 60. In MouseY mode a reading of 1 leaves the
        // pitch at 0, while 5 takes it to 300. In MouseXAndY mode a Mouse X of 1 leaves the yaw at
        // 10, and a Mouse Y of -2 leaves the pitch at 330.
        Run("axis Mouse X 2", "axis Mouse X 2");
        Assert.Equal("(0.00, 60.00, 0.00)", cam.localEulerAngles.ToString());
        look.axes = MouseLook.RotationAxes.MouseY;
        Run("axis Mouse Y 1");
        Assert.Equal("(0.00, 60.00, 0.00)", cam.localEulerAngles.ToString());
        Run("axis Mouse Y 5");
        Assert.Equal("(300.00, 60.00, 0.00)", cam.localEulerAngles.ToString());
        look.axes = MouseLook.RotationAxes.MouseXAndY;
        Run("axis Mouse X 1");
        Assert.Equal("(300.00, 10.00, 0.00)", cam.localEulerAngles.ToString());
        Run("axis Mouse Y -2");
        Assert.Equal("(330.00, 10.00, 0.00)", cam.localEulerAngles.ToString());
    }
}
