using System.Linq;
using Xunit;

// Part C, Teen Patti (scene 5): the table reached from the Teen Patti lobby's PLAY NOW, played against
// a stand-in server script that holds the other players' moves (table 5001; Asha 1001 is the player).
public class TeenPattiTests
{
    static string Click(string path) => "{\"action\":0,\"path\":\"" + path + "\"}";

    // Logs in, opens the Teen Patti lobby and presses PLAY NOW; the script seats the player.
    static HostSession AtTable(string script)
    {
        var s = new HostSession(script, 4);
        s.GuestLogin();
        s.Type(Click("TEEN PATTI/buttonBG"));
        s.Until("PLAY NOW\n");
        s.Type(Click("PLAY NOW/buttonBG"));
        s.Until("== scene 5");
        return s;
    }

    // The lines of the named object and everything under it.
    static string Block(string screen, string name)
    {
        var lines = screen.Split('\n');
        int i = System.Array.FindIndex(lines, l => l.Trim() == name), indent = lines[i].Length - lines[i].TrimStart().Length;
        return string.Join("\n", lines.Skip(i).TakeWhile((l, k) => k == 0 || l.Length - l.TrimStart().Length > indent));
    }

    [Fact]
    public void AHandIsDealtSeenChaaledShownAndWon()
    {
        using var s = AtTable("teenpatti-hand.json");
        Assert.Contains("\"gameId\":1", s.Received(3145729)[0]);             // FindMeAGame
        string turn = s.Until("labelTxt : \"Blind\"");                       // dealt, the player's turn, blind
        Assert.Contains("playername : \"Asha\"", Block(turn, "PlayerView2")); // the player sits in chair 2
        Assert.Contains("text : \"250\"", Block(turn, "PlayerView2"));
        Assert.Contains("playername : \"Ravi\"", Block(turn, "PlayerView1"));
        Assert.Contains("playername : \"Meena\"", Block(turn, "PlayerView3"));
        Assert.Contains("text : \"30\"", Block(turn, "tablepot(Clone)"));     // three boots
        Assert.Contains("see", Block(turn, "PlayerView2"));

        s.Type(Click("PlayerView2/see"));
        string seen = s.Until("labelTxt : \"Chaal\"");
        Assert.Contains("cardFront[2]", Block(seen, "PlayerView2"));
        Assert.Single(s.Received(4194309));                                  // ShowCardsRequest to the table
        Assert.Contains("\"receiverID\":5001", s.Received(4194309)[0]);

        s.Type(Click("blindButton"));                                        // chaal at the stake shown
        string others = s.Until("showButton");                               // Meena packs, Ravi blinds, show offered
        Assert.Contains("\"actionType\":1,\"betAmount\":20", s.Received(4194306)[0]);
        Assert.Contains("text : \"60\"", Block(others, "tablepot(Clone)"));
        Assert.Contains("staticbettext : \"Blind\"", Block(others, "PlayerView1"));
        Assert.Contains("pack", Block(others, "PlayerView3"));

        s.Type(Click("showButton"));
        string won = s.Until("wintypetext : \"Trio\"");
        Assert.Contains("\"actionType\":4,\"betAmount\":20", s.Received(4194306)[1]);
        Assert.Contains("winningtext : \"80\"", Block(won, "PlayerView2"));
        Assert.Contains("cardFront[2]", Block(won, "PlayerView1"));          // the loser's cards shown

        string cleared = s.Until("Next game starts shortly");                // GameStatus 5
        Assert.Contains("text : \"310\"", Block(cleared, "PlayerView2"));    // ChangeSeatBalance
        Assert.DoesNotContain("cardFront", cleared);
        Assert.DoesNotContain("tablepot(Clone)", cleared);
        Assert.Contains("infoBar", cleared);
    }
}
