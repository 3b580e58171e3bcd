/*
 * Plays a level through Level and Go from World.cs and triggers events by cloning scene templates
 * at the robot's position, so a pickup or mine touches it on the next frame. Lives are read from
 * the icons in the scene rather than from a counter. Pickups, shield, damage, immunity, death, the
 * death net, pause, the paid continue and the level-change animation are each checked by their
 * visible effects: texts, play counts, animator flags, time scale and object presence.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class PlayTests
{
    /// <summary>
    /// An icon counts as a remaining life while its z is above -500, so one moved to z -500 or
    /// lower counts as spent.
    /// </summary>
    static int Lives => GameObject.FindGameObjectsWithTag("vidasRestantes").Count(o => o.transform.position.z > -500);
    /// <summary>
    /// Copies the named scene object at the robot's current position.
    /// </summary>
    static GameObject AtPlayer(string template) => Spawn(template, Body.position.x, Body.position.y);

    // A white mine at the robot once its immunity is over. The robot runs off the first ground within about 3 s of the
    // run's start, so the tests take the first hits standing, before GO.
    static void Hit()
    {
        Assert.True(Until(() => !Player.inmune, 4));
        AtPlayer("minaBlanca");
        Host.Step();
    }

    [Fact]
    public void Pickups_coin_magnet_shield_and_life()
    {
        Level();
        // One coin sets the counter to X 1, plays its sound once and leaves an active
        // explosionMonedas clone.
        AtPlayer("moneda");
        Host.Step();
        Assert.Equal(("X 1", 1), (Text("marcador"), Plays("sonidoCogerMoneda")));
        Assert.Contains(World.objects, o => o.name == "explosionMonedas(Clone)" && o.activeInHierarchy);

        // Within 0.3 s the magnet pulls in or collects a coin 6 units ahead and leaves one 14
        // units ahead in place, so its reach lies between the two.
        var near = Spawn("moneda", Body.position.x + 6, Body.position.y);
        var far = Spawn("moneda", Body.position.x + 14, Body.position.y);
        AtPlayer("iman");
        Host.Run(0.3f);
        Assert.True(near.transform.position.x < Body.position.x + 6 || !near.activeInHierarchy);
        Assert.Equal(Body.position.x + 14, far.transform.position.x);
        // Collected in the window and placed again by the pool after it, a coin stays where it is put.
        Host.Run(5);
        Assert.False(near.activeInHierarchy);
        near.transform.position = new Vector3(Body.position.x + 6, Body.position.y, 0);
        near.SetActive(true);
        Host.Run(0.3f);
        Assert.Equal(Body.position.x + 6, near.transform.position.x);

        // Lives start at 3; a first vida1 raises them to 4 and a second leaves them at 4.
        Assert.Equal(3, Lives);
        AtPlayer("vida1");
        Host.Step();
        Assert.Equal((4, 1), (Lives, Plays("sonidoCogerVida")));
        AtPlayer("vida1");
        Host.Step();
        Assert.Equal(4, Lives);

        AtPlayer("escudo");
        Host.Step();
        Assert.NotNull(Find("escudoPlayer(Clone)"));
        // The shield takes three red mines without a life lost and is gone after the third, so the
        // fourth mine costs a life.
        for (int hit = 0; hit < 3; hit++)
        {
            Assert.NotNull(Find("escudoPlayer(Clone)"));
            AtPlayer("minaRoja");
            Host.Step();
            Assert.Equal(4, Lives);
        }
        Assert.Null(Find("escudoPlayer(Clone)"));
        AtPlayer("minaRoja");
        Host.Step();
        Assert.Equal(3, Lives);
    }

    [Fact]
    public void A_hit_costs_a_life_with_immunity_and_the_last_one_ends_the_run()
    {
        // A stored best of 3 and 10 coins are set before the scene loads, and the coin picked up
        // below brings the total to 11 at death.
        Level(before: () => { PlayerPrefs.SetInt("robotogo-distancia", 3); PlayerPrefs.SetInt("robotogo-monedas", 10); });
        AtPlayer("moneda");
        AtPlayer("minaBlanca");
        Host.Step();
        // A white mine costs a life, turns immunity on, plays the pain sound, vibrates once and
        // sets the vertical velocity to 40.
        Assert.Equal((2, true, 1, 1), (Lives, Player.inmune, Plays("sonidoDolor"), Handheld.vibrations));
        Assert.Equal(40, Body.velocity.y);
        // Fire during immunity changes neither lives nor the pain sound count.
        AtPlayer("fuego");
        Host.Step();
        Assert.Equal((2, 1), (Lives, Plays("sonidoDolor")));
        Assert.True(Until(() => !Player.inmune, 3.1f));
        Assert.True(Get<AudioSource>("sonidoJuego").isPlaying);
        Hit();
        Go();
        Host.Run(2);
        // The third hit comes after GO and 2 s of running, so the distance beats the stored 3. The
        // player is destroyed, the death texts and music are set, and datos holds the new score
        // and 11 coins.
        Hit();
        Assert.Null(Find("player"));
        var d = Get<datos>("datos");
        int score = Find("main").GetComponent<main>().verDistancia();
        Assert.True(score > 3);
        Assert.Equal(("YOU ARE DEAD", "SCORE: " + score), (Text("mensajeReinicio"), Text("yourscore")));
        Assert.Equal((false, 1), (Get<AudioSource>("sonidoJuego").isPlaying, Plays("musicaMuerte")));
        Assert.Equal((score, 11), (d.getPuntuacion(), d.getMonedas()));
        Assert.NotNull(Find("esquela(Clone)"));
    }

    [Fact]
    public void The_death_net_ends_the_run_once_and_a_lower_score_is_not_stored()
    {
        // A stored best of 900 stays because this run scores less.
        Level(before: () => PlayerPrefs.SetInt("robotogo-distancia", 900));
        Go();
        // The robot runs off the end of the first ground and falls into the net; a second pass through it changes nothing.
        Assert.True(Until(() => Text("mensajeReinicio") == "YOU ARE DEAD", 6));
        Assert.True(Body.position.y < Find("redPersonaje").transform.position.y + 2);
        Body.position = Find("redPersonaje").transform.position;
        Host.Step();
        Assert.Equal(("YOU ARE DEAD", 1, 900), (Text("mensajeReinicio"), Plays("musicaMuerte"), Get<datos>("datos").getPuntuacion()));
    }

    [Fact]
    public void Pause_resume_restart_main_menu_and_paid_continue()
    {
        Level();
        // activarContinuar shows btnContinuar and hides btnSeguir through their x scale.
        Press("menuReinicio", "activarContinuar");
        Assert.Equal((0f, 1f, true), (Find("btnSeguir").transform.localScale.x, Find("btnContinuar").transform.localScale.x, Get<Button>("btnContinuar").interactable));
        Hit();
        Hit();
        Go();
        // A pause sets timeScale 0 and the text PAUSED, and the body does not move for 1 s.
        // Pressing again resumes, and so does seguir.
        Press("main", "pausarJuego");
        Assert.Equal(("PAUSED", 0f), (Text("mensajeReinicio"), Time.timeScale));
        float x = Body.position.x;
        Host.Run(1);
        Assert.Equal(x, Body.position.x);
        Press("main", "pausarJuego");
        Assert.Equal(1, Time.timeScale);
        Press("main", "pausarJuego");
        Press("menuReinicio", "seguir");
        Assert.Equal(1, Time.timeScale);
        Host.Run(0.5f);
        Assert.True(Body.position.x > x);

        Hit();
        Assert.Null(Find("player"));
        var continuar = Get<Button>("btnContinuar");
        Assert.False(continuar.interactable);
        // The continue button is disabled at death and becomes enabled within 8 s.
        Assert.True(Until(() => continuar.interactable, 8));
        Press("menuReinicio", "continuarJuego");
        Assert.True(Find("btnConfirmar") != null);
        // Without coins, confirming shows noCoins and brings no robot back. With 2500 coins it
        // costs 2000, restores 3 lives, closes the confirm button, adds a shield and removes the
        // esquela clone.
        Press("menuReinicio", "confirmar");
        Assert.Equal((true, false), (Find("noCoins") != null, Find("player") != null));

        Get<datos>("datos").setMonedas(2500);
        Press("menuReinicio", "confirmar");
        Assert.NotNull(Find("player"));
        Assert.Equal((500, 3, false), (Get<datos>("datos").getMonedas(), Lives, Find("btnConfirmar") != null));
        // The robot reappears at height 10: its current y less two frames of its vertical
        // velocity, checked to one decimal.
        Assert.Equal(10, Body.position.y - 2 * Host.Frame * Body.velocity.y, 1);
        Assert.NotNull(Find("escudoPlayer(Clone)"));
        Assert.Null(Find("esquela(Clone)"));

        Press("menuReinicio", "reiniciar");
        Assert.Equal("scene01", Scene);
        Assert.Equal("", Text("txtEmpezar"));
        Press("menuReinicio", "cargarPrincipal");
        Assert.Equal("mainMenu", Scene);
    }

    [Fact]
    public void Level_change_steps_the_background_then_reports_to_main()
    {
        Level();
        var anim = Get<Animator>("fondo");
        // cambioNivel sets the animator flag. Within 2 s the flag is cleared and llegaFondo is
        // set, within 2 s more llegaFondo is cleared, and no error is logged.
        Press("main", "cambioNivel");
        Assert.True(anim.GetBool("cambioNivel"));
        Host.Run(2);
        Assert.Equal((false, true), (anim.GetBool("cambioNivel"), anim.GetBool("llegaFondo")));
        Host.Run(2);
        Assert.False(anim.GetBool("llegaFondo"));
        Assert.Empty(Host.Errors);
    }
}
