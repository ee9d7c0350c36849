/*
 * Popup that exposes its okay and video-ad buttons for assignment.
 */
using UnityEngine;

public class FreeChipsVideoAdsPopup : BasePopup
{
	public GameObject okayButton, videoAdButton;
}
