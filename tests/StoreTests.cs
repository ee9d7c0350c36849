/*
 * Drives the client through the store, deal, video-ad and free-chips flows from the main lobby.
 * Each StoreTests case starts a HostSession on a named server script, logs in as a guest through
 * Lobby, then clicks paths or pushes server frames with ServerSend. It checks the rendered screen
 * text and the client frames the server received, looked up by class ID. StorePaidPurchaseTests
 * instead share the collection's in-process client, drive AutomationInput directly, and must log
 * out at the end so the collection's next test again begins at sign-in.
 */
using System;
using System.IO;
using UnityEngine.Purchasing;
using Xunit;
using static HostSession;

// Part B, store and free chips (jobs 20-23, 44): from the main lobby after guest login.
public class StoreTests
{

    /// <summary>
    /// Returns a session already in the main lobby, so every test here starts from the same screen.
    /// </summary>
    static HostSession Lobby(string script)
    {
        var s = new HostSession(script, 4);
        s.Until(HostSession.SignIn);
        s.Type(Click("SigninController/guestLoginBtn"));
        // Polls one second at a time, at most 30 times, until a screen is in scene 3 and shows the
        // buy button. Scene 3 alone is not enough, because the lobby's buttons may not be built
        // yet.
        for (int i = 0; i < 30; i++)
            if (s.Screen(1) is string lobby && HostSession.SceneOf(lobby) == 3 && lobby.Contains("BuyNowGrp(Clone)")) return s;
        throw new TimeoutException("no main lobby");
    }

    [Fact]
    public void StoreListsTheShopAndADeclinedPurchaseShowsTryAgainWhichOrdersAgain()
    {
        using var s = Lobby("store.json");
        s.Type(Click("MainLobbyController/layer1/BuyNowGrp(Clone)"));
        // The first store item priced 99 with 12,000 chips is the one tapped below as
        // storeItems[0].
        string store = s.Screen(2);
        Assert.Contains("txtBuyBtnPrice : \"99\"", store);
        Assert.Contains("txtChipCount : \"12,000\"", store);
        s.Type(Click("popupView/storeItems[0]"));
        Assert.Contains("tryAgainBut", s.Until("TransactionFailed(Clone)"));
        Assert.Contains("\"productId\":11", s.Received(2097234)[0]);
        Assert.Contains("\"status\":2", s.Received(2097165)[0]);          // the billing stand-in declined
        // Try Again must send a fresh order (2097234) rather than reuse the first one, which the
        // count of two below checks.
        s.Type(Click("tryAgainBut"));
        s.Screen(2);
        Assert.Equal(2, s.Received(2097234).Count);                         // Try Again asked for a new order
        Assert.Equal(2, s.Received(2097165).Count);                         // and was declined again
    }

    [Fact]
    public void StorePromotionTagsTheOpenStoreAndOpensThePromoPopup()
    {
        using var s = Lobby("store.json");
        s.Type(Click("MainLobbyController/layer1/BuyNowGrp(Clone)"));
        s.Until("txtBuyBtnPrice");
        // The duration is in milliseconds: 18,000,000 / 3,600,000 = 5, the "5 hours" asserted on
        // the store text. The store must already be open, because the tag is checked on that open
        // store.
        s.ServerSend("{\"classID\":2097296,\"json\":{\"classID\":2097296,\"header\":\"h\",\"message\":\"m\",\"duration\":18000000," +
            "\"graphicId\":2,\"rightessage\":\"r\",\"enablePopup\":2}}");             // 5 hours, popup always
        string promo = s.Until("StorePromo");
        Assert.Contains("storeTxt : \"5 hours\"", promo);
        Assert.Contains("storePromTag", promo);
    }

