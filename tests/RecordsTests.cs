/*
 * Starts an ASP.NET Core records server on a loopback port, backed by a Records object that the
 * tests seed and read, and routes the game's HttpClient requests to it through the default proxy.
 * Known opens the podium with PlayerPrefs that mark an id and best distance as already sent. Rows
 * groups the active podium text meshes into rows by y, top first, and cells by x, left to right,
 * so each row compares as one joined string. Web is used for these waits because the answers take
 * wall-clock time as well as frames.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using RecordsServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RecordsTests : IDisposable
{
    WebApplication app;
    readonly Records records = new Records();
    int port;

    // The records server stand-in on a loopback port, and the game's web requests pointed at it as http_proxy points them.
    void Serve(int at = 0)
    {
        // With port 0 the OS chooses a free port, and the bound port is read back from the first
        // URL so that Serve(port) can restart on the same one.
        app = Server.Create(new[] { "--urls", "http://127.0.0.1:" + at }, records);
        app.StartAsync().Wait();
        port = new Uri(app.Urls.First()).Port;
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
    }

    void Stop() { app.StopAsync().Wait(); app = null; }
    /// <summary>
    /// A server still running when the test ends is stopped here, since each test creates its own.
    /// </summary>
    public void Dispose() { if (app != null) Stop(); }

    static void Known(string id, int best) => Open("podium", () =>
    {
        PlayerPrefs.SetString("robotogo-id", id);
        PlayerPrefs.SetInt("robotogo-distancia", best);
        PlayerPrefs.SetInt("robotogo-enviados", 1);
        PlayerPrefs.SetInt("robotogo-nombreSubido", 1);
    });

    static TextMesh[][] Rows() => World.objects.Where(o => o.tag == "lineasPodium" && !o.removed).Select(o => o.GetComponent<TextMesh>())
        .GroupBy(t => t.transform.position.y).OrderByDescending(g => g.Key).Select(g => g.GroupBy(t => t.transform.position.x).Select(x => x.First()).OrderBy(t => t.transform.position.x).ToArray()).ToArray();

    static string Row(TextMesh[] row) => string.Join(" ", row.Select(t => t.text));

    [Fact]
    public void Podium_shows_own_best_rows_of_the_chosen_view_and_remembers_it()
    {
        Serve();
        records.Save("other", 200, "Ann");
        // A fresh start: the view's request goes out before the unsent score and name, each request reads its own
        // answer, and the next view shows the posted score.
        Open("podium");
        // With nothing stored, the own best shows 0.
        Assert.Equal("0", Text("textoDistancia"));
        Assert.True(Web(() => Rows().Length == 1 && !Host.Busy), string.Join("\n", Host.Errors) + " rows " + Rows().Length + " busy " + Host.Busy);
        Assert.Equal(new[] { "1 Ann 200" }, Rows().Select(Row));
        // Other players' rows use red 0 and normal style, while the own row below uses red 255,
        // green 80 and bold.
        Assert.All(Rows()[0], t => Assert.Equal((0, FontStyle.Normal), (t.color.r, t.fontStyle)));
        Assert.True(Get<Animator>("labelTapToChange").GetBool("primeraVez"));
        Text Label(string button) => Find(button).GetComponentInChildren<Text>();
        // The selected view's label has size 40 and green 111, and the other has size 35 and green
        // 0.
        Assert.Equal((40, 111, 35, 0), (Label("btnToday").fontSize, Label("btnToday").color.g, Label("btnEver").fontSize, Label("btnEver").color.g));
        // clickBtnEver stores view 3 and swaps the label sizes, and the all-time view lists the
        // posted own score of 0 as row 2.
        Press("main", "clickBtnEver");
        Assert.Equal((3, 40, 35), (Get<datos>("datos").getVistaRecords(), Label("btnEver").fontSize, Label("btnToday").fontSize));
        Assert.True(Web(() => Rows().Length == 2));
        Assert.Equal(new[] { "1 Ann 200", "2 Roboto 0" }, Rows().Select(Row));
        Assert.All(Rows()[1], t => Assert.Equal((255, 80, FontStyle.Bold), (t.color.r, t.color.g, t.fontStyle)));
        // Leaving and coming back keeps the Ever view, and primeraVez is no longer set on the
        // second visit.
        Press("volver", "volver");
        Press("main", "cargarPodium");
        Assert.Equal((40, 35), (Label("btnEver").fontSize, Label("btnToday").fontSize));
        Assert.True(Web(() => Rows().Length == 2));
        Assert.False(Get<Animator>("labelTapToChange").GetBool("primeraVez"));
    }

    [Fact]
    public void Rename_stores_and_sends_the_name_and_rebuilds_the_podium_and_an_empty_name_restores_it()
    {
        Serve();
        records.Save("me", 120, "Roboto");
        Known("me", 120);
        Assert.True(Web(() => Rows().Length == 1 && !Host.Busy));
        Host.Step(); // the view's answers are read before the rename, as the example waits for answers
        Press("menuNombre", "entrarMenu");
        Assert.True(Get<Animator>("menuNombre").GetBool("entrarMenu"));
        // The new name is stored in datos, sent to the server and shown in the rebuilt row. The
        // Web result is not asserted because the next line checks it.
        Press("main", "nuevoNombreRobot", "Robbie");
        Assert.Equal("Robbie", Get<datos>("datos").getNombre());
        Web(() => Rows().Length == 1 && Row(Rows()[0]) == "1 Robbie 120");
        Assert.Equal(new[] { "1 Robbie 120" }, Rows().Select(Row));
        Assert.Equal("Robbie", records.Of("me")?.name);
        // An empty name leaves the stored name unchanged and writes it back into the input field.
        Get<InputField>("inputNombreRobot").text = "";
        Press("main", "nuevoNombreRobot", "");
        Assert.Equal(("Robbie", "Robbie"), (Get<InputField>("inputNombreRobot").text, Get<datos>("datos").getNombre()));
        Press("menuNombre", "salirMenu");
        Assert.True(Get<Animator>("menuNombre").GetBool("salirMenu"));
    }

    [Fact]
    public void A_death_posts_the_score_and_one_that_fails_is_kept_and_resent_with_the_name_at_the_next_start()
    {
        Serve();
        // The server is started and then stopped, so the port is closed and the post made at death
        // fails.
        Stop();
        Level();
        Assert.True(Web(() => !Host.Busy)); // the start's own requests are answered before the run, as the example waits
        Go();
        Host.Run(1);
        Body.position = Find("redPersonaje").transform.position;
        var d = Get<datos>("datos");
        // getUltima holds the last score even when it is unsent, while enviados and nombreEnviado
        // stay 0 and the server has no record.
        Assert.True(Web(() => d.getUltima() > 0));
        int score = d.getUltima();
        Assert.Equal((0, 0, null), (d.getEnviados(), d.getNombreEnviado(), records.Of(d.getId())));

        // With the server back on the same port, the restart resends the kept score and the name,
        // and both flags become 1.
        Serve(port);
        Press("menuReinicio", "reiniciar");
        Assert.True(Web(() => d.getEnviados() == 1 && d.getNombreEnviado() == 1));
        Assert.Equal((score, "Roboto"), records.Of(d.getId()));

        // A longer second run posts a higher score, and enviados stays at 1.
        Go();
        Host.Run(2);
        Body.position = Find("redPersonaje").transform.position;
        Assert.True(Web(() => records.Of(d.getId())?.score > score));
        Assert.True(Web(() => d.getEnviados() == 1));
    }
}
