using Xunit;

// Part B: what sits around the games in the main lobby (bonuses, settings, rate us, conversion
// info, notices), from the host against the stand-in server.
public class LobbyBonusTests
{
    /// <summary>
    /// The doubled braces are string.Format escapes, so Tap(s, "x") types {"action":0,"path":"x"},
    /// the same line HostSession.Click builds.
    /// </summary>
    const string Click = "{{\"action\":0,\"path\":\"{0}\"}}";
    /// <summary>
    /// Tap only writes a line to the host's input. The click takes effect when a later Screen or
    /// Until call runs the loop.
    /// </summary>
    static void Tap(HostSession s, string path) => s.Type(string.Format(Click, path));

    [Fact]
    public void TimedBonusIsClaimedOnEntryAndFromTheBonusButton()
    {
        // The using declaration disposes the session at the end of the test, which kills both the
        // host and the server processes.
        using var s = new HostSession("bonus-lobby.json", 4);
        // GuestLogin returns the main lobby as soon as scene 3 shows. The bonus popup appears
        // later, so the screen is read again by waiting for it.
        string lobby = s.GuestLogin();
        lobby = s.Until("BonusPopup(Clone)");
        Assert.Contains("chipstext : \"1,500\"", lobby);
        Assert.Contains("hammertext : \"3\"", lobby);
        Assert.Contains("\"gameId\":0", s.Received(2097157)[0]); // Claim, sent because lastbonustime is due
        // The second claim comes from this tap. Screen(1) runs one engine second so the click is
        // handled and the frame reaches the server log before the count is checked.
        Tap(s, "BonusItem(Clone)/bonusBtn");
        s.Screen(1);
        Assert.Equal(2, s.Received(2097157).Count);
    }

    [Fact] // a player with no bonus list yet: the claimed bonus is kept and shown
    public void TimedBonusIsShownWhenTheLoginBringsNoBonusList()
    {
        // Variant writes a temporary copy of the script without the bonusInfo entry. If the quoted
        // text stops matching the script exactly, Replace leaves the copy unchanged and the test
        // runs the unmodified script.
        using var s = new HostSession(HostSession.Variant("bonus-lobby.json", "\"bonusInfo\": { \"entityType\": 3, \"elementType\": 12, \"messageType\": 0, \"jsonObj\": [] },", ""), 4);
        s.GuestLogin();
        Assert.Contains("chipstext : \"1,500\"", s.Until("BonusPopup(Clone)"));
    }

    [Fact]
    public void RateUsFollowsTheBonusAndSendsFewStarsToFeedback()
    {
        using var s = new HostSession("bonus-lobby.json", 4);
        s.GuestLogin();
        string rating = s.Until("RatingPopup(Clone)");          // the daily bonus closes → PopupRequest → PopupList RATE_US
        Assert.Contains("\"contextType\":0", s.Received(2097262)[0]);
        Assert.Contains("star5", rating);
        Tap(s, "star2");
        Tap(s, "submitButton");
        s.Screen(2);
        // Assert.Single requires exactly one OpenURL line for the form. %3D is the percent-encoded
        // "=", so "r%3D2" is r=2 from the two-star tap.
        Assert.Contains("r%3D2", Assert.Single(s.Printed("[engine] OpenURL https://docs.google.com/forms")));
        // Screen() with no wait reads the screen without advancing the engine.
        Assert.DoesNotContain("RatingPopup(Clone)", s.Screen());
        Tap(s, "LobbyHeader(Clone)/rateUsButton");
        Assert.Contains("RatingPopup(Clone)", s.Screen(1));
    }