    [Fact]
    public void LowBalanceStoreInTheRummyLobbyShowsNotEnoughChipsWhoseButtonAsksTheShopForRummy()
    {
        using var s = Lobby("lobby.json");
        s.Type(Click("RUMMY/buttonBG"));
        s.Until("RummyLobbyController");
        // The product in this shop frame carries gameId 2. The buy button's request (2097232) must
        // echo the same gameId, and Assert.Single also proves it is sent only once.
        s.ServerSend("{\"classID\":2097236,\"json\":{\"classID\":2097236,\"status\":1,\"shopDetails\":{\"entityType\":3,\"elementType\":12," +
            "\"messageType\":0,\"jsonObj\":[{\"chips\":5000,\"price\":99,\"productId\":11,\"gameId\":2}]}}}");
        s.Until("notEnoughChipsPrefab(Clone)");
        s.Type(Click("notEnoughChipsPrefab(Clone)/PopupPrefab(Clone)/popupView/buyBtn"));
        s.Screen(1);
        Assert.Contains("\"gameId\":2", Assert.Single(s.Received(2097232)));
    }

    [Fact]
    public void VideoAdButtonPlaysTheAdAndTheRewardPopupShowsTheChips()
    {
        using var s = Lobby("videoad.json");
        // Gives the lobby's start-up time to send its one VideoToShowReq before anything is
        // clicked.
        s.Screen(1.5f);
        Assert.Single(s.Received(2097310));                                 // VideoToShowReq on lobby start
        s.Type(Click("MainLobbyController/layer1/VideoAdsLobbyBtn(Clone)"));
        string popup = s.Until("AwesomeVideoAdsPopup(Clone)");
        Assert.Single(s.Received(2097307));                                 // AdvVideoCompleteRequest after the reward
        Assert.Contains("chipAmount : \"2,500\"", popup);
        s.Screen(2);
        // A second ad from the reward popup must send a second completion, raising the 2097307
        // count from one to two.
        s.Type(Click("AwesomeVideoAdsPopup(Clone)/PopupPrefab(Clone)/popupView/videoAdButton")); // another ad
        s.Screen(1);
        Assert.Equal(2, s.Received(2097307).Count);
    }

    [Fact]
    public void TargetDealPopupShowsTheOfferBuysThroughTheStoreAndItsButtonGoesWhenItExpires()
    {
        using var s = Lobby("deal.json");
        // dealExpiryTime 6000 is milliseconds, so the deal lasts 6 s. Screen(6) at the end runs
        // past it, and the lobby's dealBtn must be gone by then. Price 49 shows as "Rs.49" and
        // badge "50" as "+50".
        s.ServerSend("{\"classID\":2097293,\"json\":{\"classID\":2097293,\"dealId\":5,\"header\":\"h\",\"message\":\"m\",\"chips\":20000," +
            "\"price\":49,\"badgeMessage\":\"50\",\"prodId\":21,\"dealExpiryTime\":6000,\"specialImage\":\"na\"}}");   // expires in 6 s
        string deal = s.Until("totalchipstext : \"20,000\"");
        Assert.Contains("amounttext : \"Rs.49\"", deal);
        Assert.Contains("percenttext : \"+50\"", deal);
        Assert.Contains("TargetedDealFeature(Clone)\n      dealBtn", deal);
        s.Type(Click("targetdealpopup(Clone)/PopupPrefab(Clone)/popupView/buyBtn"));
        s.Until("TransactionFailed(Clone)");
        Assert.Contains("\"productId\":21", s.Received(2097234)[0]);
        Assert.DoesNotContain("TargetedDealFeature(Clone)\n      dealBtn", s.Screen(6));
    }

    [Fact]
    public void ContextualDealInTheRummyLobbyShowsTheOfferBuysThroughTheStoreAndGoesWhenItExpires()
    {
        using var s = Lobby("lobby.json");
        s.Type(Click("RUMMY/buttonBG"));
        s.Until("RummyLobbyController");
        // The deal has both a price of 29 and an offerPrice of 25, and the popup text shows 25. It
        // also expires after 6000 ms, which the Screen(6) at the end outlasts.
        s.ServerSend("{\"classID\":4194348,\"json\":{\"classID\":4194348,\"isPreviousDealFlush\":true,\"DealContextList\":{\"entityType\":3," +
            "\"elementType\":12,\"messageType\":0,\"jsonObj\":[{\"dealId\":7,\"header\":\"h\",\"message\":\"m\",\"chips\":9000,\"price\":29," +
            "\"offerPrice\":25,\"badgeMessage\":\"0\",\"prodId\":31,\"dealExpiryTime\":6000}]}}}");
        string deal = s.Until("totalchipstext : \"9,000\"");
        Assert.Contains("amounttext : \"Rs. 25\"", deal);                 // Rummy shows the offer price
        Assert.Contains("ContextualdealFeature(Clone)\n      dealBtn", deal);
        s.Type(Click("RummyLobbyContextualDealPopup(Clone)/PopupPrefab(Clone)/popupView/buyBtn"));
        s.Screen(1);
        Assert.Contains("\"productId\":31", s.Received(2097234)[0]);
        Assert.DoesNotContain("ContextualdealFeature(Clone)\n      dealBtn", s.Screen(6));
    }

