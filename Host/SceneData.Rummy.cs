// Scene and prefab data of the Rummy lobby and table (scenes 6, 7): which method each button calls,
// what the prefabs leave empty and the sizes of the arrays the code indexes.
using UnityEngine;

static partial class SceneData
{
    static partial void Rummy()
    {
        Engine.SetListener(typeof(RummyDeckView), "closedDeck", "clickedClosedDeck");
        Engine.SetListener(typeof(RummyDeckView), "openDeck", "clickedOpenDeck");
        Engine.SetListener(typeof(RummyDeckView), "discardCardsButton", "clickedDiscardedCardsButton");
        foreach (var (button, method) in new[] { ("finishButton", "onFinishClick"), ("declareButton", "onDeclareClick"),
            ("groupButton", "onGroupClick"), ("discardButton", "onDiscardClick"), ("dropButton", "onDropClick"), ("dropCheckBoxView", "onDropClick") })
            Engine.SetListener(typeof(RummyGamePlayButtons), button, method);
        Engine.SetListener(typeof(GameHeader), "resultButton", "onResultBtnClick"); // the deals scoreboard
        Engine.SetListener(typeof(TournamentRow), "joinButton", "onJoinClicked");
        Engine.SetListener(typeof(DealsRummyPopup), "infoButton", "onInfoBtnClick");
        foreach (var (button, method) in new[] { ("okayBtn", "onOkayBtnClick"), ("continueBtn", "onContinueClick"), ("lobbyBtn", "onLobbyBtnClick") }) // the deals result
            Engine.SetListener(typeof(DealsRummyTournamentResultPopup), button, method);
        Engine.SetListener(typeof(DealsRummyTournamentLostPopup), "okayButton", "onOkayBtnClick");
        foreach (var (button, method) in new[] { ("yesButton", "onYesBtnClick"), ("noButton", "onNoClick") }) // the deals rummy exit alert's answers
        {
            Engine.SetChild(typeof(DealsRummyExitAlertPopup), button, typeof(UnityEngine.UI.Button));
            Engine.SetListener(typeof(DealsRummyExitAlertPopup), button, method);
        }
        Engine.SetListener(typeof(BetsRummyInfoScript), "playButton", "onPlayButtonClick");
        Engine.SetListener(typeof(RummyObjectiveController), "ExpandBtn", "ArrowBtnExpand");
        Engine.SetListener(typeof(RummyObjectiveController), "ShrinkBtn", "ArrowBtnShrink");
        Engine.SetChild(typeof(RummyObjectiveController), "helpButton", typeof(UnityEngine.UI.Button)); // the panel's help, before its parts
        Engine.SetListener(typeof(RummyObjectiveController), "helpButton", "HelpClicked");
        Engine.SetListener(typeof(RummyPlayerView), "staticBet", "clickedOnStake"); // a player's bets rummy stake
        Engine.SetListener(typeof(PlayerExtreamStakeInfo), "go", "sendTracking");    // a tap closes its info
        Engine.SetListener(typeof(ExtreamHighStakes), "hsNewDropGroup", "hsNewDropClicked"); // the drop and score previews' hint
        Engine.SetListener(typeof(ExtreamHighStakes), "hsNewScoreGroup", "hsNewScoreClicked");
        Engine.SetEmpty(typeof(ContextualDealScript), "popup"); // the controller's initContextualDeal sets it
        Engine.SetArraySize(typeof(RummyDeckView), "decks", 4); // one per DECK_PERCENT step
        Engine.SetArraySize(typeof(SwitchTableText), "_BtnImages", 4); // enabled/disabled, with and without switch game
        Engine.SetArraySize(typeof(SwitchTableText), "colls", 4);
        foreach (string suit in new[] { "clubs", "diamonds", "hearts", "spades" }) Engine.SetArraySize(typeof(RummySprites), suit, 13);
        foreach (string holder in new[] { "greenGroupHolder", "redGroupHolder", "yellowGroupHolder" }) Engine.SetArraySize(typeof(RummySprites), holder, 3); // sharp, curved, middle
        Engine.SetArraySize(typeof(RummySprites), "addHereButtons", 3);
        Engine.SetArraySize(typeof(RummySprites), "_tossNeedle", 25); // SeatShuffleIndicator: needle frames 0-24, fan frames 0-3
        Engine.SetArraySize(typeof(RummySprites), "_tossFan", 4);
        Engine.SetListener(typeof(RummyGroupHolderPrefab), "addHereSprite", "addHereClick");
        Engine.SetArraySize(typeof(RummySingleChipStack), "chips", 6); // the winner's collection shows six (RummyTableChips.collectAllChips)
        Engine.SetArraySize(typeof(RummyPlayerView), "raiseAnimSprites", 4);
        Engine.SetArraySize(typeof(ExtreamHighStakes), "raiseAnimSprites", 4);
        foreach (string f in new[] { "buttons", "buttonsImg" }) Engine.SetArraySize(typeof(RummyHelpScript), f, 8); // the help's section tabs, one per section
        Engine.RegisterScene(GameConstants.UR_GAME_SCENE, () =>
        {
            // the group bar prefab carries its component; the drop button's label is its first child
            GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/RummyGroupHolder").GetComponent<RummyGroupHolderPrefab>();
            Transform drop = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/RummyGamePlayButtons").GetComponent<RummyGamePlayButtons>().transform.Find("dropButton");
            if (drop.childCount == 0) new GameObject("label").AddComponent<UnityEngine.UI.Text>().transform.SetParent(drop, false);
            // the stake arrows' buttons carry the names ExtreamHighStakes.buttonClicked tells them apart by
            var stakes = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/BetRummy").GetComponent<ExtreamHighStakes>();
            stakes.btnUpArrow.gameObject.name = "btnRaise";
            stakes.btnDownArrow.gameObject.name = "btnDecrease";
            new GameObject(nameof(RummyGameController)).AddComponent<RummyGameController>();
        });
    }
}
