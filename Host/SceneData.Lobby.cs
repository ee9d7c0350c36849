// Scene and prefab data of the main and game lobbies: which method each lobby button calls, the
// sizes of the arrays the code indexes and what the prefabs hold or leave empty.
using UnityEngine;
using UnityEngine.UI;
static partial class SceneData
{
    static partial void Lobby()
    {
        Engine.SetListener(typeof(PlayButton), "buttonBG", "onButtonClick");
        Engine.SetListener(typeof(PlayButton), "leftArrow", "leftArrowClicked");
        Engine.SetListener(typeof(PlayButton), "rightArrow", "rightArrowClicked");
        Engine.SetListener(typeof(LobbyPlayerProfile), "backToLobby", "backToLobbyClicked");
        Engine.SetListener(typeof(AssetLoadingContent), "_cancelBtnGO", "cancelDowload"); // the asset download's cancel
        Engine.SetArraySize(typeof(ChipsFlying), "chipArray", 5); // the game lobbies' first-visit chip flight
        foreach (string f in new[] { "WelcomeNewUR", "URtoUCNuj" }) Engine.SetEmpty(typeof(RummyLobbyController), f); // set from code when shown
        // Stake choosers: a pool of five stakes; a stake's either face is its button.
        Engine.SetArraySize(typeof(NoLimit_BootSel), "stakeButtons", 5);
        Engine.SetArraySize(typeof(PokerNoLimitBootSelScript), "stakeButtons", 5);
        Engine.SetArraySize(typeof(StakeButton), "chipImages", 3); // one chip per game id 1-3
        foreach (string face in new[] { "lockedState", "unlockedState" })
        {
            Engine.SetListener(typeof(StakeButton), face, "onStakeClick");
            Engine.SetListener(typeof(PokerStakeButton), face, "onStakeClick");
        }
        // Variation boots: each button holds its ante text and, second, its type text.
        foreach (string f in new[] { "noLimit_Btn", "lockImg", "megaBonusStakeAnim" })
            Engine.SetArraySize(typeof(Variation_bootSel), f, 5);
        Engine.SetArraySize(typeof(Variation_bootSel), "buttonImage", 2); // open, locked
        for (int i = 0; i < 5; i++)
            foreach (string t in new[] { "/anteText", "/typeText" })
                Engine.SetChild(typeof(Variation_bootSel), "noLimit_Btn[" + i + "]" + t, typeof(Text));
        // Switch-lobby offer: three game rows, one background per game id 1-3.
        Engine.SetArraySize(typeof(SwithLobbyPopupScript), "switchLobbyObj", 3);
        Engine.SetArraySize(typeof(SwithLobbyPopupScript), "bgImgSprite", 3);
        Engine.SetListener(typeof(SwitchLobbyBtnScript), "bgBtn", "btnClicked");
        Engine.SetChild(typeof(SwitchLobbyBtnScript), "gameLimitGrp/gameText", typeof(Text)); // hidden with its group
    }
}
