/*
 * Shows a text announcement panel at a given local position and hides it on its own after a
 * countdown. init stores the default position that the shorter show overload reuses. Each show
 * call resets the countdown and reports to GameParentController, even when it hides the panel.
 * Update then ticks the countdown down and hides the panel when it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TableAnnouncementView : MonoBehaviour {

    public GameObject announcementsView;
    public Text announceMsg;

    private float timeLeft;

    private bool isAutoClose = false;
    private Vector2 defaultPositionVector = Vector2.zero;


    public void init(Vector2 positionVector)
    {
        // Stored for the show overload without a position; until init runs, that overload places
        // the panel at Vector2.zero.
        defaultPositionVector = positionVector;
        setPosition(positionVector);
        if (GameData.Instance.gameId == GameConstants.UTP_GAME_ID)
            announceMsg.color = Color.yellow;
    }

    public void show(bool isVisisble, string msg, float closeInterval)
    {
        show(isVisisble, msg, closeInterval, defaultPositionVector);
    }

    public void show(bool isVisisble, string msg, float closeInterval, Vector2 positionVector)
    {
        timeLeft = closeInterval;
        // A closeInterval of zero or less leaves the panel up until something hides it; 3 makes
        // Update hide it after about three seconds.
        isAutoClose = (timeLeft > 0);

        if (announcementsView != null)
        {
            // Hiding, or passing an empty message, keeps the previous text, so the hide call from
            // Update does not clear it.
            if (announceMsg != null && msg != string.Empty && isVisisble == true)
            {
                announceMsg.text = msg;
            }
            announcementsView.SetActive(isVisisble);
            GameParentController.Instance.showingTableAnnouncement();
            setPosition(positionVector);
        }
    }

    private void setPosition(Vector2 positionVector)
    {
        if (announcementsView != null)
        {
            announcementsView.transform.localPosition = positionVector;
        }
    }

    void Start () {	}
	
	// Update is called once per frame
	void Update () {

        if (isAutoClose)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                // Passing 0 clears isAutoClose, so this hide runs only once rather than on every
                // later frame.
                show(false, string.Empty, 0);
            }
        }
	}
}
