/*
 * Fills an update prompt from a server VersionUpdateResponse, keeps its URL for the update button,
 * shows the close button only when the response enables it, and records a tracking action; OnClose
 * just hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MandatoryUpdate : BasePopup
{
	public Text content1;

	public Text content2;

	public Text btnText;

	private string url = string.Empty;

	public void setMandatoryData(CommonMessage.VersionUpdateResponse updateResponse)
	{
		// A null response returns before the popup is activated or anything is tracked.
		if (updateResponse == null)
		{
			return;
		}
		this.url = updateResponse.url;
		bool closeEnabled = updateResponse.closeEnabled;
		bool updateStatus = updateResponse.updateStatus;
		this.setHeaderText = updateResponse.header;
		this.content1.text = updateResponse.content1;
		this.content2.text = updateResponse.content2;
		this.btnText.text = updateResponse.label;
		this.isShowClose = closeEnabled;
		base.transform.gameObject.SetActive(true);

		TrackingData trackingData = TrackingData.Instance;
		trackingData.setSt1("Downtime");
		trackingData.setSt2(string.Empty);
		trackingData.setSt3(string.Empty);
		// The event name is SawMandatoryUpdate when updateStatus is true, and SawDowntimePage
		// otherwise.
		string name = "SawDowntimePage";
		if (updateStatus)
		{
			name = "SawMandatoryUpdate";
		}
		trackingData.setName(name);
		trackingData.setValue(string.Empty);
		TrackingUtility.getInstance().trackAction(trackingData);
	}

	public void OnUpdate()
	{
		Application.OpenURL(this.url);
	}

	public void OnClose()
	{
		base.transform.gameObject.SetActive(false);
	}
}