    [Fact]
    public void SettingsTogglesStayOnReopeningAndAboutOpensTheTerms()
    {
        using var s = new HostSession("bonus-lobby.json", 4);
        s.GuestLogin();
        Tap(s, "LobbyHeader(Clone)/settingsButton");
        string settings = s.Screen(1);
        Assert.Contains("soundOnImg", settings);
        Assert.Contains("vibrationOnImg", settings);
        // The three taps are queued as separate input lines and handled in this order before the
        // close tap.
        foreach (string b in new[] { "SoundOnButton", "VibrationOnButton", "AutoRefillOnButton" }) Tap(s, b);
        Tap(s, "SettingsPopup(Clone)/PopupPrefab(Clone)/closeButton");
        Assert.DoesNotContain("SettingsPopup(Clone)", s.Screen(1));
        Tap(s, "LobbyHeader(Clone)/settingsButton");
        settings = s.Screen(1);
        foreach (string off in new[] { "soundOffImg", "vibrationOffImage", "autoRefillOffImg" }) Assert.Contains(off, settings);
        Assert.DoesNotContain("soundOnImg", settings);
        Tap(s, "aboutButton");
        Assert.Contains("messageOneText : \"v1.0\"", s.Screen(1));
        Tap(s, "termsButton");
        // Half an engine second is enough here for the About popup to close after the terms tap.
        Assert.DoesNotContain("AboutUsPopup(Clone)", s.Screen(0.5f));
        Assert.Single(s.Printed("[engine] OpenURL https://www.tablegames.example/html/terms-of-service.html"));
        Tap(s, "LobbyHeader(Clone)/settingsButton");
        Tap(s, "supportButton");
        s.Screen(1);
        // The check pins the end of the percent-encoded mail subject, so any change to the
        // subject's wording or encoding fails it.
        Assert.EndsWith("Support%20%28UCC%29%20-%20ID%3A%20%2F1001", Assert.Single(s.Printed("[engine] OpenURL mailto:help@cardsupport.example?subject=")));
    }

    [Fact]
    public void ConversionRatesShowOnEntryAndFromTheInfoButton()
    {
        using var s = new HostSession("bonus-lobby.json", 4);
        s.GuestLogin();
        string popup = s.Until("ConversionPopup(Clone)");            // the lobby's own request, answered type 2
        // The first conversion frame, with type 0, comes from the lobby's own request. The info
        // button's request, with type 1, is the second frame.
        Assert.Contains("\"type\":0", s.Received(2097387)[0]);
        Assert.Contains("schipAmnt : \"1,000  x 1\"", popup);
        Assert.Contains("sTotalChips : \"500\"", popup);
        Tap(s, "LobbyHeader(Clone)/infoButton");
        popup = s.Until("ConversionInfoPopup(Clone)");
        Assert.Contains("\"type\":1", s.Received(2097387)[1]);
        // 1000 coins at rates 0.5, 0.25 and 2 reduce to 2:1, 4:1 and 1:2.
        foreach (string t in new[] { "utpChip : \"2\"", "utpChipText : \"1\"", "urChip : \"4\"", "urChipText : \"1\"", "upChip : \"1\"", "upChipText : \"2\"" })
            Assert.Contains(t, popup);
    }

    [Fact]
    public void MegaBonusTagOnTheGameButtonCollectsTheBonus()
    {
        using var s = new HostSession("bonus-mega.json", 4);
        string lobby = s.GuestLogin();
        // Until waits one engine second at a time until the games-left counter reads 0, which
        // makes the tag collectable.
        lobby = s.Until("txtGameLeftNum : \"0\"");                    // 3 of 3 games played: collectable
        Assert.Contains("txtGames : \"Games\"", lobby);
        Tap(s, "TEEN PATTI/megaBonusTag/bottomTagBtn");
        string got = s.Until("MegaBonusGotBonusPopup(Clone)");
        // Exactly one claim request may go out for the single tap.
        Assert.Single(s.Received(2097398));                             // MegaBonusClaimRequest
        Assert.Contains("chipAmount : \"5,000\"", got);
        Assert.Contains("_headerText : \"Teenpatti Mega Bonus\"", got);
    }

