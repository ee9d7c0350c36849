/*
 * Sets up one stake option in the lobby: setStake shows it as locked or unlocked, writes the ante
 * through LabelTick, shows the chip image for the current game and scales the button. A click
 * plays a sound and passes the template and its enabled flag to the lobby controller, which then
 * handles locked stakes too.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

public class StakeButton : MonoBehaviour
    {
        [SerializeField]private Image 					lockedState;
        [SerializeField]private Image 					unlockedState;
		[SerializeField]private List<Image> 			chipImages;
		[SerializeField]private LabelTick 				chipAmount;
		[SerializeField]private int 					unlockXPos;

        [SerializeField]private GameObject 				megaStakeAnim;

        private bool 									isEnabled;
        private TemplateDetailResponse 					template;

        private float 									yPos;

		void Awake()
		{
			// Caches the first chip's height so setStake can move chips sideways without changing
			// it; chipImages must hold at least one image.
			yPos = chipImages[0].transform.localPosition.y;
		}

		public void setStake(TemplateDetailResponse templateResponse, bool enable, bool isMegaBonusEnabled)
        {
            gameObject.SetActive(true);
            isEnabled = enable;
            template = templateResponse;
            megaStakeAnim.SetActive(isMegaBonusEnabled);
			lockedState.gameObject.SetActive(!isEnabled);
			unlockedState.gameObject.SetActive(isEnabled);
			chipAmount.setThresholdValue(9999);
			chipAmount.setInitialValue(template.ante, true);
			if(BaseController.Instance.currentSceneIndex == 6)
			{
				chipAmount.text.text = chipAmount.text.text + "/pt";
			}
            int size = chipImages.Count;
            // Unlocked buttons shift the chips to unlockXPos, locked ones keep them at x 0.
            int xPos = isEnabled ? unlockXPos : 0;
            for(int i = 0; i < size; i++)
            {
				chipImages[i].transform.localPosition = new Vector3 (xPos, yPos);
                // Shows only the chip whose position matches the game id counted from 1, so game
                // id 2 shows chipImages[1]; if no index matches, every chip is hidden.
                chipImages[i].gameObject.SetActive(i + 1 == GameData.Instance.gameId);
            }

            float stakbeButtonSize = 1.0f;

            if(GameData.Instance.gameId == GameConstants.UR_GAME_ID)
            {
                stakbeButtonSize = 1.2f;
            }

            transform.localScale = new Vector3(stakbeButtonSize, stakbeButtonSize);
        }
			
		/// <summary>
		/// Uses the locked image's width whether or not the button is unlocked.
		/// </summary>
		public float getWidth{
			get{
				return lockedState.rectTransform.rect.width;
			}
		}

        public void onStakeClick()
        {
            GamePlayUtils.playButtonClickSound();
			LobbyParentController.Instance.selectedNoLimitTemplate(template, isEnabled);
        }
    }
