using UnityEngine;

public class TopLayerButtonController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// 195 px from the left and 55 px below the top edge; z 10 is the depth in front of the
		// camera.
		Vector3 vec = new Vector3(195f, (Screen.height - 55), 10f);
		transform.position = Camera.main.ScreenToWorldPoint (vec);
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
