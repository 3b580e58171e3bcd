// Stand-in for the game's leaderboard server (not the real one): start it with --urls http://127.0.0.1:PORT and point the
// game's http_proxy setting at it.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

var app = RecordsServer.Server.Create(args);
app.Start();
Console.WriteLine("records server stand-in listening on " + string.Join(", ", app.Urls));
app.WaitForShutdown();
