using UnityEngine;

/// <summary>
/// Gives the rummy lobby its own type for the contextual deal popup, with all of its behaviour
/// inherited.
/// </summary>
public class RummyLobbyContextualDealPopup : ContextualDealPopup
{
}
