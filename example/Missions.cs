/*
 * Places each mission's objects in its hidden environment, where mission n uses Envoriments[n-1],
 * and wires them to the panels, HUD texts and shared objects held by Canvas_handler. In positions
 * objects relative to their environment. Waypoints lines up points along +Z, Hud hides new HUD
 * texts under Game_Play, and Clips sets clip lengths. The local functions EndPoint, Countdown and
 * Chase build the end points, timers and AI chases shared by several missions. Missions must run
 * after Game has filled the handler's arrays and panels.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Sets the position after parenting, so (x, 0, z) is relative to env. An object under a hidden
    /// environment stays inactive in the hierarchy until that environment is shown.
    /// </summary>
    static GameObject In(GameObject env, string name, float x, float z, params Type[] types)
    {
        GameObject g = Make(name, env, types);
        g.transform.localPosition = new Vector3(x, 0, z);
        return g;
    }

    /// <summary>Waypoints from the local point (0, 0, z) onwards, spacing apart along +Z.</summary>
    static Transform[] Waypoints(GameObject env, string name, int count, float z, float spacing) =>
        Enumerable.Range(0, count).Select(i => In(env, $"{name}_Waypoint{i}", 0, z + i * spacing).transform).ToArray();

    /// <summary>
    /// HUD texts start hidden under Game_Play.
    /// </summary>
    static GameObject Hud(Canvas_handler handler, string name, Type type) => Hidden(UI(name, handler.Game_Play, type));

    /// <summary>
    /// Each indexer access creates the named AnimationState if it is missing, so all five clips
    /// exist afterwards.
    /// </summary>
    static Animation Clips(GameObject g)
    {
        Animation anim = g.GetComponent<Animation>();
        anim["idle"].length = 2;
        anim["eating"].length = 3;
        anim["run"].length = 1;
        anim["walk"].length = 1;
        anim["death"].length = 1.5f;
        return anim;
    }

    /// <summary>
    /// Each mission's objects, in its environment (Envoriments[n-1] for flag Mn), and the HUD texts
    /// they fill in under Game_Play.
    /// </summary>
    static void Missions(Canvas_handler handler)
    {
        GameObject[] env = handler.Envoriments;
        // There is one Counter_Text for every end point and one Enemy_Health image for every
        // chase.
        GameObject counter = Hud(handler, "Counter_Text", typeof(Text));
        GameObject health = Hud(handler, "Enemy_Health", typeof(Image));
        handler.explosion.AddComponent<Active_PS>();

        // EndPoint(4, 300), for example, places EndPoint_M4 at local (0, 0, 300) under env[3]. It
        // is returned so that M4's last gate can point to it.
        GameObject EndPoint(int n, float z)
        {
            mission1_completion end = In(env[n - 1], "EndPoint_M" + n, 0, z, typeof(BoxCollider), typeof(mission1_completion)).GetComponent<mission1_completion>();
            end.Mission_UI = handler.Mission_Complete_panel;
            end.mission_envoriment = env[n - 1];
            end.missions = handler.mission_assign_obj;
            end.Cones_got_hit = counter;
            return end.gameObject;
        }
        GameObject Countdown(int n, int seconds)
        {
            // A UI child of the environment, tagged Timer. Timer restarts each enable from the
            // CountDown value it read in Awake.
            GameObject timer = UI("Timer_M" + n, env[n - 1], typeof(Text), typeof(Timer));
            timer.tag = "Timer";
            timer.GetComponent<Timer>().CountDown = seconds;
            return timer;
        }
        void Chase(int n, int waypoints)
        {
            // The AI car is named only by its number, for example "2" for M2. Chase(2, 11) gives
            // it waypoints at z = 10, 60, …, 510.
            GameObject ai = In(env[n - 1], n.ToString(), 0, 10, typeof(BoxCollider), typeof(SAICSmartAICar), typeof(mission2_completion));
            ai.GetComponent<SAICSmartAICar>().waypoints = Waypoints(env[n - 1], "AI_M" + n, waypoints, 10, 50);
            mission2_completion chase = ai.GetComponent<mission2_completion>();
            chase.enemy_health = health;
            chase.water = handler.reswan_player.gameObject;
            chase.Canvas_handler = handler.gameObject;
            chase.mission2_UI = handler.Mission_Complete_panel;
            chase.mission2_envoriment = env[n - 1];
        }

        // M1: a timed drive to the end point.
        Countdown(1, 30);
        // M1 uses a 30-second countdown and an end point 50 ahead.
        EndPoint(1, 50);

        // M2 and M16: chase and ram the AI car; M16's environment also makes the car lighter.
        Chase(2, 11);
        Chase(16, 10);
        In(env[15], "Heavier_Car_M16", 0, 0, typeof(rigidbody_check));

        // M3: follow the opponent from the start line to the end point.
        mission3_conditions follow = In(env[2], "Opponent_M3", 0, 20, typeof(SWS.splineMove), typeof(mission3_conditions)).GetComponent<mission3_conditions>();
        // Five waypoints at z = 20, 120, 220, 320 and 420, followed at speed 5.
        follow.GetComponent<SWS.splineMove>().waypoints = Waypoints(env[2], "Opponent_M3", 5, 20, 100);
        follow.GetComponent<SWS.splineMove>().speed = 5;
        follow.maxDistance = 100;
        follow.Text = Hud(handler, "Distance_Text", typeof(Text));
        follow.max_dist = Hud(handler, "Max_Distance_Text", typeof(Text));
        // Start_run's flag turns true only when the player crosses z = 5. Until then
        // mission3_conditions measures nothing.
        In(env[2], "Start_Line_M3", 0, 5, typeof(BoxCollider), typeof(Start_run));
        EndPoint(3, 400);

        // M4: ten gates, each showing the next, and cones to keep clear of.
        GameObject next = EndPoint(4, 300);
        for (int i = 10; i >= 1; i--)
        {
            Cones_Counter gate = In(env[3], "Gate_M4_" + i, 0, 20 * i, typeof(BoxCollider), typeof(Cones_Counter)).GetComponent<Cones_Counter>();
            gate.Plane = gate.gameObject;
            gate.next_plane = next;
            // Gates 10 to 2 are hidden, and only gate 1 is left active to start the chain.
            next = i > 1 ? Hidden(gate.gameObject) : gate.gameObject;
        }
        for (int i = 1; i <= 3; i++)
        {
            // Three cones at x = 5, at z = 30, 60 and 90.
            In(env[3], "Cone_M4_" + i, 5, 30 * i, typeof(BoxCollider), typeof(reset_position));
        }

        // M5: four helis, one every ten seconds.
        Active_Heli helis = In(env[4], "Heli_Attack_M5", 0, 0, typeof(Active_Heli)).GetComponent<Active_Heli>();
        // Four helis, all at the environment origin, passed to Active_Heli in order 1 to 4. Their
        // splineMove is disabled below, and each heli gets two waypoints at z = 50 and 150.
        helis.Heli = Enumerable.Range(1, 4).Select(i => In(env[4], "Heli_M5_" + i, 0, 0, typeof(SWS.splineMove))).ToArray();
        foreach (GameObject heli in helis.Heli)
        {
            heli.GetComponent<SWS.splineMove>().waypoints = Waypoints(env[4], heli.name, 2, 50, 100);
            heli.GetComponent<SWS.splineMove>().enabled = false;
        }
        helis.Mission_Ui = handler.Mission_Complete_panel;
        helis.mission_Envoriment = env[4];
        helis.heli_Counter = Hud(handler, "Heli_Counter_Text", typeof(Text));
        helis.timer_count = Hud(handler, "Heli_Time_Text", typeof(Text));

        // M7: race the rival over hurdles.
        GameObject rival = In(env[6], "Rival_M7", 3, 0, typeof(SWS.splineMove), typeof(Race_Behav));
        // Fifteen waypoints at z = 0, 40, …, 560, which stop short of the end point at 600.
        rival.GetComponent<SWS.splineMove>().waypoints = Waypoints(env[6], "Rival_M7", 15, 0, 40);
        rival.GetComponent<Race_Behav>().mission_envoriment = env[6];
        rival.GetComponent<Race_Behav>().Timer_text = Hud(handler, "Race_Time_Text", typeof(Text));
        for (int i = 1; i <= 3; i++)
        {
            // Hurdles at z = 100, 200 and 300. Enabling any of them clears the shared
            // Hit_check.Got_hit.
            In(env[6], "Hurdle_M7_" + i, 0, 100 * i, typeof(BoxCollider), typeof(Hit_check));
        }
        EndPoint(7, 600);

        // M9: five wolves that run once the car comes near.
        mission9_completion wolves = In(env[8], "Wolves_M9", 0, 0, typeof(mission9_completion)).GetComponent<mission9_completion>();
        wolves.Mission_UI = handler.Mission_Complete_panel;
        wolves.mission_envoriment = env[8];
        wolves.hit_check = Hud(handler, "Wolf_Hit_Text", typeof(Text));
        // Wolf i stands at x = 2i, z = 20. Its target and its stop_run trigger share its x at z =
        // 120, and its minimap object sits at the origin.
        wolves.Wolf = Enumerable.Range(1, 5).Select(i => In(env[8], "Wolf_M9_" + i, 2 * i, 20, typeof(BoxCollider), typeof(Animation), typeof(wolf_animations))).ToArray();
        foreach (GameObject wolf in wolves.Wolf)
        {
            Clips(wolf);
            wolf.GetComponent<wolf_animations>().target = In(env[8], wolf.name + "_Target", wolf.transform.localPosition.x, 120);
            wolf.GetComponent<wolf_animations>().minimap_obj = In(env[8], wolf.name + "_Minimap", 0, 0);
            In(env[8], wolf.name + "_Stop_Run", wolf.transform.localPosition.x, 120, typeof(BoxCollider)).tag = "stop_run";
        }
        // M9 gets a 60-second countdown but no end point.
        Countdown(9, 60);

        // M10: traffic to keep clear of, against the clock.
        Car_activator traffic = In(env[9], "Traffic_M10", 0, 10, typeof(BoxCollider), typeof(Car_activator)).GetComponent<Car_activator>();
        // Six traffic cars at x = 10, z = 30 to 180, each carrying Hit_check.
        traffic.Car = Enumerable.Range(1, 6).Select(i => In(env[9], "Traffic_Car_M10_" + i, 10, 30 * i, typeof(BoxCollider), typeof(Hit_check))).ToArray();
        Countdown(10, 60);
        EndPoint(10, 300);

        // M11: a wolf crossing the road.
        wolf_in_mission11 crossing = In(env[10], "Wolf_M11", 0, 30, typeof(BoxCollider), typeof(Animation), typeof(wolf_in_mission11)).GetComponent<wolf_in_mission11>();
        Clips(crossing.gameObject);
        // The wolf starts at z = 30, and its target is at z = 80.
        crossing.MaxDistToStart = 20;
        crossing.target = In(env[10], "Wolf_M11_Target", 0, 80);

        // M18: fifteen coins on the way to the end point.
        for (int i = 1; i <= 15; i++)
        {
            // Coins at z = 10 to 150, before the end point at 200. Each coin's OnEnable resets the
            // shared count.
            In(env[17], "Coin_M18_" + i, 0, 10 * i, typeof(BoxCollider), typeof(Coins_reward));
        }
        EndPoint(18, 200);
    }
}