    [Fact] // once the target is reached the tag stays to collect after the deadline passes
    public void MegaBonusTagCollectsAfterTheDeadline()
    {
        // The shortened timeLeft lets the deadline pass during the five engine seconds that
        // Screen(5) runs, so the tap happens after the deadline.
        using var s = new HostSession(HostSession.Variant("bonus-mega.json", "\"timeLeft\": 3600000", "\"timeLeft\": 3000"), 4);
        s.GuestLogin();
        s.Until("txtGameLeftNum : \"0\"");
        s.Screen(5);
        Tap(s, "TEEN PATTI/megaBonusTag/bottomTagBtn");
        s.Until("MegaBonusGotBonusPopup(Clone)");
    }

    [Fact]
    public void ReturningBonusShowsTheDaysAndClaimsToday()
    {
        using var s = new HostSession("bonus-notices.json", 4);
        s.GuestLogin();
        string popup = s.Until("ReturningBonusPopup(Clone)");
        foreach (string t in new[] { "pastDayCount : \"Day 1\"", "futureDayCount : \"Day 2\"", "dayTypeText : \"Today\"", "futureChipAmt : \"2K\"", "dayTypeText : \"Tomorrow\"" })
            Assert.Contains(t, popup);
        Tap(s, "ReturningBonusPopup(Clone)/PopupPrefab(Clone)/popupView/collectBtn");
        // The collect tap turns the popup into a winnings view showing 2,000. The claim frame
        // carries day 2's chips and hammers.
        Assert.Contains("winningAmt : \"2,000\"", s.Screen(1));
        string claim = Assert.Single(s.Received(2097392));
        Assert.Contains("\"dayCounter\":2,\"bonusChips\":2000,\"bonusHammers\":1", claim);
        Tap(s, "okButton");
        Assert.DoesNotContain("ReturningBonusPopup(Clone)", s.Screen(1));
        // This is checked after okButton closes the popup, so a second claim on close would make
        // Assert.Single fail.
        Assert.Single(s.Received(2097392));                             // closing does not claim again
    }

    [Fact]
    public void MobileNumberAndOtpEarnTheNumberBonus()
    {
        using var s = new HostSession("bonus-notices.json", 4);
        s.GuestLogin();
        // Both frames are pushed in this order while the lobby shows: first the feature switch,
        // then the verification popup's content.
        s.ServerSend("{\"classID\":2097283,\"json\":{\"classID\":2097283,\"mobileVerificationEnabled\":true}}"); // ABFeatures
        s.ServerSend("{\"classID\":2097424,\"json\":{\"classID\":2097424,\"title\":\"Verify\",\"buttonText\":\"Get OTP\",\"image\":\"mv\"," +
            "\"consentCheckboxText\":\"Send me offers\",\"TermsAndConditionsURL\":\"\",\"actionType\":1,\"bonusAmt\":3000}}");
        Assert.Contains("txtSendOtp : \"Get OTP\"", s.Until("NumberFetchingPopup(Clone)"));
        // The host's input command fills the named input field with the number before the send
        // tap.
        s.Type("input inputMobileNumber 9876543210");
        Tap(s, "sendOtpButton");
        Assert.Contains("txtTitle : \"Enter the code sent to your phone\"", s.Until("OtpPopup(Clone)"));
        // The first verification frame carries the phone number with OTP 0 and type 1. The frame
        // at index 1 repeats it with the typed code and type 2.
        Assert.Contains("\"phoneNumber\":9876543210,\"checkBoxStatus\":true,\"oneTimePassword\":0,\"verificationType\":1", s.Received(2097425)[0]);
        s.Type("input inputOTP 4321");
        Tap(s, "verifyButton");
        string bonus = s.Until("BonusPopup(Clone)");
        Assert.Contains("\"oneTimePassword\":4321,\"verificationType\":2", s.Received(2097425)[1]);
        Assert.Contains("chipstext : \"3,000\"", bonus);
        Assert.DoesNotContain("OtpPopup(Clone)", bonus);
    }

