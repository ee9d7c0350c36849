using UnityEngine;
using UnityEngine.UI;

public class ChatButScript : MonoBehaviour {

	public Text chatButLabel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Replaces the whole label text; chatButLabel must be assigned in the inspector.
	/// </summary>
	public void setLabel(string labelStr){
		chatButLabel.text = labelStr;
	}
}
