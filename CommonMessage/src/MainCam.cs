using UnityEngine;

/// <summary>
/// Empty component; its Awake, Start and Update hooks do nothing.
/// </summary>
public class MainCam : MonoBehaviour {

    void Awake() {
    }

    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