    [Fact]
    public void AdhocNoticeOpensWithItsButtonAndInstallOpensTheLink()
    {
        using var s = new HostSession("bonus-lobby.json", 4);
        s.GuestLogin();
        s.ServerSend("{\"classID\":2097287,\"json\":{\"classID\":2097287,\"image\":\"festival\",\"button1\":\"news_install\",\"button2\":\"na\"," +
            "\"action\":\"https://apps.example/festival\",\"minimize\":0,\"priority\":1,\"strRedirect\":\"TL\",\"label1\":\"news_install\",\"label2\":\"na\",\"showClose\":true}}");
        string notice = s.Until("AdhocZoom(Clone)");
        Assert.Contains("AdhocIcon(Clone)", notice);
        Assert.Contains("btn1 : \"Install\"", notice);                // label "news_install"; button 2 is "na"
        // A button whose label is "na" is not shown, so only btn1 appears.
        Assert.DoesNotContain("btn2", notice);
        Tap(s, "AdhocZoom(Clone)/PopupPrefab(Clone)/popupView/btn1");
        Assert.DoesNotContain("AdhocZoom(Clone)", s.Screen(1));
        Assert.Single(s.Printed("[engine] OpenURL https://apps.example/festival"));
        // After btn1 closes the zoomed notice, the icon stays in the lobby and reopens it.
        Tap(s, "AdhocIcon(Clone)");                                    // the icon opens the notice again
        Assert.Contains("btn1 : \"Install\"", s.Screen(1));
    }

    [Fact]
    public void TeenPattiLobbyShowsConversionJackpotBannerAndTheChosenAvatar()
    {
        using var s = new HostSession("bonus-tplobby.json", 4);
        s.GuestLogin();
        Tap(s, "TEEN PATTI/buttonBG");
        string lobby = s.Until("jackpotWinAmount");
        // first visit: 1 coin is 100 Teen Patti chips, the 5000 chips shown converted
        Assert.Contains("_headerText : \"Coin to Teen Patti Chip Conversion\"", lobby);
        Assert.Contains("convertedChipAMnt : \"100\"", lobby);
        Assert.Contains("totalConvertedChipAMnt : \"5,000\"", lobby);
        // the No Limit button's banner names the last jackpot winner
        Assert.Contains("nameOfWinner : \"Ravi WON\"", lobby);
        Assert.Contains("jackpotWinAmount : \"2,50,000\"", lobby);
        // AvatarList: the chosen avatar's name replaces the player's; its picture download fails
        Assert.Contains("playerName : \"Tiger\"", lobby);
        // Screen lines end with AppendLine's newline, which can include a carriage return.
        // Stripping it lets the check find playerImage with no text value after the name.
        Assert.Contains("playerImage\n", lobby.Replace("\r", ""));
    }

    /// <summary>
    /// The short form divides by the largest unit and keeps at most four characters. For example,
    /// 1500/1000 gives 1.5K, 250000/100000 gives 2.5L, and 123456789/10000000 = 12.3456789 is cut
    /// to 12.3Cr.
    /// </summary>
    [Theory]   // amounts as the bonus windows and day tiles show them (Indian grouping, K/L units)
    [InlineData(1500, "1,500", "1.5K")]
    [InlineData(250000, "2,50,000", "2.5L")]
    [InlineData(123456789, "12,34,56,789", "12.3Cr")]   // at most 4 characters of number
    public void BonusAmountsUseIndianGroupingAndUnits(long chips, string full, string shortForm)
    {
        // Indian grouping puts the first comma after three digits and every later comma after two,
        // as in 2,50,000.
        Assert.Equal(full, ConversionUtility.getLocalizedNumber(chips));
        Assert.Equal(shortForm, ConversionUtility.getNormalizedNumber(chips, 2, 4));
    }

    [Fact]  // conversion rates are shown as the smallest whole coin:chip ratio of 1000 coins
    public void ConversionRatesReduceByTheGreatestCommonDivisor()
    {
        // Dividing 1000 coins and the chips by their GCD gives the shown ratio: 1000:500 becomes
        // 2:1, 1000:250 becomes 4:1, and 1000:2000 becomes 1:2.
        Assert.Equal(500, ConversionUtility.GCD(1000, 500));
        Assert.Equal(250, ConversionUtility.GCD(1000, 250));
        Assert.Equal(1000, ConversionUtility.GCD(1000, 2000));
    }
}
