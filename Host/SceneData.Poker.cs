// Scene and prefab data of the Poker table (scene 9): which method each table button calls, the
// children the prefabs carry and the sizes of the arrays the code indexes.
using UnityEngine;
static partial class SceneData
{
    static partial void Poker()
    {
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
        Engine.SetArraySize(typeof(CommunityCards), "pokerCards", 5); // flop, turn, river
        Engine.SetArraySize(typeof(CommunityCards), "shadow", 5);
        Engine.SetArraySize(typeof(HandCardsThrow), "layers", 5);     // one card layer per chair
        Engine.SetChild(typeof(PokerPlayerView), "pack", typeof(UnityEngine.UI.Text)); // the fold marker's label
    }
}
