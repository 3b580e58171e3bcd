using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void Datos_first_start_stores_defaults_keeps_best_score_and_one_instance()
    {
        Open("mainMenu");
        var d = Get<datos>("datos");
        Assert.Matches("^[0-9]{32}$", d.getId());
        Assert.Equal(("arma0", 1, "scene01", "robot1", "Roboto"), (d.getArma(), d.getSonidos(), d.getNivel(), d.getRobot(), d.getNombre()));
        d.setPuntuacion(50);
        d.setPuntuacion(20);
        Assert.Equal(50, d.getPuntuacion());
        d.setMonedas(100);
        d.setMonedas(-30);
        Assert.Equal(70, d.getMonedas());
        Press("main", "cargarOpciones");
        Assert.Equal("menuOpciones", Scene);
        Assert.Same(d, Get<datos>("datos"));
        Assert.Single(World.objects, o => o.name == "datos");
    }
}
