using System.Linq;
using Xunit;
using static HostSession;

// Part C, Teen Patti (scene 5): the table reached from the Teen Patti lobby's PLAY NOW, played against
// a stand-in server script that holds the other players' moves (table 5001; Asha 1001 is the player).
public class TeenPattiTests
{

    static HostSession AtTable(string script) => HostSession.AtTable(script, "TEEN PATTI", "PLAY NOW", "== scene 5");

    [Fact]
    public void AHandIsDealtSeenChaaledShownAndWon()
    {
        using var s = AtTable("teenpatti-hand.json");
        Assert.Contains("\"gameId\":1", s.Received(3145729)[0]);             // FindMeAGame
        string turn = s.Until(" see\n");                                    // dealt: the player may see the cards
        Assert.Contains("playername : \"Asha\"", Block(turn, "PlayerView2")); // the player sits in chair 2
        Assert.Contains("text : \"250\"", Block(turn, "PlayerView2"));
        Assert.Contains("playername : \"Ravi\"", Block(turn, "PlayerView1"));
        Assert.Contains("playername : \"Meena\"", Block(turn, "PlayerView3"));
        Assert.Contains("text : \"30\"", Block(turn, "tablepot(Clone)"));     // three boots
        Assert.Contains("labelTxt : \"Blind\"", Block(turn, "blindButton"));

        s.Type(Click("PlayerView2/see"));
        string seen = s.Until("labelTxt : \"Chaal\"");
        Assert.Contains("cardFront[2]", Block(seen, "PlayerView2"));
        Assert.Single(s.Received(4194309));                                  // ShowCardsRequest to the table
        Assert.Contains("\"receiverID\":5001", s.Received(4194309)[0]);

        s.Type(Click("blindButton"));                                        // chaal at the stake shown
        s.Until("showButton");                                               // Meena packs, Ravi blinds, show offered
        string others = s.Until("text : \"60\"");                            // the pot counts up
        Assert.Contains("\"actionType\":1,\"betAmount\":20", s.Received(4194306)[0]);
        Assert.Contains("text : \"60\"", Block(others, "tablepot(Clone)"));
        Assert.Contains("staticbettext : \"Blind\"", Block(others, "PlayerView1"));
        Assert.Contains("pack", Block(others, "PlayerView3"));

        s.Type(Click("showButton"));
        string won = s.Until("winningtext : \"80\"");                      // PotWinners, then the win flies in
        Assert.Contains("\"actionType\":4,\"betAmount\":20", s.Received(4194306)[1]);
        Assert.Contains("wintypetext : \"Trio\"", Block(won, "PlayerView2")); // winnerCardType 1
        Assert.Contains("cardFront[2]", Block(won, "PlayerView1"));          // the loser's cards shown

        string cleared = s.Until("Next game starts shortly");                // GameStatus 5
        Assert.Contains("text : \"310\"", Block(cleared, "PlayerView2"));    // ChangeSeatBalance
        Assert.DoesNotContain("cardFront", cleared);
        Assert.DoesNotContain("tablepot(Clone)", cleared);
        Assert.Contains("infoBar", cleared);
    }

    [Fact]
    public void TheBackMenuSwitchesTableThenLeavesToTheLobby()
    {
        using var s = AtTable("teenpatti-hand.json");
        s.Until("TableID = 5001");
        s.Type(Click("backMenuButton"));
        s.Until("txtSwitchTable : \"Switch Table\"");
        s.Type(Click("switchTableButton"));
        s.Until("TableID = 5002");                                           // SwitchTable 3145735 → table 5002
        string next = s.Until("playername : \"Kiran\"");                     // its seats
        Assert.Contains("\"receiverID\":5001", s.Received(3145735).Single()); // asked of the old table
        Assert.Contains("playername : \"Kiran\"", Block(next, "PlayerView1"));
        Assert.Contains("playername : \"Asha\"", Block(next, "PlayerView2"));

        s.Type(Click("backMenuButton"));
        s.Until("txtSwitchTable");
        s.Type(Click("exitToLobbyButton"));
        s.Until("== scene 4");                                               // LeaveTable → TakeToLobby
        Assert.Contains("\"receiverID\":5002", s.Received(4194314).Single());
    }

    [Fact]
    public void ASideShowIsAskedAndWonThenOneAskedOfThePlayerIsRejected()
    {
        using var s = AtTable("teenpatti-sideshow.json");
        Assert.DoesNotContain("sideshowTextGrp", s.Until("sideShowButton"));   // turn with side show offered, none asked yet
        s.Type(Click("sideShowButton"));
        string asked = s.Until("sideshowtext : \"Accept sideshow request from Meena?\"");
        Assert.Contains("\"actionType\":5,\"betAmount\":20", s.Received(4194306).Single());
        Assert.Contains("wintypetext : \"Trio\"", Block(asked, "PlayerView2")); // PotWinners with sideShow
        s.Type(Click("rejectbtn"));
        s.Until("SideShowLayer");
        Assert.Contains("\"fromUser\":3003,\"accepted\":0", s.Received(4194312).Single());
        string after = s.Screen(1);
        Assert.DoesNotContain("sideshowtext", after);
        Assert.DoesNotContain("sideshowTextGrp", after);                    // its flight is over
    }

    [Fact]
    public void TheInfoButtonOpensTheRulesHelp()
    {
        using var s = AtTable("teenpatti-table.json");
        s.Until("TableID = 5001");
        s.Type(Click("GameHeader(Clone)/infoButton"));                       // its bundle comes from the asset-server stand-in
        Assert.Matches("displayText\\[0\\] : \"No Limit\"\\s+displayText\\[1\\] : \"No Limit\"\\s+displayText\\[2\\] : \"4\"", Block(s.Until("InfoPopup(Clone)"), "InfoPopup(Clone)"));
    }

    // GameSeats.updateSeatsUI turns the server's five seats by Count / 2 - mySeat so the player sits in
    // chair 2: seat 1 → shift 1, seat 4 → shift -2, seat 2 → no change. The caller keeps its list when
    // RotateList answers null.
    [Theory]
    [InlineData(1, "4,0,1,2,3")]
    [InlineData(4, "2,3,4,0,1")]
    [InlineData(2, "0,1,2,3,4")]
    public void SeatsAreRotatedSoThePlayerSitsInChairTwo(int mySeat, string chairs)
    {
        var seats = new System.Collections.Generic.List<int> { 0, 1, 2, 3, 4 };
        var rotated = GamePlayConstants.RotateList(seats, seats.Count / 2 - mySeat) ?? seats; // a right turn is made in place
        Assert.Equal(chairs, string.Join(",", rotated));
        Assert.Equal(mySeat, rotated[2]);
    }
}
