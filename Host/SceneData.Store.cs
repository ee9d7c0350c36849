// Scene and prefab data of the store, deals, video ads and free chips: which method each button
// calls and the sizes of the arrays the code indexes.
using UnityEngine;
static partial class SceneData
{
    static partial void Store()
    {
        Engine.SetListener(typeof(BuyNowChipsScript), "go", "onButtonClick"); // the whole buy bar is the button
        Engine.SetListener(typeof(StoreItemScript), "go", "OnItemClick");     // the whole cell is the button
        Engine.SetArraySize(typeof(StoreScript), "storeItems", 2);            // old and new skin rows
        Engine.SetChild(typeof(StoreScript), "StoreDropdown", typeof(StoreDropdown)); // the currency picker inside the store
        Engine.SetArraySize(typeof(StoreDropdown), "gameButtons", 4);          // one per game id 0-3
        Engine.SetArraySize(typeof(StoreDropdown), "spGames", 4);
        Engine.SetListener(typeof(StoreDropdown), "txtHeader", "headerClicked", 1);          // 1: closed by the header
        for (int i = 0; i < 4; i++) Engine.SetListener(typeof(StoreDropdown), "gameButtons[" + i + "]", "btnClicked", i);
        Engine.SetListener(typeof(StoreScript), "storePromTag", "showSalePromo");
        Engine.SetListener(typeof(StoreScript), "closeBtn", "closeBtnStore");
        Engine.SetListener(typeof(NotEnoughChipsPopup), "buyBtn", "showStore");
        Engine.SetChild(typeof(PaymentFailurePopupScript), "tryAgainBut", typeof(UnityEngine.UI.Button)); // Start adds its listener
        Engine.SetChild(typeof(PaymentSuccessPopupScript), "okBut", typeof(UnityEngine.UI.Button));
        Engine.SetChild(typeof(TargetDealScript), "dealBtn", typeof(UnityEngine.UI.Button)); // the deal button is the first child
        Engine.SetListener(typeof(VideoAdLobbyButton), "go", "CheckForAd");
        // the lobby's video-ad button and popup, the deals' popup and buttons start hidden (the code shows them)
        foreach (string f in new[] { "videoAdlobbyBtn", "freeChipsVideoAdsPopup" }) Engine.SetHidden(typeof(LobbyParentController), f);
        Engine.SetHidden(typeof(TargetDealScript), "popupScript");
        Engine.SetHidden(typeof(ContextualDealScript), "dealBtn");
        // The reward popup's Okay, and its button for another ad: a video-ad button like the lobby's
        Engine.SetListener(typeof(AwesomeVideoAdsPopup), "okayButton", "OkayBtn");
        Engine.SetChild(typeof(AwesomeVideoAdsPopup), "videoAdButton", typeof(VideoAdLobbyButton));
        // Deals
        Engine.SetListener(typeof(TargetDealScript), "dealBtn", "dealButtonClick");
        Engine.SetListener(typeof(TargetDealPopupScript), "buyBtn", "buybtnClick");
        Engine.SetListener(typeof(ContextualDealScript), "dealBtn", "dealButtonClick");
        Engine.SetListener(typeof(ContextualDealPopup), "buyBtn", "buybtnClicked");
        // Free chips
        Engine.SetListener(typeof(FreeChipsLobbyBtn), "go", "onButtonClick");
        Engine.SetListener(typeof(InviteFriendsScript), "claimRefBonusBtn", "ClaimRefBonus");
        Engine.SetListener(typeof(InviteFriendsScript), "fbInviteFriendsBtn", "InviteFriendsUsingFB");
        Engine.SetListener(typeof(InviteFriendsScript), "whatsAppInviteImg", "InviteFriendsUsingWhatsapp");
        Engine.SetListener(typeof(EnterCodePopUpIF), "enterBtn", "OnEnterClicked");
        Engine.SetListener(typeof(SuccessfullChipsAddedPopUpIF), "okayBtn", "OnOkayClicked");
        Engine.SetChild(typeof(VideoAdLobbyButton), "chipArray[0]", typeof(Animator));        // the chips animate
        Engine.SetChild(typeof(VideoAdLobbyButton), "chipArray[1]", typeof(Animator));
    }
}
