/*
 * Wraps any UI object in a shared popup frame. On the first enable it instantiates the common
 * popup prefab as child zero, copies the serialized layout and behaviour settings onto it, and
 * moves every other child into that frame. showPopup, forceShowPopup or SetActive(true) activate
 * the object, and OnEnable then plays either a bubble animation or one that opens from an anchor
 * point. The close button, grey background, back key, a timeout and removeFromOutside all go
 * through hidePopup, and the frame's close handling ends in onCloseComplete and removePopup.
 * Subclasses hook popupClosed, onOpenComplete and onCloseComplete, and the property setters keep
 * the local fields and the live frame in step.
 */
using UnityEngine;using UnityEngine.Events;using DG.Tweening;using UnityEngine.UI;
using CommonLibrary;

public class BasePopup : MonoBehaviour
{
	/// <summary>
	/// Loaded once and shared by all popups, but each instance still instantiates its own copy in
	/// updateView.
	/// </summary>
	private static GameObject popupPrefabResource;
	private PopupPrefab popupPrefab;
	[SerializeField] protected PopupPrefab.PopupPlace popupPlace;
	[SerializeField] private bool boldHeader = false;
	[SerializeField] private int paddingLeft = 0;		[SerializeField] private int paddingRight = 0;
	[SerializeField] private int paddingTop = 0;		[SerializeField] private int paddingBottom = 0;

	[SerializeField] protected PopupPrefab.CloseButtonPlace closeBtnPlace = PopupPrefab.CloseButtonPlace.RIGHT;
	[SerializeField] protected int headerHeight = 100;
	[SerializeField] protected Vector2 popupSize = new Vector2(800, 400);
	[SerializeField] protected string headerText = "Header Text";
	public bool showHeader = true;
	[SerializeField] private bool showPopupBG = true;
	[SerializeField] private bool backKeyClose = true;
	[SerializeField] private bool showCloseButton = true;
	[SerializeField] private bool showGreyBG = true;
	[SerializeField] private bool greyBGClickClose = true;
	[SerializeField]  private int headerFontSize = 50;

	private float _openFromPointDuration = 0.3f;
	private float _closeToPointDuration = 0.3f;
	/// <summary>
	/// Holds the anchor's local x and y plus its width and height. Vector4.zero means no anchor,
	/// which selects the fade and bubble animations instead of the point-based ones.
	/// </summary>
	private Vector4 _openClosePoint;
	private CommonLibrary.CommonData.GenericCallback _popupCloseCallback;

	protected enum CloseType {CloseButton, OutsidePress, BackKey, Timeout, External}
	/// <summary>
	/// A value of 0.1 seconds or less leaves the timer off. For example, showPopup(3) closes the
	/// popup on the first frame after more than 3 seconds have accumulated in Update.
	/// </summary>
	private float autoCloseInSeconds, autoCloseTimeElapsed;
	/// <summary>
	/// Set only by showPopup and forceShowPopup. If the object is activated some other way,
	/// startPopupOpen skips the animation and calls onOpenComplete at once.
	/// </summary>
	private bool animatePopupOpen = false;

	public virtual void Awake()
	{
		setPopupView();
	}

	public virtual void newPopupAdded(BasePopup popup)
	{

	}

	private void Update()
	{
		if(autoCloseInSeconds > 0.1f)
		{
			autoCloseTimeElapsed += Time.deltaTime;
			if(autoCloseTimeElapsed > autoCloseInSeconds)
			{
				// Both counters are cleared before closing so the timer cannot fire again. On this
				// path popupClosed runs before hidePopup, while the other close paths hide first.
				autoCloseTimeElapsed = 0;
				autoCloseInSeconds = 0;
				popupClosed(CloseType.Timeout);
				hidePopup();
			}
		}
	}

