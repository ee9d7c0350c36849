using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// Unity invokes this private Start by name; it must call base.Start explicitly.
/// </summary>
public class SeepLobbyController : LobbyParentController
{
	/// <summary>
	/// Hides the base Instance; null whenever another controller type holds the shared instance.
	/// </summary>
	public static new SeepLobbyController Instance           { get { return ParentController.instance as SeepLobbyController; } }

	// Start is called before the first frame update
	void Start()
	{
		base.Start();
	}

	// Update is called once per frame
	void Update()
	{
		base.Update();
	}
}
