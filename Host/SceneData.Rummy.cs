// Scene and prefab data of the Rummy lobby and table (scenes 6, 7): which method each button calls
// and what the prefabs leave empty.
using UnityEngine;

static partial class SceneData
{
    static partial void Rummy()
    {
        Engine.SetEmpty(typeof(ContextualDealScript), "popup"); // the controller's initContextualDeal sets it
    }
}
