using UnityEngine.UI;
using UnityEngine;
#if !UNITY_ANDROID
#endif

public class ContextualDealPopup : BasePopup {
	public Image chip,buyChip;
	public Text percenttext,totalchipstext,amounttext;
	public Image header,topline;
	public Image tag;
	
	public TimeTicker popuptime;
	public ContextualDealScript contextualDealScript;
	private bool	isOpening=false,isClosing=false;

	protected override void setPopupView(){
		buyChip.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
		chip.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
		base.setPopupView();
		
	}
	public void buybtnClicked(){
	  	contextualDealScript.buyButtonClick();
	}
	protected override void popupClosed(CloseType closeType)
	{
		base.popupClosed(closeType);
		string closeTrackCode="0";
		if(closeType==CloseType.Timeout){
			closeTrackCode="0";
		}else if(closeType==CloseType.CloseButton){
			closeTrackCode="1";
		}else if(closeType==CloseType.BackKey){
			closeTrackCode="3";
		}else if(closeType==CloseType.OutsidePress){
			closeTrackCode="2";
		}
		contextualDealScript.closeTracking(closeTrackCode);
		isClosing = true;
	}
	protected override void onCloseComplete()
	{
		isClosing = false;
		base.onCloseComplete();
	}
	protected override void startPopupOpen()
	{
		isOpening=true;
		base.startPopupOpen();
	}
	public override void onAppResume()
	{
		if(isOpening){
			forceShowPopup(0);
			startPopupOpen();
		}else if(isClosing){
			this.gameObject.SetActive(false);
		}
		base.onAppResume();
	}
	protected override void onOpenComplete()
	{
		isOpening=false;
		base.onOpenComplete();
	}


}
