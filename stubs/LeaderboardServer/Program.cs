// Stand-in for the game's score server (http://leaderboard.example/leaderboard/bowling3d/...
// and http://scores.example/leaderboard/bowling3d/...). A game's server is not rebuilt: this one
// holds the players in memory, for the example and the tests, and answers each page the way the
// scripts parse it (LeaderBoardManager, ProfileScript, CreateProfile, WorldRankOfPlayer).
// The game reaches it through http_proxy, so requests come in proxy form; routes use the path only.
// Start: dotnet run --project stubs/LeaderboardServer -- --urls http://127.0.0.1:5080
using System.Security.Cryptography;
using System.Text;

const string SecretKey = "YOUR_SECRET_KEY"; // as in CreateProfile.cs
const int PageSize = 8;                      // rows per leaderboard page in LeaderBoardManager

var players = new List<Player>();            // guarded by lock (players)
var nextId = 1;

var app = WebApplication.CreateBuilder(args).Build();
var page = app.MapGroup("/leaderboard/bowling3d");

// Best first; equal scores keep the order of joining, so every player has a distinct rank.
List<Player> Ranked() => players.OrderByDescending(p => p.Score).ThenBy(p => p.Id).ToList();
Player? Find(string? uid) => players.Find(p => p.Uid == uid);
object Row(Player p, int rank, int total) =>
    new { id = p.Id, name = p.Name, score = p.Score, uid = p.Uid, country = p.Country, rank, total };
object Rows(List<Player> ranked, int from) => new
{
    scores = ranked.Skip(from).Take(PageSize).Select((p, i) => Row(p, from + i + 1, ranked.Count)).ToList()
};

// CreateProfile.PostScores: hash = MD5 (lower-case hex) of name + score + secret key.
page.MapGet("/addscore.php", (string? uname, string? uscore, string? ucountry, string? hash, string? uid) =>
{
    if (uname is null || !long.TryParse(uscore, out var score) || ucountry is null || string.IsNullOrEmpty(uid))
        return Results.BadRequest("missing parameters");
    var expected = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(uname + uscore + SecretKey)));
    if (!string.Equals(hash, expected, StringComparison.Ordinal))
        return Results.StatusCode(StatusCodes.Status403Forbidden);
    lock (players)
    {
        var p = Find(uid);
        if (p is null) players.Add(p = new Player { Id = nextId++, Uid = uid });
        p.Name = uname; p.Score = score; p.Country = ucountry;
    }
    return Results.Text("ok");
});

// scoreupdate.php and levelupdate.php change one value of a registered player.
IResult Update(string? uid, Action<Player> set)
{
    lock (players)
    {
        var p = Find(uid);
        if (p is null) return Results.Text("no such player", statusCode: 404);
        set(p);
    }
    return Results.Text("ok");
}
page.MapGet("/scoreupdate.php", (string? uid, long uscore) => Update(uid, p => p.Score = uscore));
page.MapGet("/levelupdate.php", (string? uid, int ulevel) => Update(uid, p => p.Level = ulevel));

// Deleting a player who is not there leaves nothing to delete: answered as done, like the SQL DELETE.
page.MapGet("/deleteplayer.php", (string? uid) =>
{
    lock (players) players.RemoveAll(p => p.Uid == uid);
    return Results.Text("ok");
});

// The player's own row; an unknown player gets an empty list (the scripts then show no rank).
page.MapGet("/my_rank.php", (string? uid) =>
{
    lock (players)
    {
        var ranked = Ranked();
        var i = ranked.FindIndex(p => p.Uid == uid);
        return Results.Json(new { scores = i < 0 ? [] : new List<object> { Row(ranked[i], i + 1, ranked.Count) } });
    }
});

// First page of the individual board (LeaderBoardManager shows it as ranks 1..8).
page.MapGet("/rec.php", (string? uid) =>
{
    lock (players) return Results.Json(Rows(Ranked(), 0));
});

// pos is the 0-based offset: LeaderBoardManager sends pos = 8, 16, ... and numbers the rows pos+1, pos+2, ...
page.MapGet("/next.php", (int pos) =>
{
    lock (players) return Results.Json(Rows(Ranked(), Math.Max(0, pos)));
});

page.MapGet("/ranking.php", (string? uid) =>
{
    lock (players)
    {
        var i = Ranked().FindIndex(p => p.Uid == uid);
        return i < 0 ? Results.Text("no such player", statusCode: 404) : Results.Text((i + 1).ToString());
    }
});

page.MapGet("/nationaljson.php", (string? ucountry) =>
{
    lock (players)
    {
        var national = Ranked().Where(p => p.Country == ucountry)
            .Select(p => new { name = p.Name, country = p.Country, score = p.Score, level = p.Level }).ToList();
        return national.Count == 0 ? Results.Text("404") : Results.Json(new { national });
    }
});

page.MapGet("/internationaljson.php", () =>
{
    lock (players)
    {
        var international = players.GroupBy(p => p.Country)
            .Select(g => new { country = g.Key, players = g.Count(), points = g.Sum(p => p.Score) })
            .OrderByDescending(c => c.points).ThenBy(c => c.country, StringComparer.Ordinal).ToList();
        return Results.Json(new { international });
    }
});

app.Run();

class Player
{
    public int Id;
    public string Uid = "", Name = "", Country = "";
    public long Score;
    public int Level = 1; // until levelupdate.php reports one; the game starts at level 1
}
