/*
 * Drives the menu scenes through the Game helpers in World.cs and checks what the scripts leave
 * behind: the persistent datos object, the loaded scene name, label texts, sprite names and the
 * play count of each audio source. Each test starts with Open, which calls Host.Reset, seeds
 * Random with 7 and steps two frames before any assertion runs. Button handlers are invoked by
 * name through Press, while shop and selection items are hit by screen position through Tap, so a
 * renamed handler or a moved object fails here.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void Datos_first_start_stores_defaults_keeps_best_score_and_one_instance()
    {
        Open("mainMenu");
        var d = Get<datos>("datos");
        // The id must be exactly 32 decimal digits, and the tuple fixes the first-start defaults
        // for weapon, sound setting, level, robot and name.
        Assert.Matches("^[0-9]{32}$", d.getId());
        Assert.Equal(("arma0", 1, "scene01", "robot1", "Roboto"), (d.getArma(), d.getSonidos(), d.getNivel(), d.getRobot(), d.getNombre()));
        // setPuntuacion keeps the best value, so 50 then 20 leaves 50, while setMonedas adds, so
        // 100 then -30 gives 70.
        d.setPuntuacion(50);
        d.setPuntuacion(20);
        Assert.Equal(50, d.getPuntuacion());
        d.setMonedas(100);
        d.setMonedas(-30);
        Assert.Equal(70, d.getMonedas());
        Press("main", "cargarOpciones");
        Assert.Equal("menuOpciones", Scene);
        // After a scene change the same datos instance comes back and exactly one object named
        // datos exists, so loading a scene must not add a second one.
        Assert.Same(d, Get<datos>("datos"));
        Assert.Single(World.objects, o => o.name == "datos");
    }

    [Fact]
    public void Splash_loads_the_main_menu_after_its_wait()
    {
        Open("splash");
        // 1.9 s is short of the wait and 0.2 s more passes it, which places the splash delay
        // between 1.9 and 2.1 s of game time.
        Host.Run(1.9f);
        Assert.Equal("splash", Scene);
        Host.Run(0.2f);
        Assert.Equal("mainMenu", Scene);
    }

    [Theory]
    [InlineData("mainMenu")]
    [InlineData("menuOpciones")]
    public void Main_menu_shows_score_and_coins_and_its_buttons_load_scenes_with_the_button_sound(string menu)
    {
        // Each pair is a handler name and the scene it must load, and both menus must answer to
        // the whole set.
        var buttons = new[] { ("cargarOpciones", "menuOpciones"), ("cargarSeleccionRobots", "seleccionRobots"), ("cargarSeleccionNiveles", "seleccionNiveles"),
            ("cargarSeleccionArmas", "seleccionArmas"), ("cargarPodium", "podium"), ("cargarMenuPrincipal", "mainMenu") };
        foreach (var (method, scene) in buttons)
        {
            Open(menu);
            Get<datos>("datos").setPuntuacion(42);
            Get<datos>("datos").setMonedas(77);
            // Reloading the current menu through its own button makes the labels read the score
            // and coins stored just above.
            Press("main", menu == "mainMenu" ? "cargarMenuPrincipal" : "cargarOpciones");
            Assert.Equal(("BEST SCORE:42", "77"), (Text("distanciaMaxima"), Text("puntosTotales")));
            // The count is taken relative to before, because the reload press above may already
            // have played the button sound.
            int before = Plays("sonidoBoton");
            Press("main", method);
            Assert.Equal((scene, before + 1), (Scene, Plays("sonidoBoton")));
        }
        Open(menu);
        // On the first frame the loading scene shows with the menu music stopped, and the next
        // frame loads scene01, the default stored level.
        Find("main").SendMessage("empezarJuego");
        Host.Step();
        Assert.Equal("loading", Scene);
        Assert.False(Get<AudioSource>("musicaMenu").isPlaying);
        Host.Step();
        Assert.Equal("scene01", Scene);
        Open(menu);
        Press("main", "salirJuego");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void Sound_button_flips_the_setting_icon_music_and_button_sound()
    {
        Open("mainMenu");
        Assert.True(Get<AudioSource>("musicaMenu").isPlaying);
        // Sound setting 2 goes with the audio_no sprite and silent music, and setting 1 goes with
        // the audio sprite and playing music. While the setting is 2, loading a scene plays no
        // button sound.
        Press("btnSonidos", "pulsadoSonidos");
        Assert.Equal((2, "audio_no", false), (Get<datos>("datos").getSonidos(), Get<Image>("btnSonidos").sprite.name, Get<AudioSource>("musicaMenu").isPlaying));
        Press("main", "cargarOpciones");
        Assert.Equal(0, Plays("sonidoBoton"));
        Press("btnSonidos", "pulsadoSonidos");
        Assert.Equal((1, "audio", true), (Get<datos>("datos").getSonidos(), Get<Image>("btnSonidos").sprite.name, Get<AudioSource>("musicaMenu").isPlaying));
        Press("main", "cargarMenuPrincipal");
        Assert.Equal(1, Plays("sonidoBoton"));
    }

    [Fact]
    public void Menu_intro_sounds_on_the_first_starts_then_fast_forwards_and_the_background_moves()
    {
        Open("mainMenu");
        // On the first three starts, each reloaded through cargarMenuPrincipal, the intro animator
        // runs at speed 1 and tocarSonidos plays its sound once. On the fourth start the speed is
        // 1000000 and nothing plays.
        for (int start = 0; start < 3; start++)
        {
            Assert.Equal(1, Get<Animator>("intro").speed);
            Press("intro", "tocarSonidos");
            Assert.Equal(1, Plays("intro"));
            Press("main", "cargarMenuPrincipal");
        }
        Assert.Equal(1000000f, Get<Animator>("intro").speed);
        Press("intro", "tocarSonidos");
        Assert.Equal(0, Plays("intro"));

        // The menu camera advances 0.11 units per frame, checked to three decimals.
        float camera = Find("menuCamera").transform.position.x;
        Host.Step();
        Assert.Equal(camera + 0.11f, Find("menuCamera").transform.position.x, 3);
        // After 12 s there must be more than 100 cloned ground pieces tagged suelo, reaching over
        // 20 units ahead of the camera, along with coin and enemy clones and a scrolled background
        // texture offset.
        Host.Run(12);
        var pieces = GameObject.FindGameObjectsWithTag("suelo").Where(o => o.name == "suelo(Clone)").ToArray();
        Assert.True(pieces.Length > 100 && pieces.Max(o => o.transform.position.x) > Find("menuCamera").transform.position.x + 20);
        Assert.Contains(World.objects, o => o.name == "moneda(Clone)");
        Assert.Contains(World.objects, o => o.name.StartsWith("enemigo") && o.name.EndsWith("(Clone)"));
        Assert.True(Get<Renderer>("fondo").material.mainTextureOffset.x > 0);
        // A background object appears within 30 s, and its movement over one second matches its
        // Rigidbody2D x velocity to one decimal.
        Assert.True(Until(() => Find("objetoFondo(Clone)") != null, 30));
        var crossing = Find("objetoFondo(Clone)");
        float x = crossing.transform.position.x;
        Host.Run(1);
        Assert.NotEqual(x, crossing.transform.position.x);
        Assert.Equal(crossing.GetComponent<Rigidbody2D>().velocity.x, crossing.transform.position.x - x, 1);
    }

    [Fact]
    public void Selection_stores_the_tapped_item_and_highlights_it()
    {
        Open("seleccionRobots");
        // robot2 is stored with state 1 and the scene is reloaded, so no lock is built for it.
        Get<datos>("datos").setElemento("robot2", 1);
        Press("main", "cargarMenuPrincipal");
        Press("main", "cargarSeleccionRobots");
        Assert.Null(Find("candado-robot2"));
        // A tap stores the robot and swaps sprites: suffix a marks the selected item and suffix b
        // the others.
        Tap("robot2");
        Assert.Equal("robot2", Get<datos>("datos").getRobot());
        Assert.Equal(("menu-robot2a", "menu-robot1b"), (Get<SpriteRenderer>("robot2").sprite.name, Get<SpriteRenderer>("robot1").sprite.name));
        Press("main", "cargarMenuPrincipal");
        Assert.Equal("mainMenu", Scene);
        Press("main", "cargarSeleccionArmas");
        // From a fresh start the weapon screen shows distance and nut labels of 0.
        Assert.Equal(("Distancia Maxima: 0m", "Tuercas: 0"), (Text("distanciaMaxima"), Text("puntosTotales")));
        // textoActivo sits at x 85 while robot2 is chosen, and seleccionRobot1 stores robot1 and
        // moves it to x -107.
        Assert.Equal(new Vector3(85, -90, 0), Find("textoActivo").transform.localPosition);
        Press("main", "seleccionRobot1");
        Assert.Equal(("robot1", -107f), (Get<datos>("datos").getRobot(), Find("textoActivo").transform.localPosition.x));
        Assert.Equal("menu-arma0a", Get<SpriteRenderer>("arma0").sprite.name);
        Press("main", "cargarMenuPrincipal");
        Press("main", "cargarSeleccionNiveles");
        Assert.Equal("menu-scene01a", Get<SpriteRenderer>("scene01").sprite.name);
    }

    [Fact]
    public void Shop_spends_coins_for_a_lock_refuses_without_them_and_cancels_on_empty_space()
    {
        Open("seleccionRobots");
        var d = Get<datos>("datos");
        d.setMonedas(100);
        // Tapping a lock raises the confirm button 5 units above it and sets its price to 500.
        Tap("candado-robot2");
        var confirm = Find("btnConfirmarMenus");
        Assert.Equal((Find("candado-robot2").transform.position.y + 5, 500), (confirm.transform.position.y, confirm.GetComponent<scriptConfirmarMenu>().precio));
        // With 100 coins the purchase is refused: coins are unchanged and noCoins is scaled to (2,
        // 2, 1) at the confirm height.
        Tap("btnConfirmarMenus");
        Assert.Equal(100, d.getMonedas());
        Assert.Equal(new Vector3(2, 2, 1), Find("noCoins").transform.localScale);
        Assert.Equal(Find("candado-robot2").transform.position.y + 5, Find("noCoins").transform.position.y);
        // A tap on an empty pixel hides the confirm button.
        Tap(640, 100);
        Assert.False(confirm.activeInHierarchy);

        // 600 coins minus the 500 price leaves 200. The item state becomes 1, the coin label
        // updates, and the lock is gone now and after a reload.
        d.setMonedas(600);
        Tap("candado-robot2");
        Tap("btnConfirmarMenus");
        Assert.Equal((200, 1, "200"), (d.getMonedas(), d.estadoElemento("robot2"), Text("monedasTotalesMenus")));
        Assert.Null(Find("candado-robot2"));
        Press("main", "cargarMenuPrincipal");
        Press("main", "cargarSeleccionRobots");
        Assert.Null(Find("candado-robot2"));
        Assert.NotNull(Find("robot2"));
    }

    [Fact]
    public void Credits_and_back()
    {
        Open("mainMenu");
        Press("btnCreditos", "cargarCreditos");
        Assert.Equal("credits", Scene);
        Press("volver", "volver");
        Assert.Equal("mainMenu", Scene);
    }
}
