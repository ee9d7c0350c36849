/*
 * Provides a reusable popup frame that other code configures through write-only properties, fills
 * with content via setPopupChild, then shows or hides with DOTween animations. Several setters
 * read state left by others, so order matters: set paddings and popupSize before popupPlace,
 * closeBtnPlace before popupSize, and greyBGClickClose before showGreyBG. popupPlace stores
 * basePosition, which openFromAPoint and closeToAPoint use as the resting spot. Each show or hide
 * path ends by invoking the matching stored callback when it is not null, and the close buttons
 * only forward to callbacks rather than hiding anything themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;
using DG.Tweening;

public class PopupPrefab : MonoBehaviour
	{
		public enum PopupPlace
		{
			CENTER,
			LEFT,
			RIGHT,
			TOP,
			BOTTOM,
			BOTTOM_LEFT,
			TOP_LEFT,
			TOP_RIGHT,
			BOTTOM_RIGHT,
		};

		public enum CloseButtonPlace
		{
			LEFT,
			RIGHT
		};

		[SerializeField]private CanvasGroup							fullPopup;
		[SerializeField]private Image									popupBG;
		[SerializeField]private Image									greyBG;
		[SerializeField]private Image									popupView;
		[SerializeField]private Image									popupHeader;
		[SerializeField]private Text									_headerText;
		[SerializeField]private Text									_headerTextBold;
		[SerializeField]private Button									closeButton;
		[SerializeField]private RawImage								tile;

		private CloseButtonPlace											_closeBtnPlace;	

		private bool													_greyBGClickClose;

		private int 													_paddingLeft;
		private int 													_paddingRight;
		private int 													_paddingTop;
		private int 													_paddingBottom;

		private Vector2													basePosition;
		/// <summary>
		/// Distance kept between the close button's centre and the popup's side edge when popupSize
		/// places the button.
		/// </summary>
		private int														closeButtonDelta = 26;

		private CommonData.GenericCallback								outsideClickCallback;
		private CommonData.GenericCallback								closeButtonCallback;
		private CommonData.GenericCallback								animateOpenCallback;
		private CommonData.GenericCallback								animateCloseCallback;

		/// <summary>
		/// Replaces all four callbacks at once; passing null for any one makes that event do
		/// nothing beyond its own visual change.
		/// </summary>
		public void setCloseListeners(CommonData.GenericCallback outsideClickCallback, CommonData.GenericCallback closeButtonCallback,
			CommonData.GenericCallback animateOpenCallback, CommonData.GenericCallback animateCloseCallback)
		{
			this.outsideClickCallback = outsideClickCallback;
			this.closeButtonCallback = closeButtonCallback;
			this.animateOpenCallback = animateOpenCallback;
			this.animateCloseCallback = animateCloseCallback;
		}

		public void setPopupFullSize()
		{
			// Oversizes the dimmer by 10 units in each dimension so its edges stay off-screen.
			greyBG.rectTransform.sizeDelta = new Vector2(GameData.TOTAL_SCREEN_WIDTH + 10, GameData.TOTAL_SCREEN_HEIGHT + 10);
		}

		public void clickedCloseButton()
		{
			GamePlayUtils.playButtonClickSound();
			if(closeButtonCallback != null)
			{
				closeButtonCallback();
			}
		}

		public void clickedOutside()
		{
			if(outsideClickCallback != null)
			{
				outsideClickCallback();
			}
		}

		public void setPopupChild(Transform child)
		{
			child.SetParent(popupView.transform, false);
		}
			
		public void animateBubbleOpen()
		{
			fullPopup.alpha = 1;
			popupView.transform.localScale = new Vector2(0.9f, 0.9f);
			// Starts from 90% scale so the elastic ease overshoots and settles at full size; the
			// open callback waits the full 0.6 seconds.
			popupView.transform.DOScale (Vector3.one, 0.6f).SetEase(Ease.OutElastic).OnComplete(()=>{
				if(animateOpenCallback != null)
				{
					animateOpenCallback();
				}
			});
		}

		public void animateFadeClose()
		{
			popupView.transform.localScale = Vector3.one;
			fullPopup.alpha = 1;
			float closeTime = 0.1f;
			// The scale tween and the alpha tween both last 0.1 seconds, and only the alpha tween
			// carries the close callback, so it fires once the frame is fully transparent.
			popupView.transform.DOScale (new Vector3 (0.5f, 0.5f), closeTime);

			DOTween.To(()=> fullPopup.alpha, x=> fullPopup.alpha = x, 0, closeTime).OnComplete(() => {
				if(animateCloseCallback != null)
				{
					animateCloseCallback();
				}
			});
		}

		/// <summary>
		/// Jumps straight to the same end state animateFadeClose reaches, then fires the close
		/// callback at once.
		/// </summary>
		public void HidePopupWithoutAnim()
		{
			popupView.transform.localScale = new Vector3 (0.5f, 0.5f);
			fullPopup.alpha = 0;
			if(animateCloseCallback != null)
			{
				animateCloseCallback();
			}
		}

		/// <summary>
		/// openPoint packs a rectangle: x and y are the start local position, z and w its width and
		/// height. Scale is that size over the popup size, so a 400-wide popup opening from a
		/// 100-wide point starts at 0.25 scale on x, then grows back to 1 while moving to
		/// basePosition.
		/// </summary>
		public void openFromAPoint(Vector4 openPoint, float animateDuration)
		{
			Vector2 startSize = popupView.rectTransform.sizeDelta;
			popupView.transform.localPosition = new Vector2(openPoint.x, openPoint.y);
			popupView.transform.localScale = new Vector2(openPoint.z / startSize.x, openPoint.w / startSize.y);
			fullPopup.alpha = 0.5f;

			var sequence = DOTween.Sequence();

			sequence.Join(DOTween.To(()=> fullPopup.alpha, x=> fullPopup.alpha = x, 1, animateDuration));
			// The snapping flag rounds the animated position to whole values each step.
			sequence.Join(popupView.transform.DOLocalMove(basePosition, animateDuration, true));
			sequence.Join(popupView.transform.DOScale (Vector3.one, animateDuration));
			sequence.OnComplete(()=>{
				if(animateOpenCallback != null)
				{
					animateOpenCallback();
				}
			});
		}

		/// <summary>
		/// Mirror of openFromAPoint using the same packed rectangle as the target, starting from
		/// basePosition at full scale and alpha; the appended fade and the joined move and scale
		/// all run together.
		/// </summary>
		public void closeToAPoint(Vector4 closePoint, float animateDuration)
		{
			Vector2 endPosition = new Vector2(closePoint.x, closePoint.y);
			Vector2 startSize = popupView.rectTransform.sizeDelta;
			Vector2 endScale = new Vector2(closePoint.z / startSize.x, closePoint.w / startSize.y);

			popupView.rectTransform.localPosition = basePosition;
			popupView.transform.localScale = Vector2.one;
			fullPopup.alpha = 1;

			var sequence = DOTween.Sequence();

			sequence.Append(DOTween.To(()=> fullPopup.alpha, x=> fullPopup.alpha = x, 0.5f, animateDuration));
			sequence.Join(popupView.transform.DOLocalMove(endPosition, animateDuration, true));
			sequence.Join(popupView.transform.DOScale (endScale, animateDuration));
			sequence.OnComplete(()=>{
				if(animateCloseCallback != null)
				{
					animateCloseCallback();
				}
			});
		}
			
		/// <summary>
		/// Lets callers restyle the popup background image directly.
		/// </summary>
		public Image getBG()
		{
			return popupBG;
		}

		public bool showPopupBG
		{
			set
			{
				popupBG.enabled = value;
			}
		}

		public int paddingLeft
		{
			set
			{
				_paddingLeft = value;
			}
		}

		public int paddingRight
		{
			set
			{
				_paddingRight = value;
			}
		}

		public int paddingTop
		{
			set
			{
				_paddingTop = value;
			}
		}

		public int paddingBottom
		{
			set
			{
				_paddingBottom = value;
			}
		}

		/// <summary>
		/// Writes both header labels so switching boldHeader later shows the same text.
		/// </summary>
		public string headerText
		{
			set
			{
				_headerText.text = value;
				_headerTextBold.text = value;
			}
		}

		public bool boldHeader
		{
			set
			{
				_headerText.gameObject.SetActive(!value);
				_headerTextBold.gameObject.SetActive(value);
			}
		}

		public int headerFontSize
		{
			set{
				_headerText.fontSize = value;
				_headerTextBold.fontSize = value;
			}
		}
			
		public bool showGreyBG
		{
			set
			{
				// With outside-click closing on, the dimmer stays active at zero alpha instead of
				// being disabled, so it stays in place for outside-click handling while hidden.
				if(!value)
				{
					if(_greyBGClickClose)
					{
						GamePlayUtils.Instance.setAlpha(greyBG, 0.0f);
					}
					else
					{
						greyBG.gameObject.SetActive(false);
					}
				}
				else
				{
					GamePlayUtils.Instance.setAlpha(greyBG, 0.83f);
					greyBG.gameObject.SetActive(true);
				}
			}
		}

		public float setGreyBGAlpha{
			set{
				GamePlayUtils.Instance.setAlpha(greyBG, value);
			}
		}

		public bool showHeader
		{
			set{
				popupHeader.gameObject.SetActive(value);
			}
		}

		public bool greyBGClickClose
		{
			set
			{
				_greyBGClickClose = value;
			}
		}

		public CloseButtonPlace closeBtnPlace
		{
			set
			{
				_closeBtnPlace = value;
			}
		}

		/// <summary>
		/// Besides resizing the frame, places the close button at half the width minus
		/// closeButtonDelta: a 600-wide popup puts it at x 274, or at -274 and mirrored
		/// horizontally when closeBtnPlace is LEFT.
		/// </summary>
		public Vector2 popupSize
		{
			set{
				popupView.rectTransform.sizeDelta = value;

				Vector2 closeBtnLocalScale = Vector2.one;
				float buttonX = value.x / 2 - closeButtonDelta;
				if(_closeBtnPlace == CloseButtonPlace.LEFT)
				{
					buttonX *= -1;
					closeBtnLocalScale.x = -1;
				}

				closeButton.transform.localScale = closeBtnLocalScale;
				closeButton.transform.localPosition = new Vector2(buttonX, closeButton.transform.localPosition.y);

				// The tiled texture's UV span grows with the popup size, so a 482-wide popup gets
				// a horizontal span of 2.0.
				Rect tileRect = new Rect (0, 0, value.x / 241, value.y / 246);
				tile.uvRect = tileRect;
			}
		}

		public int headerHeight
		{
			set{
				// Only the height is set from the value; the x of -5 is fixed.
				popupHeader.rectTransform.sizeDelta = new Vector2 (-5, value);
			}
		}

		public bool showCloseButton
		{
			set{
				closeButton.gameObject.SetActive(value);
			}
		}

		/// <summary>
		/// Computes the resting position from screen edges, popup size and paddings, saves it as
		/// basePosition and shows the popup there at full scale and alpha. Axes a case does not set
		/// stay at 0, so TOP is horizontally centred.
		/// </summary>
		public PopupPlace popupPlace{
			set
			{
				Vector2 targetPosition = Vector2.zero;
				switch(value)
				{
				case PopupPlace.LEFT:
					targetPosition.x = leftPosition;
					break;
				case PopupPlace.RIGHT:
					targetPosition.x = rightPosition;
					break;
				case PopupPlace.TOP:
					targetPosition.y = topPosition;
					break;
				case PopupPlace.BOTTOM:
					targetPosition.y = bottomPosition;
					break;
				case PopupPlace.BOTTOM_LEFT:
					targetPosition.x = leftPosition;
					targetPosition.y = bottomPosition;
					break;
				case PopupPlace.TOP_LEFT:
					targetPosition.x = leftPosition;
					targetPosition.y = topPosition;
					break;
				case PopupPlace.TOP_RIGHT:
					targetPosition.x = rightPosition;
					targetPosition.y = topPosition;
					break;
				case PopupPlace.BOTTOM_RIGHT:
					targetPosition.x = rightPosition;
					targetPosition.y = bottomPosition;
					break;
				case PopupPlace.CENTER:
					// In the centre case, paddings act as offsets: left 20 and right 0 shift the
					// popup 20 units right.
					targetPosition.x = _paddingLeft - _paddingRight;
					targetPosition.y = _paddingBottom - _paddingTop;
					break;

				}
				basePosition = targetPosition;
				popupView.transform.localPosition = targetPosition;
				popupView.transform.localScale = Vector3.one;
				fullPopup.alpha = 1;
			}
		}
			
		/// <summary>
		/// Centre x that puts the popup's left edge _paddingLeft units inside GameData.LEFT_END,
		/// using the rect's current width, so the size must be set before popupPlace reads it.
		/// </summary>
		private float leftPosition
		{
			get
			{
				return GameData.LEFT_END + popupView.rectTransform.rect.width * 0.5f + _paddingLeft;
			}
		}

		private float rightPosition
		{
			get{
				return GameData.RIGHT_END - popupView.rectTransform.rect.width * 0.5f - _paddingRight;
			}
		}

		private float topPosition
		{
			get{
				return GameData.TOP_END - popupView.rectTransform.rect.height * 0.5f - _paddingTop;
			}
		}

		private float bottomPosition
		{
			get{
				return GameData.BOTTOM_END + popupView.rectTransform.rect.height * 0.5f + _paddingBottom;
			}
		}
	}
