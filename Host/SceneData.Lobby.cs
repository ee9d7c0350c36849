// Scene and prefab data of the main and game lobbies: which method each lobby button calls.
using UnityEngine;
static partial class SceneData
{
    static partial void Lobby()
    {
        Engine.SetListener(typeof(PlayButton), "buttonBG", "onButtonClick");
        Engine.SetListener(typeof(PlayButton), "leftArrow", "leftArrowClicked");
        Engine.SetListener(typeof(PlayButton), "rightArrow", "rightArrowClicked");
        Engine.SetListener(typeof(LobbyPlayerProfile), "backToLobby", "backToLobbyClicked");
        Engine.SetArraySize(typeof(ChipsFlying), "chipArray", 5); // the game lobbies' first-visit chip flight
    }
}