    [Fact]
    public void FreeChipsOpensTheInvitePopupSharesAndAReferralCodeAddsChipsAfterAWrongOneDoesNot()
    {
        using var s = Lobby("freechips.json");
        s.Type(Click("MainLobbyController/layer1/FreeChips(Clone)"));
        string invite = s.Until("InviteFriendsPopUpIF(Clone)");
        // Opening Free Chips must request earn-chips data before the invite popup shows its
        // referral code.
        Assert.Contains("\"reqType\":1", s.Received(5242889)[0]);           // EarnChipsRequest
        Assert.Contains("refCodeSmall : \"1001\"", invite);
        s.Type(Click("whatsAppInviteImg"));
        s.Type(Click("claimRefBonusBtn"));
        s.Until("EnterCodePopUpIF(Clone)");
        Assert.Single(s.Received(2097305));                                 // InviteBounsRequest on sharing
        // Types into the code field. The refused code is still sent as request 5242891, but the
        // entry popup stays and no success popup follows.
        s.Type("input codeInputField NOPE");
        s.Type(Click("enterBtn"));
        string wrong = s.Screen(1);
        Assert.Contains("\"code\":\"NOPE\"", s.Received(5242891)[0]);
        Assert.Contains("EnterCodePopUpIF(Clone)", wrong);                  // a refused code only toasts
        Assert.DoesNotContain("SuccessfullChipsAddedPopUpIF", wrong);
        // The script accepts this code, so the success popup shows 3,000 chips. The invite view
        // then swaps the claim button for the large code text.
        s.Type("input codeInputField FRIEND7");
        s.Type(Click("enterBtn"));
        string added = s.Until("SuccessfullChipsAddedPopUpIF(Clone)");
        Assert.Contains("chipsAmount : \"3,000\"", added);
        Assert.Contains("refCodeTxtBig", added);                            // the claim button gives way to the code
        Assert.DoesNotContain("claimRefBonusBtn", added);
    }

    [Fact]
    public void ServerPopupListOpensTheInviteAndVideoAdPopupsAndAnInviteBonusShowsItsChips()
    {
        using var s = Lobby("freechips.json");
        // An empty receiverNames list, reused by both frames below.
        const string names = "\"receiverNames\":{\"entityType\":3,\"elementType\":11,\"messageType\":0,\"jsonObj\":[]}";
        // Each entry in popupMessages opens one popup, so both Until calls must find their popup.
        // The order of the two waits does not matter, since both popups stay up.
        s.ServerSend("{\"classID\":2097259,\"json\":{\"classID\":2097259,\"bonusAmt\":0," + names + ",\"popupMessages\":{\"entityType\":3," +
            "\"elementType\":12,\"messageType\":0,\"jsonObj\":[{\"type\":2},{\"type\":3}]}}}");   // INVITE_FRIEND, FREECHIPSVIDEOADS
        s.Until("FreeChipsVideoAdsPopup(Clone)");
        s.Until("InviteFriendsPopUpIF(Clone)");
        s.ServerSend("{\"classID\":2097322,\"json\":{\"classID\":2097322,\"bonusAmt\":700," + names + "}}");
        Assert.Contains("chipsAmount : \"700\"", s.Until("BonusPopUpIF(Clone)"));
    }
}

// Job 20's paid purchase: only the test's own call may make the billing stand-in pay, so it runs
// on the in-process client.
[Collection("client in process")]
public class StorePaidPurchaseTests
{
    /// <summary>
    /// Supplied by the xunit collection fixture and shared with the collection's other tests, so
    /// its state carries over between them.
    /// </summary>
    readonly InProcessClient client;
    public StorePaidPurchaseTests(InProcessClient client) { this.client = client; }

