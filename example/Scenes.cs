// The host's part: engine scenes are not files, so a builder for each scene that the scripts load makes the
// objects they look up, by name, tag and layer, with the components they need (../shared/scenes.md).
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Pairs each scene name the scripts load with its builder. Program calls this once, before
    /// Host.Load("splash"). The two robot scenes share one builder, so both get the same objects.
    /// </summary>
    public static void Register()
    {
        Host.Scene("splash", () => Make("splash").With<splashScreen>(s => s.espera = 2));
        Host.Scene("mainMenu", MainMenu);
        Host.Scene("menuOpciones", Options);
        // The three selection screens differ only in these arguments. Traced through Selection,
        // robots become robot1 and robot2, with a lock of 500 on robot2. Levels become scene01 to
        // scene03, the names of the run scenes below, with locks of 400 and 800.
        Host.Scene("seleccionRobots", () => Selection("robot", 2, "selectRobot", "menuRobots", 500));
        Host.Scene("seleccionArmas", () => Selection("arma", 4, "selectArma", "menuArmas", 300));
        Host.Scene("seleccionNiveles", () => Selection("scene0", 3, "selectNivel", "menuNivel", 400));
        Host.Scene("podium", Podium);
        Host.Scene("credits", () => Make("volver").With<scriptBotonVolver>());
        Host.Scene("loading", () => { Make("datos").With<datos>(); Make("loading").With<loadingScene>(); });
        Host.Scene("scene01", () => Run(1));
        Host.Scene("scene02", () => Run(2));
        Host.Scene("scene03", () => Run(3));
        Host.Scene("scenerobot1", Robot);
        Host.Scene("scenerobot2", Robot);
    }

    /// <summary>
    /// The tag is set only when given, so other objects keep "Untagged". The parent is attached
    /// before localPosition is written, so x, y and z end up as offsets from the parent's position,
    /// not world coordinates.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = null, int layer = 0, GameObject parent = null)
    {
        var o = new GameObject(name) { layer = layer };
        if (tag != null) o.tag = tag;
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Returns the object, not the component, so calls chain. The set action runs after
    /// AddComponent returns. If AddComponent wakes the script (it does when the object is already
    /// awake and active), that happens before set assigns the fields.
    /// </summary>
    static GameObject With<T>(this GameObject o, Action<T> set = null) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        set?.Invoke(c);
        return o;
    }

    /// <summary>
    /// Solid unless trigger is passed, the reverse of Circle. offsetY moves the box's centre, so
    /// Box(2, 16, offsetY: -4) spans from 12 below the object to 4 above it.
    /// </summary>
    static GameObject Box(this GameObject o, float w, float h, bool trigger = false, float offsetY = 0) =>
        o.With<BoxCollider2D>(b => { b.size = new Vector2(w, h); b.isTrigger = trigger; b.offset = new Vector2(0, offsetY); });

    static GameObject Circle(this GameObject o, float r, bool trigger = true) =>
        o.With<CircleCollider2D>(c => { c.radius = r; c.isTrigger = trigger; });

    /// <summary>
    /// Resources.Load gives null for a missing file or for one that is not an image, and the cast
    /// keeps that null, so the renderer is left without a sprite.
    /// </summary>
    static Sprite Art(string path) => (Sprite)Resources.Load(path, typeof(Sprite));

    // datos and sonidosMenu stand in every menu scene; a second copy destroys itself.
    static void MenuCommon()
    {
        Make("datos").With<datos>();
        var sounds = Make("sonidosMenu").With<scriptMusicaMenu>();
        Make("musicaMenu", parent: sounds).With<AudioSource>();
        Make("sonidoBoton", parent: sounds).With<AudioSource>();
        // Tagged MainCamera and given a Camera, which is what Camera.main looks for. Pointer.Pixel
        // needs it to turn "tap NAME" into a pixel.
        Make("Main Camera", 0, 0, -10, "MainCamera").With<Camera>();
    }

    static void Scores()
    {
        Make("distanciaMaxima").With<Text>();
        Make("puntosTotales").With<Text>();
    }

    static void MainMenu()
    {
        MenuCommon();
        Make("main").With<ScriptMainMenu>();
        Scores();
        Make("btnSonidos").With<Image>().With<botonSonidos>();
        Make("btnCreditos").With<botonCreditos>();
        Make("intro").With<animationMenus>().With<Animator>().With<AudioSource>();
        // Has neither a Camera nor a tag, so Camera.main stays the Main Camera that MenuCommon
        // makes.
        Make("menuCamera", 0, 0, -10).With<scriptCamaraMenu>();
        // The menu's props wait at x -500, each on its own y, 10 apart. Only suelo is given a
        // layer besides its tag.
        Make("suelo", -500, -500, 0, "suelo", LayerMask.NameToLayer("suelo")).Box(2.2f, 2);
        Make("lateral", -500, -510, 0, "lateral").Box(2.2f, 1.8f);
        Make("moneda", -500, -520);
        Make("enemigo1", -500, -530, 0, "enemigo").With<mainEnemigo1>().With<scriptMovimientoEnemigo>().With<Animator>();
        Make("enemigo2", -500, -540, 0, "enemigo").With<mainEnemigo2>().With<scriptMovimientoDron>().With<Animator>();
        Make("terrain").With<scriptTerrenoMenus>();
        Make("fondo", 0, 0, 20).With<scriptParallaxMenu>().With<MeshRenderer>();
        Make("objetoFondo", -500, -550, 0, "objetosFondo").With<Rigidbody2D>(b => b.gravityScale = 0).With<SpriteRenderer>();
        Make("objetosFondo").With<scriptCrearObjetosFondo>();
    }

    static void Options()
    {
        MenuCommon();
        Make("main").With<ScriptMainMenus>();
        Scores();
        Make("btnSonidos").With<Image>().With<botonSonidos>();
    }

    // Items side by side, each but the first behind a lock (nearer the camera) that names it and its price.
    static void Selection(string prefix, int count, string tag, string folder, int price)
    {
        MenuCommon();
        // Every selection screen gets ScriptMenuCompras and controlMenus. The weapon screen adds
        // ScriptMenuArmas, the score texts and textoActivo; the others add ScriptMenuRobots.
        var main = Make("main").With<ScriptMenuCompras>().With<controlMenus>();
        if (tag == "selectArma")
        {
            main.With<ScriptMenuArmas>();
            Scores();
            Make("textoActivo").With<Text>(t => t.text = "^");
        }
        else main.With<ScriptMenuRobots>();
        Make("monedasTotalesMenus").With<Text>();
        Make("noCoins").With<scriptNoCoins>();
        // At z -2 it is nearer the camera than the locks (-1) and the items (0), and it sits far
        // below them at y -50.
        Make("btnConfirmarMenus", 0, -50, -2).With<scriptConfirmarMenu>().Box(3, 2);
        // Weapons count from 0 and the others from 1, which gives arma0 but robot1 and scene01.
        int first = tag == "selectArma" ? 0 : 1;
        for (int i = 0; i < count; i++)
        {
            string item = prefix + (i + first);
            // Centres the row on x 0 with a spacing of 8. A count of 4 gives -12, -4, 4, 12; 3
            // gives -8, 0, 8; 2 gives -4, 4.
            float x = (i - (count - 1) / 2f) * 8;
            Make(item, x, 0, 0, tag).With<SpriteRenderer>(s => s.sprite = Art("sprites/elemMenus/" + folder + "/menu-" + item + "b")).Box(4, 4);
            // The price grows with the index: with a price of 300, arma1 costs 300, arma2 600 and
            // arma3 900.
            if (i > 0) Make("candado-" + item, x, 0, -1, "candado").With<scriptCandado>(c => { c.objetoEscondido = item; c.valor = price * i; }).Box(4, 4);
        }
    }

    static void Podium()
    {
        MenuCommon();
        Make("main").With<scriptMenuPodium>().With<gestionPodium>().With<scriptEditarNombre>();
        Make("gestionRecords").With<gestionRecords>();
        Make("textoDistancia").With<Text>();
        // For btnToday this makes an object with a Button and a child named Today whose Text reads
        // TODAY; Substring(3) drops the "btn" prefix.
        foreach (var name in new[] { "btnToday", "btnWeek", "btnEver" })
            Make(name.Substring(3), parent: Make(name).With<Button>()).With<Text>(t => t.text = name.Substring(3).ToUpper());
        Make("lineaPodium", 0, 700).With<MeshRenderer>();
        Make("labelTapToChange").With<Animator>();
        Make("inputNombreRobot").With<InputField>();
        Make("menuNombre").With<scriptMenuNombre>().With<Animator>();
        Make("volver").With<scriptBotonVolver>();
    }

    static readonly string[] GameSounds = { "sonidoJuego", "sonidoGO", "sonidoDolor", "sonidoMinaRoja", "sonidoSaltar", "sonidoTocarSuelo",
        "sonidoCogerVida", "musicaMuerte", "sonidoCogerMoneda", "sonidoAlarmaDron", "sonidoExplosionRobot", "sonidoDisparo", "sonidoRecarga" };

    // scene01 to scene03. Templates wait far from the run, one to a place; sounds come before main so that the level tune is
    // ready when main starts it.
    static void Run(int level)
    {
        Make("datos").With<datos>();
        var sounds = Make("sonidosJuego").With<scriptMusicaJuego>();
        foreach (var s in GameSounds) Make(s, parent: sounds).With<AudioSource>();
        // Level 1 has no scene tune; levels 2 and 3 add sonidoEscenario2 and sonidoEscenario3.
        if (level > 1) Make("sonidoEscenario" + level, parent: sounds).With<AudioSource>();
        Make("main").With<main>().With<control>();
        // The camera starts at (9.5, 2.6, -10). Each object made below with parent: cam is placed
        // relative to it and follows its moves.
        var cam = Make("Main Camera", 9.5f, 2.6f, -10, "MainCamera").With<Camera>().With<scriptCamara>();
        Make("gestionRecords").With<gestionRecords>();
        Make("fondo", 0, 0, 30).With<scriptFondo>().With<Animator>();
        Make("fondoParallax", 0, 0, 40).With<scriptParallax>(p => p.velocidad = 0.001f).With<MeshRenderer>();
        Make("generarTerrenos").With<scriptTerreno>().With<crearSuelo>().With<crearPlataformas>();

        float y = 1000;
        // A local function sharing y: each call adds 10 before placing. So suelo lands at (-1000,
        // 1010), iniSuelo at (-1000, 1020), and so on. Without a layer name the object stays on
        // layer 0.
        GameObject Template(string name, string tag = null, string layer = null) => Make(name, -1000, y += 10, 0, tag, layer == null ? 0 : LayerMask.NameToLayer(layer));
        Template("suelo", "suelo", "suelo").Box(2, 16, offsetY: -4);
        Template("iniSuelo", "iniSuelo", "suelo").Box(2, 16, offsetY: -4);
        Template("finSuelo", "finSuelo", "suelo").Box(2, 16, offsetY: -4);
        Template("plataforma", "plataforma", "plataforma").Box(2, 1);
        Template("iniPlataforma", "iniPlataforma", "plataforma").Box(2, 1);
        Template("finPlataforma", "finPlataforma", "plataforma").Box(2, 1);
        Template("lateral", "lateral").Box(2, 2);
        // Pickups and mines take Circle's default and are triggers, whereas the ground and
        // platform boxes above are solid.
        Template("moneda", "moneda").With<scriptMonedas>().Circle(0.5f);
        Template("vida1", "vida").Circle(0.7f);
        Template("escudo").With<scriptEscudo>().Circle(0.7f).With<scriptFlotar>();
        Template("iman").With<scriptIman>().Circle(0.7f);
        Template("minaRoja").With<scriptMinaRoja>().Circle(0.7f);
        Template("minaBlanca").With<scriptMinaBlanca>().Circle(0.7f);
        Template("fuego", "fuego").Box(1, 1, true);
        Template("enemigo1", "enemigo").With<mainEnemigo1>().With<scriptMovimientoEnemigo>().With<buscaPersonaje>(b => b.direccion = -1)
            .With<Animator>().With<Rigidbody2D>(b => b.gravityScale = 0).Box(2, 2, true);
        var dron = Template("enemigo2", "enemigo").With<mainEnemigo2>().With<scriptMovimientoDron>().With<Animator>().With<Rigidbody2D>(b => b.gravityScale = 0).Circle(1);
        // Made with Make rather than Template, so aspas sits at the drone's own position, as its
        // child.
        Make("aspas", parent: dron).With<scriptApas>();
        Template("marcaMaximo");
        Template("edificio", "edificio").With<scriptEdificios>().With<SpriteRenderer>();
        // tagElementos names the tag given to the edificio template just above.
        Make("edificios", 0, 0, 0, "elemPlanoParallax").With<crearEdificios>(c =>
        {
            c.tagElementos = "edificio"; c.numElementosLista = 20; c.densidad = 50;
            c.distanciaMin = 20; c.distanciaMax = 25; c.minAltura = -2; c.maxAltura = 2; c.minZ = 20; c.maxZ = 30;
            c.aumentoMin = 1; c.aumentoMax = 2; c.minVelocidad = 2; c.maxVelocidad = 4;
        });
        foreach (var e in new[] { "explosionMonedas", "explosionRobot", "explosionMinaHumo", "explosionMina" })
            Template(e).With<scriptExplosionMonedas>().With<ParticleSystem>();
        Template("esquela");

        Make("marcador").With<Text>();
        Make("distancia").With<Text>();
        Make("txtMunicion").With<Text>();
        // The offset (11.47, 9.32, 10) from the camera puts it at world (20.97, 11.92, 0) at the
        // start.
        Make("vida", 11.47f, 9.32f, 10, "vidasRestantes", parent: cam).With<SpriteRenderer>();
        Make("noCoins").With<scriptNoCoins>();
        var menu = Make("menuReinicio").With<scriptMenuReinicio>().With<scriptMenuPausa>().With<Animator>();
        Make("yourscore", parent: menu).With<Text>();
        Make("mensajeReinicio", parent: menu).With<Text>();
        foreach (var b in new[] { "btnSeguir", "btnContinuar", "btnConfirmar" }) Make(b, parent: menu).With<Button>();
        var tutorial = Make("tutorial").With<scriptTutorial>();
        foreach (var b in new[] { "btnDerecha", "btnIzquierda", "btnEmpezar" }) Make(b, parent: tutorial);
        Make("txtEmpezar", parent: tutorial).With<Text>(t => t.text = "").With<Animator>();
        // The offset (-8.5, -9.1, 11) from the camera gives world (1, -6.5, 1) at the start, the
        // height at which Robot places the player.
        Make("arma", -8.5f, -9.1f, 11, "arma", parent: cam).With<scriptArma1>();
        Template("disparo").With<scriptDisparo>().With<Animator>().With<SpriteRenderer>().Box(1, 0.5f, true);
        // Behind the view: frees passed pieces for reuse; below the ground: the death net.
        Make("destructor", -22, -11, 10, parent: cam).With<scriptDestructor>().With<Rigidbody2D>(b => b.gravityScale = 0).Box(2, 30, true);
        // At the start the destructor's 2 by 30 trigger is centred at world (-12.5, -8.4), and
        // this 80-wide net at (9.5, -29.4). Both move with the camera.
        Make("redPersonaje", 0, -32, 10, parent: cam).Box(80, 2, true);
    }

    // The robot, standing on the first ground, with its coin detector (inside the robot's own circle, so that an enemy
    // looking for the robot meets the robot first); and the shield template.
    static void Robot()
    {
        // A gravityScale of 5 and Circle(1, false) make the robot a falling, solid body of radius
        // 1.
        var player = Make("player", 0, -6.5f, 0, "Player", LayerMask.NameToLayer("player"))
            .With<scriptPlayer>().With<Rigidbody2D>(b => b.gravityScale = 5).Circle(1, false).With<Animator>();
        Make("detectorMonedas", parent: player).With<scriptDetectorMonedas>().Circle(0.9f);
        // The shield template waits at (-1000, 900), apart from the run's templates, which start
        // at y 1010.
        Make("escudoPlayer", -1000, 900, 0, "escudoPlayer").With<scriptEscudoPlayer>().Circle(1.8f);
    }
}
