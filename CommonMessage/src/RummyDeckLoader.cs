/*
 * Shows a busy indicator on the open card or the closed deck only if it is still pending after one
 * second. removeBusyLoader cancels that timer and hides any indicator already shown, so at most
 * one is pending or visible.
 */
using UnityEngine;

public class RummyDeckLoader : MonoBehaviour
{
	[SerializeField] private GameObject openCardLoader;
	[SerializeField] private GameObject closedDeckLoader;
	private GameObject busyLoader;
	public static RummyDeckLoader instance;

	private void Awake()
	{
		// Each Awake overwrites the static reference, so the last instance to wake is the one that
		// other code reaches.
		instance = this;
	}

	public void AddLoaderOnOpenCardClicked()
	{
		addLoader (openCardLoader);
	}

	public void AddLoaderOnClosedDeckClicked()
	{
		addLoader (closedDeckLoader);
	}

	private void addLoader(GameObject loaderToShow)
	{
		removeBusyLoader ();
		busyLoader = loaderToShow;
		Invoke ("DelayShowLoader", 1f);
	}

	private void DelayShowLoader()
	{
		if(busyLoader != null)
			busyLoader.SetActive (true);
	}

	public void removeBusyLoader()
	{
		CancelInvoke ("DelayShowLoader");
		if(busyLoader != null)
		{
			busyLoader.SetActive (false);
			busyLoader = null;
		}
	}
}
