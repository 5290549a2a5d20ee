/*
 * Builds the Game scene from plain objects, using the Make, UI, Label, Hidden and Clip helpers,
 * and wires their references into the Canvas_handler fields. Scripts find the car, canvas, camera
 * and timers by these tags. Twenty start markers are laid out along +X, and each marker index i
 * gets a slot in four parallel 20-element arrays. Missions(handler) then reads Envoriments,
 * Game_Play, Mission_Complete_panel, explosion, reswan_player and mission_assign_obj, so it must
 * run after all of them are set.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

public static partial class Scenes
{
    /// <summary>
    /// "Game", build index 1: the car, the game camera, the canvas with Canvas_handler, the start
    /// markers M1..M20, the water and one environment a mission (Environment_Mn, hidden).
    /// </summary>
    public static void Game()
    {
        Make("GoogleAnalytics", null, typeof(GoogleAnalyticsV3));
        // The car is found by its "Player" tag. Collision_detection sets drag on this Rigidbody
        // and reverseInput on VehicleStandardInput.
        GameObject car = Make("Car", null, typeof(Rigidbody), typeof(VehicleStandardInput));
        car.tag = "Player";
        car.GetComponent<Rigidbody>().mass = 1300;
        // The triggers test other.tag == "Player_Collider", not "Player", so this child collider
        // is what they react to.
        Make("Player_Collider", car, typeof(BoxCollider)).tag = "Player_Collider";
        GameObject cam = Make("Main_Camera", null, typeof(AudioSource), typeof(Camera), typeof(TonemappingColorGrading), typeof(MouseLook));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 3, -6);
        Make("Terrain", null, typeof(Terrain));
        Make("Fire", null, typeof(AudioSource)).tag = "Fire";
        GameObject explosion = Make("explosion", null, typeof(ParticleSystem));

        // Collision_detection, Respawn_Player and Timer all look up the handler through this tag.
        GameObject canvas = UI("Canvas_Handler", null, typeof(Canvas_handler));
        canvas.tag = "Canvas_Handler";
        Canvas_handler handler = canvas.GetComponent<Canvas_handler>();
        handler.explosion = explosion;
        handler.Game_Play = UI("Game_Play", canvas);
        handler.Control_Buttons = UI("Control_Buttons", handler.Game_Play);
        handler.Steering_Wheel = UI("Steering_Wheel", handler.Game_Play, typeof(SteeringWheel));
        handler.Steering_Wheel.tag = "SteeringWheel";
        handler.speed_control = UI("speed_control", handler.Game_Play);
        handler.Mission_Complete_panel = UI("Mission_Complete_panel", canvas);
        handler.Stars = new[] { UI("Star1", handler.Mission_Complete_panel), UI("Star2", handler.Mission_Complete_panel), UI("Star3", handler.Mission_Complete_panel) };
        handler.cash_text = Label("cash_text", handler.Mission_Complete_panel);
        handler.Mission_Failed_panel = UI("Mission_Failed_panel", canvas);
        handler.Pause_panel = UI("Pause_panel", canvas);
        handler.Quality_text = Label("Quality_text", handler.Pause_panel);
        handler.Quit_Panel = UI("Quit_Panel", canvas);
        handler.Ias_Img_forMaisng = UI("Ias_Img_forMaisng", canvas);
        // Mission_Assign is the parent of all twenty briefings, but its own Image starts disabled.
        GameObject briefings = UI("Mission_Assign", canvas, typeof(Image));
        briefings.GetComponent<Image>().enabled = false;
        handler.Mc_audio = Clip("Mc_audio");
        handler.Massign_audio = Clip("Massign_audio");
        handler.but_click = Clip("but_click");
        handler.MF_audio = Clip("MF_audio");

        // Its trigger is handled by Respawn_Player: entering the water calls Mission_Failed_Fn.
        GameObject water = Make("Water", null, typeof(BoxCollider), typeof(Respawn_Player));
        handler.reswan_player = water.GetComponent<Respawn_Player>();
        handler.reswan_player.respawn_point = Make("Respawn_Point", null);
        // respawning_position copies this point's position and rotation onto the car.
        handler.reswan_player.respawn_point.transform.position = new Vector3(0, 0, 10);

        handler.mission_assign_obj = Make("Mission_Markers", null);
        handler.Envoriments = new GameObject[20];
        handler.Mission_assign_panel = new GameObject[20];
        handler.Stars_on_MComplete = new GameObject[20];
        handler.Stars_In_environment = new GameObject[20];
        // Index i belongs to marker M(i+1). For i = 0, M1 and Environment_M1 sit at (100, 0, 0),
        // and Briefing_M1, Complete_M1 and Rating_M1 fill slot 0. Collision_detection looks up a
        // static field named after the marker, so the names must stay M1..M20.
        for (int i = 0; i < 20; i++)
        {
            string m = "M" + (i + 1);
            GameObject marker = Make(m, handler.mission_assign_obj, typeof(BoxCollider), typeof(Collision_detection));
            marker.transform.position = new Vector3(100 * (i + 1), 0, 0);
            handler.Envoriments[i] = Hidden(Make("Environment_" + m, null));
            // The environment shares the marker's position, so the local offsets used in Missions
            // are measured from the marker.
            handler.Envoriments[i].transform.position = marker.transform.position;
            handler.Mission_assign_panel[i] = Hidden(UI("Briefing_" + m, briefings));
            handler.Stars_on_MComplete[i] = Hidden(Make("Complete_" + m, null));
            // Rating_Mn stays active, but its three stars start hidden.
            handler.Stars_In_environment[i] = Make("Rating_" + m, null);
            for (int star = 0; star < 3; star++)
            {
                Hidden(Make($"Rating_{m}_Star{star}", handler.Stars_In_environment[i]));
            }
        }
        Missions(handler);
    }
}
