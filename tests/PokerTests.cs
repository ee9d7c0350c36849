using System.Collections.Generic;
using System.Linq;
using PokerGame;
using UnityEngine;
using Xunit;

// Part C, Poker (scene 9): a hand, pre-selected moves, auto-refill and the rules help, from the host
// against the stand-in server (table 5001, Asha 1001 against Ravi 1002).
public class PokerTests
{
    static string Click(string path) => "{\"action\":0,\"path\":\"" + path + "\"}";
    static string Button(string name) => Click("gamePlayButtons/" + name);

    // Logs in, opens the Poker lobby and PLAY NOW, and waits for the table to show Asha's seat.
    static HostSession AtTable(string script)
    {
        var s = new HostSession(script, 4);
        s.GuestLogin();
        s.Type(Click("POKER/buttonBG"));
        s.Until("Poker:PLAY NOW\n");
        s.Type(Click("Poker:PLAY NOW/buttonBG"));
        s.Until("playername : \"Asha\"");
        return s;
    }

    // The lines of the screen's first object with that name and of its children.
    static string Part(string screen, string name)
    {
        var lines = screen.Split('\n');
        int i = System.Array.FindIndex(lines, l => l.TrimStart() == name || l.TrimStart().StartsWith(name + " :"));
        if (i < 0) return "";
        int depth = lines[i].Length - lines[i].TrimStart().Length;
        var part = lines.Skip(i + 1).TakeWhile(l => l.Length - l.TrimStart().Length > depth);
        return string.Join("\n", new[] { lines[i] }.Concat(part)) + "\n";
    }

    static string[] Buttons(string screen) =>
        Part(screen, "gamePlayButtons").Split('\n').Where(l => l.EndsWith("Button")).Select(l => l.Trim()).ToArray();

    static string Move(HostSession s, int n)
    {
        for (int i = 0; i < 40 && s.Received(8388610).Count < n; i++) s.Screen(0.5f);
        return s.Received(8388610)[n - 1];
    }

    [Fact]
    public void AHandFromTheBlindsToTheWinnersBanner()
    {
        using var s = AtTable("poker-hand.json");
        Assert.Contains("\"gameId\":3,", s.Received(3145729)[0]);
        string turn = s.Until("raiseButton");
        Assert.Equal(9, HostSession.SceneOf(turn));
        Assert.Contains("smallBlindValue : \"5\"", turn);
        Assert.Contains("bigBlindValue : \"10\"", turn);
        Assert.Contains("pokerHand", Part(turn, "PokerPlayerView2"));       // Asha's hole cards
        Assert.Contains("dealerIcon", Part(turn, "PokerPlayerView1"));
        Assert.Contains("betType : \"Call\"", Part(turn, "betViews[1]"));     // Ravi called the big blind
        Assert.Contains("text : \"10\"", Part(turn, "betViews[2]"));
        Assert.Equal(new[] { "foldButton", "checkButton", "raiseButton" }, Buttons(turn));

        s.Type(Button("checkButton"));
        Assert.Contains("\"actionType\":8,\"betAmount\":0", Move(s, 1));
        string flop = s.Until("betButton");
        Assert.Contains("text : \"20\"", Part(flop, "PotHolder(Clone)"));
        Assert.Equal(3, Part(flop, "CommunityCards(Clone)").Split('\n').Count(l => l.Contains("pokerCards[")));

        s.Type(Button("betButton"));
        string slider = s.Screen(0.5f);
        Assert.Contains("minBetText : \"20\"", slider);
        Assert.Contains("maxBetText : \"200\"", slider);
        Assert.Contains("betActiveButton", Part(slider, "gamePlayButtons"));
        s.Type(Button("betActiveButton"));
        Assert.Contains("\"actionType\":13,\"betAmount\":20", Move(s, 2));

        Assert.Equal(new[] { "foldButton", "callButton", "raiseButton" }, Buttons(s.Until("callValue : \"20\"")));
        s.Type(Button("raiseButton"));
        s.Screen(0.5f);
        s.Type(Button("betActiveButton"));
        Assert.Contains("\"actionType\":6,\"betAmount\":60", Move(s, 3));
        s.Until("callValue : \"10\"");
        s.Type(Button("callButton"));
        Assert.Contains("\"actionType\":5,\"betAmount\":10", Move(s, 4));

        string turnCard = s.Until("allInValue : \"930\"");
        Assert.Equal(4, Part(turnCard, "CommunityCards(Clone)").Split('\n').Count(l => l.Contains("pokerCards[")));
        Assert.Equal(new[] { "foldButton", "checkButton", "allInButton" }, Buttons(turnCard));
        s.Type(Button("allInButton"));
        Assert.Contains("\"actionType\":7,\"betAmount\":930", Move(s, 5));

        string win = s.Until("Types[2]");                                   // banner of hand type 3
        Assert.Equal(5, Part(win, "CommunityCards(Clone)").Split('\n').Count(l => l.Contains("pokerCards[")));
        Assert.Contains("text : \"2,000\"", Part(win, "PotHolder(Clone)"));
        Assert.Contains("text : \"3,000\"", Part(s.Until("\"3,000\""), "PokerPlayerView2")); // the pot moved to Asha
        s.ServerSend("{\"classID\":8388624,\"receiverID\":5001,\"json\":{\"classID\":8388624,\"receiverID\":5001,\"playerID\":1001," +
            "\"gplayerID\":1001,\"updateBal\":2950,\"seatId\":3,\"refill\":false}}");
        Assert.Contains("text : \"2,950\"", Part(s.Until("\"2,950\""), "PokerPlayerView2"));
    }
}
