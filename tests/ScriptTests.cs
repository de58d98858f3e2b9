// One test for each thing the scripts do, played through the example's own scene and input.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts on a freshly built scene.
    /// The host is static, which is why the assembly turns off parallel runs.
    /// </summary>
    public ScriptTests()
    {
        Example.Build();
    }

    static void Play(params string[] lines) => Array.ForEach(lines, line => Example.Play(line));
    static GameObject Get(string name) => Example.Get(name);
    static Vector3 At(string name) => Get(name).transform.position;
    static float Speed() => Get("Player").GetComponent<Animator>().GetFloat("speed");
    static bool Grounded() => Get("Player").GetComponent<CharacterController>().isGrounded;
    static Vector3 Velocity(string name) => Get(name).GetComponent<Rigidbody>().velocity;
    static bool Active(string name) => Get(name).activeSelf;
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f) =>
        Assert.True(Vector3.Distance(expected, actual) < tolerance, $"expected {expected}, got {actual}");

    [Fact]
    public void Player_walks_along_the_camera_right_jumps_lands_and_animates()
    {
        Play("1");
        Assert.Equal(0, Speed());
        // Ten frames of 0.02 s at speed 5 give the expected one unit along x.
        Play("10 Horizontal=1");
        Near(new Vector3(1, 0, 0), At("Player"));
        Assert.Equal(1, Speed());
        Play("1 Space");
        Assert.True(At("Player").y > 0 && !Grounded());
        Play("60");
        Assert.True(At("Player").y == 0 && Grounded());
    }

    [Fact]
    public void Camera_follows_the_player_and_mouse_x_turns_it_around()
    {
        Play("50 Horizontal=1");
        Near(At("Player") + new Vector3(0, 3, -6), At("Main Camera"), 0.2f);
        // 45 frames at sensibilidad 2 make 90 degrees, turning the offset (0, 3, -6) into (-6, 3,
        // 0). The 20 still frames let the camera settle.
        Play("45 MouseX=1", "20");
        Near(At("Player") + new Vector3(-6, 3, 0), At("Main Camera"));
    }

    [Fact]
    public void Parts_and_platform_patrol_their_waypoints_in_order_and_round_again()
    {
        // Pieza1-1 covers its one unit from z 4 to z 5 at 0.5 units a second in 100 frames. It
        // needs 100 more to return to z 4, which the next 50 + 50 reach.
        Play("100");
        Near(new Vector3(-7, 0, 5), At("Pieza1-1"));
        Play("50");
        Near(new Vector3(-8, 0, -5), At("Plataforma"));
        Play("50");
        Near(new Vector3(-7, 0, 4), At("Pieza1-1"));
        Play("118");
        Near(new Vector3(-11, 0, -3.5f), At("Plataforma"));
        Play("168");
        Near(new Vector3(-8, 0, -2), At("Plataforma"));
        // Seventy-five frames at velocity 1 are 1.5 units, halfway from the platform's start at z
        // -2 toward -5.
        Play("75");
        Near(new Vector3(-8, 0, -3.5f), At("Plataforma"));
    }

    [Fact]
    public void E_picks_up_the_part_in_reach_carries_it_and_drops_it()
    {
        var pick = Get("Player").GetComponent<PickUpPieces>();
        // At one unit per ten frames, the player walks 7 left and 3.5 forward to beside Pieza1-1
        // at x -7. It picks the part up with E, then steps one unit right carrying it.
        Play("70 Horizontal=-1", "35 Vertical=1", "1 E", "10 Horizontal=1");
        Assert.Same(Get("Pieza1-1"), pick.PickedObjet);
        Assert.False(Get("Pieza1-1").GetComponent<PruebaDeGolpe>().enabled);
        Near(At("InteractionZone"), At("Pieza1-1"), 0.001f);
        Assert.Equal(2, Speed());
        Play("1 E");
        Vector3 dropped = At("Pieza1-1");
        Play("30 Vertical=-1");
        Assert.True(pick.PickedObjet == null);
        Near(dropped, At("Pieza1-1"), 0.001f);
        Play("1 E");
        Assert.True(pick.PickedObjet == null);
    }

    [Fact]
    public void Helicopter_lands_takes_both_dropped_parts_and_takes_off_with_a_rescue()
    {
        var helicoptero = Get("Helicoptero1").GetComponent<Helicoptero>();
        // 206 frames have passed by the check, and the descent from height 20 to the ground at
        // velocity 5 takes 200, so the helicopter has landed. The positions are compared as text
        // to two decimals.
        Play("70 Horizontal=-1", "35 Vertical=1", "1 E", "10 Horizontal=1", "50 Vertical=1", "40");
        Assert.Equal(new Vector3(-6, 0, 10).ToString(), At("Helicoptero1").ToString());
        Assert.False(helicoptero.isMoving);
        Assert.NotNull(Get("Pieza1-1"));
        Play("1 E", "1");
        Assert.Null(Get("Pieza1-1"));
        Assert.Equal(0, GameController.cont);
        Play("10 Horizontal=1", "50 Vertical=-1", "1 Vertical=1", "1 E", "60 Vertical=1", "1 E", "1");
        Assert.Null(Get("Pieza2-1"));
        Assert.Equal(1, GameController.cont);
        Assert.True(helicoptero.isMoving && helicoptero.nextPos == 2);
        Assert.Equal(new[] { "pieza", "pieza", "despegue" }, Host.Played.Select(c => c.name).TakeLast(3));
        Assert.False(helicoptero.GetComponent<BoxCollider>().enabled);
        Play("400");
        // 400 frames at velocity 5 are 40 units, from the ground up to the last waypoint at height
        // 40.
        Near(new Vector3(-6, 40, 10), At("Helicoptero1"));
    }

    [Fact]
    public void Scrap_touching_a_helicopter_shows_game_over_and_freezes_time()
    {
        Play("30 Horizontal=-1", "1 Vertical=-1", "1 E", "100 Vertical=1", "30 Horizontal=-1", "20");
        Assert.False(Active("GameOver"));
        Play("40");
        Assert.True(Active("GameOver"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Round_releases_helicopters_counts_down_and_shows_its_panels()
    {
        // cont is static and survives Build, so setting it to 3 shows that starting the round
        // brings it back to 0.
        GameController.cont = 3;
        Play("1");
        Assert.Equal(0, GameController.cont);
        Assert.Equal("179", Get("Tiempo").GetComponent<TMPro.TextMeshProUGUI>().text);
        for (int n = 2; n <= 4; n++)
        {
            // Helicopters 2 to 4 are released one every 1500 frames (30 s), and each is still held
            // on the frame before.
            Play("1499");
            Assert.False(Get("Helicoptero" + n).GetComponent<Helicoptero>().isMoving);
            Play("1");
            Assert.True(Get("Helicoptero" + n).GetComponent<Helicoptero>().isMoving);
        }
        // With timeScale 0 the host runs no FixedUpdate and no physics, yet the countdown goes on.
        // It therefore runs on unscaled time: after 8250 frames, which are 165 s, the text reads
        // 015 of 180.
        Time.timeScale = 0;
        Play("3649");
        Assert.True(Active("CronOk") && !Active("CronAlerta"));
        Play("100");
        Assert.True(Active("CronAlerta") && !Active("CronOk"));
        Assert.Equal("015", Get("Tiempo").GetComponent<TMPro.TextMeshProUGUI>().text);
        // 8990 frames are 179.8 s, still inside the round, and 11 more pass 180 s and bring up
        // game over.
        Play("740");
        Assert.False(Active("GameOver"));
        Play("11");
        Assert.True(Active("GameOver"));
        Assert.False(Active("Win"));
        GameController.cont = 4;
        Play("1");
        Assert.True(Active("Win"));
        Play("1 Escape");
        Assert.True(Host.QuitAsked);
    }

    [Fact]
    public void Four_rescues_win_and_stop_the_countdown_without_game_over()
    {
        Play("1");
        GameController.cont = 4;
        // 9100 frames are 182 s, past the 180 s round, yet no game over comes once four rescues
        // are in.
        Play("9100");
        Assert.True(Active("Win") && !Active("GameOver"));
    }

    [Fact]
    public void Platform_destroys_dropped_scrap_but_not_carried_scrap()
    {
        // The scrap survives while carried onto the platform, and once dropped it is gone one
        // frame later.
        Play("30 Horizontal=-1", "1 Vertical=-1", "1 E", "30 Vertical=-1", "50 Horizontal=-1", "1");
        Assert.NotNull(Get("Chatarra"));
        Play("1 E", "1");
        Assert.Null(Get("Chatarra"));
    }

    [Fact]
    public void Rotor_turns_one_degree_a_frame_past_half_a_turn()
    {
        for (int frames = 1; frames <= 200; frames++)
        {
            Play("1");
            Quaternion r = Get("Aspas").transform.rotation;
            // For a turn about z alone, the angle is twice atan2(z, w). IEEERemainder folds it
            // into one turn, so the check holds past 180 degrees.
            float angle = 2 * MathF.Atan2(r.z, r.w) * 180 / MathF.PI;
            Assert.InRange(Math.IEEERemainder(angle - frames, 360), -0.01, 0.01);
        }
    }

    [Fact]
    public void Entering_the_enemy_zone_costs_each_side_a_life_and_time_freezes_at_zero()
    {
        // Walking 5 right and then 3 back puts the player at (5, 0, -3), inside the reach of the
        // enemy's 2-unit trigger box at (6, 0, -4).
        Play("50 Horizontal=1", "30 Vertical=-1");
        Assert.Equal(2, Get("Player").GetComponent<PlayerFight>().life);
        Assert.Equal(1, Get("Enemigo").GetComponent<EnemyFight>().life);
        Assert.Equal(1, Time.timeScale);
        Play("30 Vertical=1", "30 Vertical=-1");
        Assert.Equal(0, Get("Enemigo").GetComponent<EnemyFight>().life);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Walking_into_the_box_gives_it_push_force_over_mass_along_the_move()
    {
        // 20 frames back and 21 right bring the player to x 2.1, where its 1-unit box overlaps the
        // box at x 3. Push force 10 over mass 2 gives the expected 5.
        Play("20 Vertical=-1", "21 Horizontal=1");
        Near(new Vector3(5, 0, 0), Velocity("Caja"), 0.1f);
    }

    [Fact]
    public void Vertical_rolls_the_ball_along_the_camera_facing_near_its_top_speed()
    {
        // speedMax is 3, and the ball's speed is expected to end just above it, along z, the
        // camera's facing at the start.
        Play("100 Vertical=1");
        Assert.InRange(Velocity("Bola").z, 3f, 3.2f);
        Assert.InRange(Velocity("Bola").x, -0.05f, 0.05f);
    }

    [Fact]
    public void E_picks_up_the_object_in_reach_and_drops_it_to_fall_under_gravity()
    {
        var pick = Get("Player").GetComponent<PickUpObjet>();
        Play("50 Vertical=-1", "20 Horizontal=-1", "1 E");
        Assert.Same(Get("Objeto"), pick.PickedObjet);
        // Jumping and waiting 25 frames lift the carried object, so E drops it above y = 1.
        // Gravity then pulls it down until PhysicsStep stops it at y = 0.
        Play("1 Space", "25", "1 E");
        Assert.True(pick.PickedObjet == null);
        Assert.True(At("Objeto").y > 1);
        Play("5");
        Assert.True(Velocity("Objeto").y < 0);
        Play("50");
        Assert.Equal(0, At("Objeto").y);
    }

    [Fact]
    public void E_at_the_door_asks_for_scene_one_and_elsewhere_for_nothing()
    {
        Play("1 E");
        Assert.Null(Host.SceneAsked);
        // Sixty frames back leave the player at z -6, near the door at z -8. Only E there asks for
        // scene 1, which the host records as the text "1".
        Play("60 Vertical=-1");
        Assert.Null(Host.SceneAsked);
        Play("1 E");
        Assert.Equal("1", Host.SceneAsked);
    }

    [Fact]
    public void Options_button_shows_the_options_panel_and_back_returns()
    {
        Play("1 click=BotonOpciones");
        Assert.True(Active("PanelOpciones") && !Active("PanelMenu"));
        Play("1 click=BotonVolver");
        Assert.True(Active("PanelMenu") && !Active("PanelOpciones"));
    }

    [Fact]
    public void Play_button_asks_for_scene_juego()
    {
        Play("1 click=BotonJugar");
        Assert.Equal("Juego", Host.SceneAsked);
    }

    [Fact]
    public void Cursor_is_set_to_the_cursor_texture_at_start()
    {
        Play("1");
        Assert.Equal("cursor", Host.CursorTexture.name);
    }
}
