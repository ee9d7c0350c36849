// Scene and prefab data of the Poker table (scene 9): which method each table button calls, the
// children the prefabs carry and the sizes of the arrays the code indexes.
using UnityEngine;
static partial class SceneData
{
    static partial void Poker()
    {
        // The table header (all tables) and the auto-refill button, which is its own button.
        Engine.SetListener(typeof(GameHeader), "infoButton", "onInfoBtnClick");
        Engine.SetListener(typeof(GameHeader), "settingsButton", "onSettingsBtnClick");
        Engine.SetListener(typeof(AutoRefillButton), "go", "checkBoxClick");
        Engine.SetChild(typeof(AutoRefillButton), "autoRefillToolTip/closeButton", typeof(UnityEngine.UI.Button)); // the tooltip's close
        Engine.SetListener(typeof(AutoRefillButton), "closeButton", "closeClick");
        // Fields PokerGameController.instantiatePrefabs fills from the loaded prefabs.
        foreach (string f in new[] { "TableCtrl", "pokerPlayerProfiles", "autoRefillButton", "mainChipContainer", "chipsFlying", "basicCardBack", "handCardsThrow" })
            Engine.SetEmpty(typeof(PokerGameController), f);
        foreach (string f in new[] { "communityCards", "potHolder", "_bottomBarGamePlayButtons", "pokerPlayerProfiles" })
            Engine.SetEmpty(typeof(PokerGame.PokerTableController), f);
        Engine.SetEmpty(typeof(TableContents), "pokerGameController");
        Engine.SetEmpty(typeof(TableContents), "winBanner");
        Engine.SetEmpty(typeof(HandCardsThrow), "pokerGameController");
        Engine.SetEmpty(typeof(CommunityCards), "tableContents");
        Engine.SetEmpty(typeof(PokerPlayerProfiles), "cardDealing");
        // The bottom bar's action buttons sit under gamePlayButtons; each button names its action.
        foreach (string b in new[] { "foldButton", "callButton", "checkButton", "betButton", "allInButton", "raiseButton",
            "betActiveButton", "checkChkButton", "checkFoldButton", "checkCallButton", "checkOrFoldButton", "callAnyButton" })
        {
            Engine.SetChild(typeof(PokerGame.PokerBottomBar), "gamePlayButtons/" + b, typeof(UnityEngine.UI.Button));
            Engine.SetChild(typeof(PokerGame.PokerBottomBar), "gamePlayButtons/" + b, typeof(PokerGamePlayButtonScript));
        }
        // The pre-selection boxes' objects carry the names their actions are read from.
        foreach (string b in new[] { "checkFold", "checkCall", "checkOrFold", "callAny" })
            Engine.SetName(typeof(PokerGame.PokerBottomBar), b + "Button", b);
        Engine.SetChild(typeof(PokerGame.PokerBottomBar), "raiseSlider", typeof(PokerGame.RaiseSliderScript));
        Engine.SetArraySize(typeof(CommunityCards), "pokerCards", 5); // flop, turn, river
        Engine.SetArraySize(typeof(CommunityCards), "shadow", 5);
        Engine.SetArraySize(typeof(PotHolder), "potItems", 4);       // main pot and side pots
        Engine.SetArraySize(typeof(WinBanner), "Types", 11);         // one banner per winning hand type
        Engine.SetArraySize(typeof(TeenPattiSprites), "redNumbers", 13); // card art: ranks and suits
        Engine.SetArraySize(typeof(TeenPattiSprites), "blackNumbers", 13);
        Engine.SetArraySize(typeof(TeenPattiSprites), "suites", 4);
        Engine.SetArraySize(typeof(HandCardsThrow), "layers", 5);     // one card layer per chair
        foreach (string f in new[] { "betViews", "smallBetViews", "travellingBets" })
            Engine.SetArraySize(typeof(TableContents), f, 5);           // one per chair
        // A bet view's children: the chip, the amount, the bet type text (read by index).
        Engine.SetChild(typeof(BetView), "betChip", typeof(UnityEngine.UI.Image));
        Engine.SetChild(typeof(BetView), "labelTick", typeof(LabelTick));
        Engine.SetChild(typeof(BetView), "betType", typeof(UnityEngine.UI.Text));
        Engine.SetArraySize(typeof(PokerHand), "cardFront", 2);       // the two hole cards
        Engine.SetChild(typeof(PokerPlayerView), "pack", typeof(UnityEngine.UI.Text)); // the fold marker's label
        Engine.SetArraySize(typeof(PokerInfoHelp), "helpImg", 1);      // the rules help: its picture and four values
        Engine.SetArraySize(typeof(PokerInfoHelp), "displayText", 4);   // (buy-ins, jackpot and twice the jackpot)
    }
}
