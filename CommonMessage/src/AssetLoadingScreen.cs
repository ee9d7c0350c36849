/*
 * Builds the loading content once from a loaded prefab, parents it under this screen and stretches
 * it over the screen by zeroing its offsets. Showing and hiding toggle this GameObject, which
 * carries the child content with it.
 */
using UnityEngine;

public class AssetLoadingScreen : MonoBehaviour {

	private AssetLoadingContent _contentView;
	public AssetLoadingContent ContentView {
		get { return _contentView; }
		// The setter ignores assignments, so the view is only ever set by setup.
		set {}
	}

	public void setup() {
		// Repeated calls reuse the existing view and only show the screen again.
		if (null == _contentView) {
			_contentView = PrefabInstantiator.Instance.getLoadedPrefab<AssetLoadingContent>();
			_contentView.gameObject.transform.SetParent(gameObject.transform);
			_contentView.gameObject.transform.localScale = Vector3.one;
			_contentView.gameObject.GetComponent<RectTransform>().offsetMin = Vector2.zero;
			_contentView.gameObject.GetComponent<RectTransform>().offsetMax = Vector2.zero;
		}
		show();
	}

	public void show() {
		gameObject.SetActive(true);
	}

	public void hide() {
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