	protected virtual void setPopupView()
	{
		// Returns early once the frame exists, so settings changed later reach it only through the
		// property setters, not through updateView.
		if(popupPrefab != null)
			return;
		updateView();
		int childIndex = 0;
		// The frame sits at child 0, so the loop moves the other children one at a time until only
		// the frame remains. It relies on setPopupChild taking each child out of this transform;
		// otherwise childCount would not drop.
		while(transform.childCount > 1){
			Transform childT = transform.GetChild(childIndex);
			if(childT != popupPrefab.transform)
				popupPrefab.setPopupChild(childT);
			else
				childIndex ++;
		}
		// The grey background and close button handlers are handed to the frame here, together
		// with onOpenComplete and onCloseComplete for the frame to call.
		popupPrefab.setCloseListeners(removingFromGreyBgClick, removingFromCloseButton, onOpenComplete, onCloseComplete);
	}

	private void updateView()
	{
		if(popupPrefabResource == null)
			popupPrefabResource = GameLoader.Instance.GetLoadedGameObject("Prefabs/Common/Popups/PopupPrefab");
		if(popupPrefab == null)
		{
			GameObject popupPrefabObj = Instantiate(popupPrefabResource);
			popupPrefabObj.transform.SetParent(transform, false);
			popupPrefab = popupPrefabObj.GetComponent<PopupPrefab>();
		}
		// Keeps the frame first among the siblings, so the UI draws it behind the content that is
		// moved into it.
		popupPrefab.transform.SetSiblingIndex(0);
		popupPrefab.setPopupFullSize();
		popupPrefab.closeBtnPlace = closeBtnPlace;
		popupPrefab.popupSize = popupSize;
		popupPrefab.headerHeight = headerHeight;
		popupPrefab.showCloseButton = showCloseButton;
		popupPrefab.paddingLeft = paddingLeft;	popupPrefab.paddingRight = paddingRight;	popupPrefab.paddingTop = paddingTop;	popupPrefab.paddingBottom = paddingBottom;
		popupPrefab.popupPlace = popupPlace;
		popupPrefab.greyBGClickClose = greyBGClickClose;
		popupPrefab.showGreyBG = showGreyBG;
		popupPrefab.showHeader = showHeader;
		popupPrefab.showPopupBG = showPopupBG;
		popupPrefab.headerText = headerText;
		popupPrefab.boldHeader = boldHeader;
		popupPrefab.headerFontSize = headerFontSize;
	}
	public GameObject openClosePoint{
		set{
			// A null or destroyed object leaves the previous anchor unchanged.
			if(value){
				Vector2 objSize = value.transform.GetComponent<RectTransform>().sizeDelta;
				// The anchor's world position is converted into this popup's local space, and its
				// sizeDelta supplies the width and height.
				Vector3 openPoint = transform.InverseTransformPoint(value.transform.position);
				_openClosePoint = new Vector4(openPoint.x, openPoint.y, objSize.x, objSize.y);
			}
		}
	}
	public float openFromPointDuration	        {set{_openFromPointDuration = value;}}
	public float closeToPointDuration	        {set{_closeToPointDuration = value;}}

	public bool canCloseWithBackButton          {get{return backKeyClose;}}
	public bool isShowGreyBG{
		set{ 
			showGreyBG = value;
			if(popupPrefab)
				popupPrefab.showGreyBG = value;
		}
	}
    public float setGreyBGAlpha
    {
        set{
            popupPrefab.setGreyBGAlpha = value;
        }
    }
	public bool isShowPopupBG{
		set{
			showPopupBG = value;
			if(popupPrefab)
				popupPrefab.showPopupBG = value;
		}
	}
	public bool isShowClose{
		set{
			showCloseButton = value;
			if(popupPrefab)
				popupPrefab.showCloseButton = value;
		}
	}

	public string setHeaderText{
		set{
			headerText = value;
			if(popupPrefab)
				popupPrefab.headerText = value;
		}
	}

	public PopupPrefab.CloseButtonPlace setCloseBtnPlace{
		set{
			closeBtnPlace = value;
			if(popupPrefab)
				popupPrefab.closeBtnPlace = value;
		}
	}
	public PopupPrefab.PopupPlace setPopupPlace{
		set{
			popupPlace = value;
			if(popupPrefab)
				popupPrefab.popupPlace = value;
		}
	}
	public Vector2 resizePopup{
		set{
			popupSize = value;
			if(popupPrefab)
				popupPrefab.popupSize = value;
		}
	}
	public void setPadding(int left, int right, int top, int bottom)
	{
		paddingLeft = left;	paddingRight = right;
		paddingTop = top;	paddingBottom = bottom;
		if(popupPrefab != null)
		{
			popupPrefab.paddingTop = top;	popupPrefab.paddingLeft = left;
			popupPrefab.paddingRight = right;	popupPrefab.paddingBottom = bottom;
			popupPrefab.popupPlace = popupPlace;
		}
	}

