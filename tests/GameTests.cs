/*
 * Checks game rules end to end by driving levels through the stub engine's frame loop. Each test
 * sets a level up with the helpers imported from Game, seeding PlayerPrefs in Level's before
 * callback where a setting matters. It then advances time with Host.Run, Host.Step or Until and
 * asserts on World.objects, component fields, shown texts and Plays counts. Some tests spawn
 * enemies or edit script fields to force one situation.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class GameTests
{
    [Fact]
    public void Loading_loads_the_stored_level()
    {
        Open("mainMenu");
        // The level stored through datos decides where empezarJuego leads; the player is awaited
        // with Until, since a level load waits for the end of a frame.
        Get<datos>("datos").setNivel("scene02");
        Press("main", "empezarJuego");
        Assert.Equal("scene02", Scene);
        Assert.True(Until(() => Find("player") != null));
    }

    [Fact]
    public void Run_starts_after_GO_with_camera_terrain_buildings_marker_and_score()
    {
        Level(before: () => PlayerPrefs.SetInt("robotogo-distancia", 25));
        // A stored robotogo-distancia of 25 is expected at x = 100 for marcaMaximo(Clone), four
        // units per point, the ratio the SCORE check below also uses.
        Assert.Equal(100, Find("marcaMaximo(Clone)").transform.position.x);
        Press("tutorial", "pulsadoDerecho");
        Press("tutorial", "pulsadoIzquierdo");
        Assert.Equal("GO!", Text("txtEmpezar"));
        Assert.Equal(1, Plays("sonidoGO"));
        Host.Run(1.1f);
        // Still at rest 1.1 s after GO yet moving by 1.3 s, so the start lag lies between those
        // times; 3 s later the speed rounds to 29.
        Assert.Equal(0, Body.velocity.x);
        Host.Run(0.2f);
        Assert.True(Body.velocity.x > 0);
        Host.Run(3);
        Assert.Equal(29, Body.velocity.x, 0);
        Assert.Equal(Body.position.x + 9.5f, Find("Main Camera").transform.position.x, 1);
        // The number after SCORE : must lie within two points below round(x) / 4 in integer
        // division: at x = 203.6 that is 49 to 51.
        Assert.InRange(int.Parse(Text("distancia").Substring("SCORE :".Length)), Mathf.RoundToInt(Body.position.x) / 4 - 2, Mathf.RoundToInt(Body.position.x) / 4);
        float camera = Find("Main Camera").transform.position.x;
        // Ahead means active, named with the prefix and more than 20 units past the camera; ground
        // must reach more than 100 past it.
        bool Ahead(GameObject o, string name) => o.activeInHierarchy && o.name.StartsWith(name) && o.transform.position.x > camera + 20;
        Assert.Contains(World.objects, o => Ahead(o, "suelo") && o.transform.position.x > camera + 100);
        Assert.Contains(World.objects, o => Ahead(o, "moneda(Clone)"));
        Assert.Contains(World.objects, o => Ahead(o, "minaBlanca(Clone)") || Ahead(o, "minaRoja(Clone)"));
        Assert.True(Until(() => Find("edificio(Clone)") != null, 20));
    }

    [Fact]
    public void Touches_jump_on_the_left_fire_on_the_right_and_ignore_the_top()
    {
        Level();
        Go();
        // Two taps at (300, 300) jump and double-jump, and a third is refused, so the count stays
        // 2; one tap at (1000, 300) fires, taking ammo from 6 to 5.
        Tap(300, 300);
        Assert.Equal((true, false, 1), (Player.salto, Player.dobleSalto, Plays("sonidoSaltar")));
        Tap(300, 300);
        Assert.Equal((true, true, 2), (Player.salto, Player.dobleSalto, Plays("sonidoSaltar")));
        float y = Body.position.y;
        Tap(300, 300);
        Assert.Equal(2, Plays("sonidoSaltar"));
        Tap(1000, 300);
        Assert.Equal("5", Text("txtMunicion"));
        Host.Run(0.2f);
        Assert.True(Body.position.y > y);
        // Taps at y = 700 neither fire nor jump: ammo stays 5 and jumps stay 2.
        Tap(1000, 700);
        Tap(300, 700);
        Assert.Equal(("5", 2), (Text("txtMunicion"), Plays("sonidoSaltar")));
        // The jump comes back down onto the ground, which resets both jumps and plays the landing sound.
        int landings = Plays("sonidoTocarSuelo");
        Assert.True(Until(() => !Player.salto, 1.5f));
        Assert.Equal((false, false, landings + 1), (Player.salto, Player.dobleSalto, Plays("sonidoTocarSuelo")));
        Host.Run(0.2f);
        // Physics2D.Step removes the speed along a blocked axis, which lets the vertical speed be
        // exactly 0 on the ground.
        Assert.Equal((-7.0, 0f), (System.Math.Round(Body.position.y, 2), Body.velocity.y));
        Tap(300, 300);
        Assert.True(Player.salto);
    }

    [Fact]
    public void Pistol_empties_six_rounds_and_is_full_again_two_seconds_after_the_next_pull()
    {
        Level();
        var arma = Get<scriptArma1>("arma");
        // Six pulls 0.32 s apart show 5 down to 0; the seventh, on empty, plays sonidoRecarga, and
        // the count is 6 again between 1.9 and 2.1 s later.
        for (int i = 5; i >= 0; i--)
        {
            arma.disparar();
            Assert.Equal("" + i, Text("txtMunicion"));
            Host.Run(0.32f);
        }
        int reloads = Plays("sonidoRecarga");
        arma.disparar();
        Assert.Equal(reloads + 1, Plays("sonidoRecarga"));
        Host.Run(1.9f);
        Assert.Equal("0", Text("txtMunicion"));
        Host.Run(0.2f);
        Assert.Equal("6", Text("txtMunicion"));
    }

    [Fact]
    public void Shotgun_fires_three_shots_and_shots_damage_enemies_that_die_at_zero_dropping_coins()
    {
        Level(before: () => PlayerPrefs.SetString("robotogo-arma", "arma2"));
        var arma = Get<scriptArma1>("arma");
        var tank = Spawn("enemigo1", arma.transform.position.x + 12, arma.transform.position.y);
        tank.GetComponent<scriptMovimientoEnemigo>().velocidad = 0;
        tank.GetComponent<mainEnemigo1>().vidaInicial = 100;
        tank.SendMessage("OnEnable");
        arma.disparar();
        var shots = World.objects.Where(o => o.name == "disparo(Clone)" && o.activeInHierarchy).Select(o => o.GetComponent<scriptDisparo>()).ToArray();
        Assert.Equal(new[] { 0f, 10f, -10f }, shots.Select(s => s.velY));
        Assert.All(shots, s => Assert.Equal((26f, 60f), (s.daño, s.velX)));
        Assert.True(Until(() => !shots[0].gameObject.activeInHierarchy, 1));
        // One volley lands at most 3 × 26 = 78 damage, below vidaInicial 100, so the tank must
        // survive it; the second volley can bring the total to 156.
        Assert.True(tank.activeInHierarchy);
        Host.Run(0.3f);
        int coins = World.objects.Count(o => o.name == "moneda(Clone)" && o.GetComponent<Rigidbody2D>() != null);
        arma.disparar();
        Assert.True(Until(() => !tank.activeInHierarchy, 1));
        int dropped = World.objects.Count(o => o.name == "moneda(Clone)" && o.GetComponent<Rigidbody2D>() != null) - coins;
        // Only moneda clones with a Rigidbody2D are counted, before and after the kill, so the
        // tank's own drop of 3 to 5 is measured.
        Assert.InRange(dropped, 3, 5);
        Assert.Equal(1, Plays("sonidoExplosionRobot"));
        Assert.Contains(World.objects, o => o.name == "explosionRobot(Clone)" && o.activeInHierarchy);
        arma.setArma("arma3");
        var template = World.objects.First(o => o.name == "disparo");
        Assert.Equal(("10", LayerMask.NameToLayer("misil")), (Text("txtMunicion"), template.layer));
        Assert.NotNull(template.GetComponent<scriptMisilBuscador>());
        // The earlier weapon's clones leave the pool: the next shot is the missile's.
        Host.Run(0.5f);
        arma.disparar();
        Assert.All(World.objects.Where(o => o.name == "disparo(Clone)" && o.activeInHierarchy), o => Assert.Equal(35f, o.GetComponent<scriptDisparo>().velX));
    }

    [Fact]
    public void Tanks_turn_at_an_edge_and_drones_that_see_the_player_sound_the_alarm_and_charge()
    {
        Level();
        var tank = Spawn("enemigo1", -4.5f, -12 + 6.1f);
        // From (-4.5, -5.9) the tank must flip to a negative x scale within 3 s and then move to
        // larger x.
        Assert.True(Until(() => tank.transform.localScale.x < 0, 3));
        float x = tank.transform.position.x;
        Host.Run(0.5f);
        Assert.True(tank.transform.position.x > x);

        // A drone 20 units ahead of the player and 0.5 above sees it at once and must cover more
        // than 5 units toward smaller x in 1.1 s.
        var dron = Spawn("enemigo2", Body.position.x + 20, Body.position.y + 0.5f);
        Assert.True(dron.GetComponent<scriptMovimientoDron>().avistado);
        Assert.True(Plays("sonidoAlarmaDron") >= 1);
        x = dron.transform.position.x;
        Host.Run(1.1f);
        Assert.True(dron.transform.position.x < x - 5);

        var low = Spawn("enemigo2", 20, -10);
        Host.Step();
        Assert.False(low.activeInHierarchy);
    }

    [Fact]
    public void Level_tune_and_effects_play_only_with_sound_on()
    {
        Level("scene02");
        Assert.True(Get<AudioSource>("sonidoEscenario2").isPlaying);
        Assert.False(Get<AudioSource>("sonidoJuego").isPlaying);
        // robotogo-sonidos 2 silences both the tune and the effects: Plays counts neither the jump
        // nor GO.
        Level("scene01", () => PlayerPrefs.SetInt("robotogo-sonidos", 2));
        Go();
        Tap(300, 300);
        Assert.Equal((false, 0, 0), (Get<AudioSource>("sonidoJuego").isPlaying, Plays("sonidoSaltar"), Plays("sonidoGO")));
    }

    [Fact]
    public void Decorations_scroll_turn_bob_switch_off_and_the_destructor_frees_pieces_for_reuse()
    {
        Level();
        var pool = World.objects.Where(o => o.tag == "suelo" && !o.activeInHierarchy).ToArray();
        var blades = World.objects.First(o => o.name == "aspas" && o.activeInHierarchy).transform;
        var bob = Get<CircleCollider2D>("escudo");
        float angle = blades.angles.z, offset = bob.offset.y;
        Go();
        Assert.True(Get<Renderer>("fondoParallax").material.mainTextureOffset.x > 0);
        Assert.True(blades.angles.z > angle);
        Assert.NotEqual(offset, bob.offset.y);
        Assert.InRange(bob.offset.y, -1.01f, -0.49f);

        Find("main").GetComponent<main>().mostrarExplosionMoneda(Body.position);
        var sparkle = World.objects.First(o => o.name == "explosionMonedas(Clone)" && o.activeInHierarchy);
        Host.Run(0.26f);
        Assert.True(sparkle.activeInHierarchy);
        Host.Run(0.1f);
        Assert.False(sparkle.activeInHierarchy);

        var first = pool[0];
        // The first inactive suelo piece is placed, then switched off with the destructor's x
        // between placed - 2 and placed + 1; crearSuelos then reuses that same object at x = 2000.
        Assert.True(Until(() => first.activeInHierarchy, 10));
        float placed = first.transform.position.x;
        Assert.True(Until(() => !first.activeInHierarchy, 20));
        Assert.InRange(Find("destructor").transform.position.x, placed - 2, placed + 1);
        Get<crearSuelo>("generarTerrenos").crearSuelos(2000, -10, 5, 1);
        Assert.Equal((true, 2000f), (first.activeInHierarchy, first.transform.position.x));
    }
}
