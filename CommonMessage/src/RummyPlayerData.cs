/*
 * Keeps per-seat UI references and a stake value for a rummy table. setPlayerStake stores the
 * stake, and updateConstantHsChipStake later shows it on the static bet label in bets rummy.
 * showHSArrowOnResume reveals the stake arrow and snaps it to its resting look. In that state the
 * frame animation is stopped on its first sprite, tweens are killed, alpha is 75 percent and scale
 * is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CommonLibrary;

/// <summary>
/// Holds one seat's stake arrow, bet labels and chat bubble; the stake is kept here and read back
/// when the arrow is restored. A plain object, not a component: RummyGameController makes one per
/// seat with new on resume.
/// </summary>
public class RummyPlayerData
{
    public int chairNumber = 0;
    public Image staticBet = null;
    public Image dynamicBet = null;
    public Image betArrow = null;
    public LabelTick staticBetAmount = null;
    public LabelTick dynamicBetAmount = null;

    public Image chatImg = null;
    public Text chatText = null;

    public bool isHSArrowVisible = false;

    /// <summary>
    /// Changed only through setPlayerStake and read through the playerStake property.
    /// </summary>
    private long _playerStake = 0;
    /// <summary>
    /// timeElapsed, frameDuration and nextFrameIndex track the up-arrow frame animation, which
    /// stopUpArrowAnim resets to frame 0.
    /// </summary>
    private float timeElapsed = 0f;
    private float frameDuration = 0.25f;

    public Sprite[] raiseAnimSprites = null;
    int nextFrameIndex = 0;

    bool isAnimateUpArrow = false;

    public long playerStake
    {
        get
        {
            return _playerStake;
        }
    }

    private RummyMessage.Player playerData = null;
    private int _seatID = 0;
    public int seatID
    {
        get { return _seatID; }
        set
        {
            _seatID = value;
        }
        
    }
   
    public void showHSArrowOnResume()
    {
        if (betArrow != null)
        {
            betArrow.gameObject.SetActive(true);
        }
        setArrowFinalState();
    }


    public void setPlayerStake(long stake, bool updateShade = false)
    {
        // Stores the stake without touching any UI; the stake appears only when
        // updateConstantHsChipStake runs.
        _playerStake = stake;
    }

    void setArrowFinalState()
    {
        if (betArrow != null)
        {
            // Killing the arrow's tweens first stops a running tween from overwriting the alpha
            // and scale set below.
            betArrow.DOKill();
            stopUpArrowAnim();

            GamePlayUtils.Instance.setAlpha(betArrow, 0.75f);
            betArrow.transform.localScale = Vector3.one;
        }
    }
    
    void stopUpArrowAnim()
    {
        timeElapsed = 0;
        nextFrameIndex = 0;
        isAnimateUpArrow = false;
        // raiseAnimSprites needs at least one sprite; betArrow is non-null here because the only
        // caller checks it.
        betArrow.sprite = raiseAnimSprites[0]; //stoping at first animation frame
    }
    
    

    public void updateConstantHsChipStake()
    {
        // Nothing is shown unless the game is bets rummy, player data is present and the stake is
        // positive.
        if (RummyGameData.Instance.isBetsRummy() == false)
            return;
        if (this.playerData!=null && playerStake > 0)
        {
            this.updateCurrentStake(playerStake, true, false);
            staticBet.gameObject.SetActive(true);
            staticBetAmount.setInitialValue(playerStake, true);
        }
    }
    
    private void updateCurrentStake(long stake, bool isActualStake, bool updateShade)
    {
    }
}