    [Fact]
    public void APurchaseTheTestPaysSendsItsReceiptAndTheSuccessPopupShowsTheChips()
    {
        client.Until(HostSession.SignIn);
        AutomationInput.perfromJsonActions(Click("SigninController/guestLoginBtn"));
        client.Until("BuyNowGrp(Clone)");
        // Console output is captured only around the paid purchase, to catch the line logged when
        // the receipt is sent, and is restored in finally even if a wait times out.
        var log = new StringWriter(); var old = Console.Out;
        string screen;
        try
        {
            AutomationInput.perfromJsonActions(Click("MainLobbyController/layer1/BuyNowGrp(Clone)"));
            client.Until("txtBuyBtnPrice");
            Console.SetOut(log);
            // The flag is one-shot: the purchase consumes it, which the Assert.False after the run
            // checks.
            UnityPurchasing.NextPurchasePaid = true;                        // this purchase, and no other, is paid
            AutomationInput.perfromJsonActions(Click("popupView/storeItems[0]"));
            screen = client.Until("chipValueTxt");
            // Waits up to 50 × 0.1 s = 5 s for the log line, because the request is sent off the
            // main loop and can come after the success popup.
            for (int i = 0; i < 50 && !log.ToString().Contains("Sending PaymentCompleteRequest"); i++) client.Run(0.1f); // logged by the sending thread
        }
        finally
        {
            Console.SetOut(old);
            LoginHandler.Instance.logoutUser();                             // the collection's other tests start at sign-in
            client.Until(HostSession.SignIn);
        }
        Assert.Contains("chipValueTxt : \"5,000\"", screen);
        Assert.Contains("offerChipsTxt : \"1,000\"", screen);
        Assert.Matches("Sending PaymentCompleteRequest : \\{\"status\":1,.*\"transactionId\":\"TEST-", log.ToString());
        Assert.False(UnityPurchasing.NextPurchasePaid);
        // The stored transaction ID for this player is empty again once the receipt has been sent.
        Assert.Equal("", CommonLibrary.LocalStorageUtility.getStringValue(PaymentUtils.PAYMENT_TRANSACTION_ID + CommonLibrary.UserData.Instance.playerID)); // nothing left pending
    }

    [Fact]
    public void ContextualDealTimeLeftIsItsLifetimeLessTheTimeSinceItWasStoredAndMinusOneWithoutADeal()
    {
        // Runs the client up to 30 s until some scene's ParentController exists, since the expiry
        // is read through it.
        for (int i = 0; i < 30 && ParentController.Instance == null; i++) client.Run(1);          // a scene's controller
        // The current Unix time in seconds, the same unit as the stored received time below.
        int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        try
        {
            // dealExpiryTime is in milliseconds: 3,600,000 ms is 3600 s. With the deal stored 1000
            // s ago, 3600 − 1000 = 2600 s remain; the range allows 2599 in case a second passes
            // between the two clock reads.
            CommonLibrary.LocalStorageUtility.storeLocally("contextDealData", new CommonMessage.DealContextConfig { dealId = 7, dealExpiryTime = 3600000 }.toJSON());
            CommonLibrary.LocalStorageUtility.storeLocally("contextDealDataReceivedTime", now - 1000);
            Assert.InRange(ParentController.Instance.getContextualDealExpiryTime(), 2599, 2600);     // 3600 s less 1000 s
            // Stored 4000 s ago gives 3600 − 4000 = −400, so any value up to 0 counts as expired.
            CommonLibrary.LocalStorageUtility.storeLocally("contextDealDataReceivedTime", now - 4000);
            Assert.True(ParentController.Instance.getContextualDealExpiryTime() <= 0);                // expired
        }
        finally { CommonLibrary.LocalStorageUtility.clearData("contextDealData"); CommonLibrary.LocalStorageUtility.clearData("contextDealDataReceivedTime"); }
        // With both keys cleared there is no stored deal, and the method answers −1 rather than a
        // time.
        Assert.Equal(-1, ParentController.Instance.getContextualDealExpiryTime());
    }
}
