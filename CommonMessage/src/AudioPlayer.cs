/*
 * Plays game sounds from clips assigned in the inspector through three AudioSources: one for
 * overlapping one-shot effects and two looping channels. A numeric channel code selects between
 * them, with 1 and 2 meaning the loop sources and anything else the one-shot source. The component
 * publishes itself through a static accessor set in Awake. Starting playback depends on a stored
 * sound preference, but stopping does not. A looped clip keeps playing until stopSound is called
 * with the same channel code.
 */
using CommonLibrary;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity adds an AudioSource when this component is attached. The three source fields are
/// serialized separately and must be wired in the inspector.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioPlayer : MonoBehaviour
{
    readonly string CLASSNAME = "AudioPlayer";
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private AudioSource LoopAudioSource1;
    [SerializeField]
    private AudioSource LoopAudioSource2;

    /// <summary>
    /// Clip fields are public so the inspector can assign them. Callers pass one of these fields
    /// directly into playSound.
    /// </summary>
    public AudioClip Lobby_Banner_Appear;
    public AudioClip BUTTON_CLICK;
    public AudioClip CARD_DISTRIBUTION;
    public AudioClip CARDS_REVEALING;
    public AudioClip CHIPS_COLLECTION;
    public AudioClip CHIPS_TO_POT;
    public AudioClip GAME_WIN;
    public AudioClip PACK;
    public AudioClip PLAYER_SEATED;
    public AudioClip PLAYER_TURN;
    public AudioClip NOTIFICATION;
    public AudioClip TIMER_ALERT;
    public AudioClip OPPONENT_WIN;
    public AudioClip OPPONENT_SEEN;
    public AudioClip SIDESHOWACCEPT;
    public AudioClip SIDESHOW_REJECT;
    public AudioClip SIDESHOW_STARTING_CUE;
    public AudioClip SIDESHOW_WON;
    public AudioClip CHIPCOLLECTIONLONG;
    public AudioClip SHOWSOUND;
    public AudioClip JACKPOTSOUND;
    public AudioClip HAMMER_HIT_SOUND;
    public AudioClip HAMMER_WOOSH_SOUND;
    public AudioClip QUIZ_BUTTON;
    public AudioClip QUIZ_QUES;
    public AudioClip QUIZ_RESULT;
    public AudioClip REVEALING_JOKER;
    public AudioClip CONTEXTUAL_DEAL_OPEN;
    public AudioClip TARGET_DEAL_OPEN;
    public AudioClip APPEARANCE_SOUND;
    public AudioClip JACKPOT_ANIMATION;
    public AudioClip HS_RAISE;
    public AudioClip HS_UP_BUTTON;
    public AudioClip DROP;
    public AudioClip CHIPS_OUT_OF_PLAYER;
    public AudioClip PLAYER_SIT;
    public AudioClip CARD_PICK;
    public AudioClip CARD_PICK_FOR_ARRANGEMENT;
    public AudioClip WINNER_SOUND;
    public AudioClip OPPONENT_WINNER;
    public AudioClip OTHER_PLAYER_DECLARING;
    public AudioClip CARD_DEAL;
    public AudioClip AUTO_SORT;
    public AudioClip CARD_DROP_IN_GROUP;
    public AudioClip CARD_DISCARDED;
    public AudioClip OPEN_CARD_DISPLAY_ON;
    public AudioClip OPEN_CARD_DISPLAY_OFF;
    public AudioClip SEAT_SHUFFLE;
    public AudioClip DEALER_ICON;

    public AudioClip HAND_CARD_FLIP;
    public AudioClip GAME_CARD_FLIP;
    public AudioClip CLOSED_DECK_ANIM;
    public AudioClip CARD_SHUFFLE;
    public AudioClip CHIPS_WIN_OPPONENT;
    public AudioClip GAME_TROPHY_WINNER;
    public AudioClip DEAL_APPEAR;

    public AudioClip MEGA_BONUS_CHALLENGE_COMPLETED;

    public AudioClip MEGA_BONUS_GAME_NUM_UPDATE;

    public AudioClip MEGA_BONUS_RED_GLOW_TIMER;

    [Header("Poker Audio Clips")]

    public AudioClip TestClip;
    public AudioClip ALL_IN;
    public AudioClip FOLD;
    public AudioClip CHECK;
    public AudioClip CHIPS_STACK_COLLIDE;
    public AudioClip SliderSound;

    public AudioClip WINTYPE1;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. With more than one AudioPlayer, the last one to wake
    /// is returned, and destroying any of them sets this to null, so callers of instance must
    /// handle null.
    /// </summary>
    private static AudioPlayer _instance;

    void Awake()
    {
        _instance = this;
    }

    public static AudioPlayer instance
    {
        get
        {
            return _instance;
        }
    }

    void OnDestroy()
    {
        _instance = null;
    }

    /// <summary>
    /// doLoop 1 or 2 puts the clip on that looping source with loop on and restarts it, replacing
    /// whatever was looping there. Any other value, including the default 0, plays a one-shot on
    /// audioSource that can overlap other one-shots. When sound is off nothing starts, but loops
    /// already running keep playing.
    /// </summary>
    public void playSound(AudioClip audioName, short doLoop = 0)
    {
        if (getIsSoundOn())
        {
            switch (doLoop)
            {
                case 1:
                    showLog("playSound : doLoop = " + doLoop);
                    LoopAudioSource1.loop = true;
                    LoopAudioSource1.clip = audioName;
                    LoopAudioSource1.Play();
                    break;

                case 2:
                    showLog("playSound : doLoop = " + doLoop);
                    LoopAudioSource2.loop = true;
                    LoopAudioSource2.clip = audioName;
                    LoopAudioSource2.Play();
                    break;

                default:
                    audioSource.PlayOneShot(audioName);
                    break;
            }
        }
    }

    /// <summary>
    /// The default here is 1, unlike playSound's 0, so stopSound() with no argument stops the first
    /// loop channel. Any value other than 1 or 2 stops audioSource, which cuts off its one-shots.
    /// This method does not check the sound preference.
    /// </summary>
    public void stopSound(short doLoop = 1)
    {
        switch (doLoop)
        {
            case 1:
                LoopAudioSource1.Stop();
                break;
            case 2:
                LoopAudioSource2.Stop();
                break;
            default:
                audioSource.Stop();
                break;
        }
    }

    //------------------------------------- SOUND PREFERENCE FROM STORAGE  -------------------------------
    private bool getIsSoundOn()
    {
        // Sound counts as on when no preference has been stored yet. Otherwise the stored boolean
        // decides.
        return (!LocalStorageUtility.hasEntry("soundPrefValue") || LocalStorageUtility.getBooleanValue("soundPrefValue"));
    }

    private void showLog(string msg)
    {
    }
}
