/*
 * Unity component with empty Awake, Start and Update methods.
 */
using UnityEngine;

public class LoadLobbyAssets : MonoBehaviour {

    Texture2D unityTexture;

	void Awake () {
	}
	
	void Start() {
    }

    void Update () {
		
	}
}
