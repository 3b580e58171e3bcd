// Stand-in for the game's leaderboard server (not the real one): the three pages gestionRecords posts to, answered from
// memory. The game reaches it through http_proxy; the framework's server answers such proxy-form requests by their path.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace RecordsServer
{
    public static class Server
    {
        public static WebApplication Create(string[] args, Records records = null)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            records ??= new Records();
            app.MapPost("/records.php", (HttpRequest r) =>
            {
                records.Save(r.Form["id"], int.Parse(r.Form["puntuacion"]), r.Form["nombre"]);
                return "ok";
            });
            app.MapPost("/nombre.php", (HttpRequest r) =>
            {
                records.Rename(r.Form["id"], r.Form["nombre"]);
                return "ok";
            });
            app.MapPost("/podium.php", (HttpRequest r) => records.Podium(int.Parse(r.Form["vista"])));
            return app;
        }
    }

    /// <summary>Each id's best score, its name, and when that score was set.</summary>
    public class Records
    {
        readonly Dictionary<string, (int score, string name, DateTime when)> best = new Dictionary<string, (int, string, DateTime)>();

        public void Save(string id, int score, string name)
        {
            lock (best)
            {
                var now = DateTime.UtcNow;
                best[id] = best.TryGetValue(id, out var old) && old.score >= score ? (old.score, name, old.when) : (score, name, now);
            }
        }

        public void Rename(string id, string name)
        {
            lock (best) if (best.TryGetValue(id, out var old)) best[id] = (old.score, name, old.when);
        }

        public (int score, string name)? Of(string id)
        {
            lock (best) return best.TryGetValue(id, out var r) ? (r.score, r.name) : null;
        }

        /// <summary>The best ten of a view (1 today, 2 the last 7 days, 3 all), best first, as "id,name,score," triples.</summary>
        public string Podium(int view)
        {
            var now = DateTime.UtcNow;
            lock (best)
                return string.Concat(best.Where(r => view == 3 || (view == 1 ? r.Value.when.Date == now.Date : r.Value.when > now.AddDays(-7)))
                    .OrderByDescending(r => r.Value.score).Take(10).Select(r => r.Key + "," + r.Value.name + "," + r.Value.score + ","));
        }
    }
}