	public CommonLibrary.CommonData.GenericCallback popupCloseCallback{
		set{_popupCloseCallback = value;}
	}

	private void removingFromGreyBgClick()
	{
		if(greyBGClickClose)
		{
			hidePopup();
			popupClosed(CloseType.OutsidePress);
		}
	}
	public void removeFromOutside()
	{
		hidePopup();
		popupClosed(CloseType.External);
	}

	private void removingFromCloseButton()
	{
		GamePlayUtils.playButtonClickSound();
		hidePopup();
		popupClosed(CloseType.CloseButton);
	}
	public void removingFromBackKey()
	{
		hidePopup();
		popupClosed(CloseType.BackKey);
	}

	/// <summary>
	/// Does nothing if the popup is already active, so a repeat call neither restarts the animation
	/// nor changes the timer. forceShowPopup sets both in every case.
	/// </summary>
	public virtual void showPopup(float autoCloseInSeconds = 0)
	{
		if(!gameObject.activeSelf)
		{
			animatePopupOpen = true;
			this.autoCloseInSeconds = autoCloseInSeconds;
			gameObject.SetActive(true);
		}
	}
	public bool canBeClosedFromOutsidePress {
		get{
			return greyBGClickClose;
		}
	}
	public virtual void forceShowPopup(float autoCloseInSeconds = 0)
    {
		animatePopupOpen = true;
		this.autoCloseInSeconds = autoCloseInSeconds;
		gameObject.SetActive(true);
	}
	public virtual void onAppResume()
    {

    }
	public void SetActive(bool active)
	{
		if(active)
			showPopup();
		else
			hidePopup();
	}
	public virtual void HidePopupWithoutAnim()
	{
		if(gameObject.activeSelf){
			popupPrefab.HidePopupWithoutAnim();
		}
	}
	public virtual void hidePopup()
	{
		if(gameObject.activeSelf){
			// With no anchor the frame fades out. Otherwise it closes toward the anchor over
			// _closeToPointDuration, which is 0.3 seconds unless set.
			if(_openClosePoint == Vector4.zero){
				popupPrefab.animateFadeClose();
			}else{
				popupPrefab.closeToAPoint(_openClosePoint, _closeToPointDuration);
			}
		}
	}

	protected void OnEnable()
	{
		setPopupView();
		// Only popups that may close with the back key are registered with GamePlayUtils, but
		// removePopup unregisters every popup.
		if(backKeyClose)
		{
			GamePlayUtils.Instance.setNewPopup(this);
		}
		startPopupOpen();
	}
	protected virtual void startPopupOpen()
	{
		if(animatePopupOpen){
			if(_openClosePoint == Vector4.zero){
				popupPrefab.animateBubbleOpen();
			}else{
				popupPrefab.openFromAPoint(_openClosePoint, _openFromPointDuration);
			}
		}else{
			onOpenComplete();
		}
	}
	protected virtual void onOpenComplete()
	{

	}

	protected virtual void onCloseComplete()
	{
		removePopup();
	}

	private void OnDestroy()
	{
		removePopup();
	}
	private void OnDisable()
	{
		removePopup();
	}
	/// <summary>
	/// Deactivating here triggers OnDisable, which calls removePopup again. By then activeSelf is
	/// false, so that nested call only unregisters and clears state, and the close callback runs
	/// once, after the object is hidden. If the object was already inactive, no callback fires.
	/// </summary>
	private void removePopup()
	{
		GamePlayUtils.Instance.removePopupEntry(this);
		autoCloseInSeconds = autoCloseTimeElapsed = 0;
		animatePopupOpen = false;
		if(gameObject.activeSelf)
		{
			gameObject.SetActive(false);
			if(_popupCloseCallback != null)
				_popupCloseCallback();
		}
	}

	protected virtual void popupClosed(CloseType closeType)
	{

	}
	public Image getPopupBG()
	{
		return popupPrefab.getBG();
	}
}
