/*
 * Plays the coin-to-chip conversion popup. setData fills the header, the reduced coin-to-chip
 * ratio, the chip sprites and the account's chip total, then schedules the token animation.
 * scaleEqualTxt runs a chain of tweens and timed Invoke calls that ends with chips flying to the
 * lobby profile. The tween handles are kept so killConversionAnimation can stop the chain early,
 * and onCloseComplete resets the visuals and stores a per-scene flag. A static instance gives
 * other code access to the live popup.
 */
using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ConversionAnimPopup : BasePopup
{
   public GameObject chipCountObj;
   public GameObject goldChipCountObj;
   public Image imgChip;
   public Text equalTxt, convertedChipAMnt, coinAMnt, totalConvertedChipAMnt, tokensAmountFlying;
   public Image chipImg;
   private static ConversionAnimPopup instance = null;
   /// <summary>
   /// Handles to the running tweens, kept so killConversionAnimation can stop them.
   /// </summary>
   private Tween chipCountObjTi, equalTi;

   private void Awake()
   {
      instance = this;
   }

   public static ConversionAnimPopup Instance
   {
      get { return instance; }
   }

   private void OnDestroy()
   {
      // Clears the static reference only if it still points here, so a newer popup that set it in
      // its own Awake is not wiped.
      if (instance == this) instance = null;
   }



   public void scaleEqualTxt()
   {
      // When the popup is inactive, nothing is tweened or scheduled.
      if (!gameObject.activeSelf)
         return;
      equalTxt.text = "=";

      // Adds 0.3 to the current x and y scale, then tweens to 1.3 over 0.5 seconds.
      equalTxt.transform.localScale += new Vector3(0.3f, 0.3f, 0);
      equalTi = equalTxt.transform.DOScale(new Vector3(1.3f, 1.3f, 0), 0.5f)
      .OnComplete(() =>
      {
         AudioPlayer.instance.playSound(AudioPlayer.instance.APPEARANCE_SOUND, 0);
         chipCountObj.SetActive(true);

         // Enlarges the chip counter, then shrinks it back to 1 over 0.5 seconds; from a scale of
         // 1 it starts at 2.4, which gives a pop-in.
         chipCountObj.transform.localScale += new Vector3(1.4f, 1.4f, 0);

         chipCountObjTi = chipCountObj.transform.DOScale(new Vector3(1f, 1f, 0), 0.5f)
              .OnComplete(() =>
              {
                 // The flying chips start one second after the counter settles.
                 Invoke("chipFlyingAnimation", 1f);
              });
      });
   }

   private void chipFlyingAnimation()
   {

      ChipsFlying cf = PrefabInstantiator.Instance.getLoadedPrefab<ChipsFlying>(PopupLayer.Instance.layer2);
      cf.GetComponent<ChipsFlying>().animate(imgChip.gameObject, LobbyPlayerProfile.Instance.getChipIcon(), 1f);
      // The sound at 0.6 s and the profile chip animation at 0.7 s both land during the 1-second
      // flight started above.
      Invoke("enableProfileChipCount", .7f);
      Invoke("delayChipColideSound", .6f);
   }

   private void delayChipColideSound()
   {
      AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION, 0);
   }

   private void enableProfileChipCount()
   {
      LobbyPlayerProfile.Instance.animateChip();
   }

   public void setData()
   {

      // Game ids other than 1, 2 or 3 leave the header unchanged.
      if (GameData.Instance.gameId == 1)
      {
         setHeaderText = "Coin to Teen Patti Chip Conversion";
      }
      else if (GameData.Instance.gameId == 2)
      {
         setHeaderText = "Coin to Rummy Chip Conversion";
      }
      else if (GameData.Instance.gameId == 3)
      {
         setHeaderText = "Coin to Poker Chip Conversion";
      }

      var ab = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
      
      // Without an ABFeatures message, the ratio texts keep their previous values.
      if (ab != null)
      {
         long convertedCoin = 0;
         long convertedChips = 0;
         GetConvertedValues(ab.exchangeRate, out convertedCoin, out convertedChips);

         convertedChipAMnt.text = convertedChips.ToString();
         coinAMnt.text = convertedCoin.ToString();
      }

      chipImg.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
      imgChip.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);

      var account = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
      if (account != null)
      {
         // Totals above 999999999 use the normalized short form, and smaller ones use the
         // localized full number.
         totalConvertedChipAMnt.text = account.chipsStck > 999999999 ? ConversionUtility.getNormalizedNumber(account.chipsStck, 2, 4) : ConversionUtility.getLocalizedNumber(account.chipsStck) + string.Empty;
      }

      Invoke("delayTokenDisplay", 1f);
   }

   void GetConvertedValues(double exchangeRate, out long convertedCoin, out long convertedChips)
    {
        // A zero or negative rate is shown as 1 to 1.
        if (exchangeRate <= 0)
        {
            convertedCoin = 1;
            convertedChips = 1;
            return;
        }

        // Takes 1000 coins as the base, so the rate is truncated to three decimals. A rate of 2.5
        // gives 2500 chips against 1000 coins, and dividing both by their greatest common divisor,
        // 500, shows 2 to 5.
        convertedChips = (long)(1000 * exchangeRate);
        convertedCoin = 1000;

        long gcdValue = ConversionUtility.GCD(convertedCoin, convertedChips);
        convertedCoin /= gcdValue;
        convertedChips /= gcdValue;
    }

   private void delayTokenDisplay()
   {
      LobbyPlayerProfile.Instance.animateToken();
      TrackingData td = TrackingData.Instance;
      td.setSt3(GamePlayUtils.Instance.getTrackGameID());
      td.setName("ConversionNUJ");
      TrackingUtility.getInstance().trackAction(td);
   }

   protected override void onCloseComplete()
   {
      base.onCloseComplete();
      chipCountObj.SetActive(false);
      equalTxt.text = string.Empty;
      goldChipCountObj.SetActive(false);

      // Each of scene indices 4, 6 and 8 records its own stored flag; other scenes store nothing.
      if (BaseController.Instance.currentSceneIndex == 4)
      {
         LocalStorageUtility.storeLocally("ConversionNUJUTP", true);
      }
      else if (BaseController.Instance.currentSceneIndex == 6)
      {
         LocalStorageUtility.storeLocally("ConversionNUJUR", true);
      }
      else if (BaseController.Instance.currentSceneIndex == 8)
      {
         LocalStorageUtility.storeLocally("ConversionNUJUP", true);
      }
   }

   public void killConversionAnimation()
   {
      // The tweens are killed before hiding, so their OnComplete callbacks do not carry the chain
      // on.
      if (chipCountObjTi != null)
      {
         chipCountObjTi.Kill();
      }
      if (equalTi != null)
      {
         equalTi.Kill();
      }
      hidePopup();
      if (LobbyPlayerProfile.Instance != null)
      {
         LobbyPlayerProfile.Instance.resetChipsPosition();
      }
      gameObject.SetActive(false);
      // Cancels the flying-chip step if it is still waiting on its one-second Invoke.
      CancelInvoke("chipFlyingAnimation");
   }
}
