/*
 * Shows the end-of-round score popup, with one row per player and the local player moved to the
 * top row. Each showPopup call destroys the existing rows and builds new ones from the prefab for
 * the current game variant, either normal or deals, with that variant's row positions. It then
 * sets the info message and header, fills the rows, and opens the popup with a 10f argument. On
 * close it sends tracking for the close button and always notifies the game controller.
 */
using CommonLibrary;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RummyResultPopup : BasePopup {
    /// <summary>
    /// Local Y position of each row slot; the length of the chosen array sets how many rows are
    /// built.
    /// </summary>
    int[] NORMAL_ROW_Y_POS = { 160, 52, -56, -164, -272 };
    int[] DEALS_ROW_Y_POS = { 152, 46, -60, -166, -272 };

    [SerializeField]
    GameObject rowsHolder;
    [SerializeField]
    GameObject rowsHeader, rowsHeaderDealsRummy;

    //messages

    [SerializeField]
    Text info;
    /// <summary>
    /// Refers to one of the two position arrays, chosen in instantiateRowHolders.
    /// </summary>
    int[] ROW_Y_POS;

    ResultWindowRow[] rows;

    /// <summary>
    /// Awake and Start both build the rows if they are missing; the null check stops a second
    /// build.
    /// </summary>
    public override void Awake() {
        base.Awake();

        if (rows == null) {
            instantiateRowHolders();
        }
    }

    public void Start() {
        if (rows == null) {
            instantiateRowHolders();
        }
    }

    public void showPopup(RummyMessage.ScoreWindow scoreWindow) {
        // Rebuilding on every call makes the prefab and positions match the variant that is
        // current when the call is made.
        removeAllRows();

        if (rows == null) {
            instantiateRowHolders();
        }

        if (RummyGameData.Instance.isDealsRummy()) {
            // Whether a DealInfo message exists decides the text: with one the next deal is
            // announced, and without one the text is left empty.
            RummyMessage.DealInfo message = GameData.Instance.getSocketMessage<RummyMessage.DealInfo>();

            if (message != null) {
                info.text = "Next deal starts shortly";
            } else {
                //first deal starts shortly
                info.text = string.Empty;
            }
        } else {
            info.text = "Next game starts shortly";
        }


        List<RummyMessage.PlayerScore> listOfPlayerScore = scoreWindow.playerScoreList;
        int size = listOfPlayerScore.Count;

        if (RummyGameData.Instance.isDealsRummy()) {
            rowsHeader.SetActive(false);
            rowsHeaderDealsRummy.SetActive(true);
        } else {
            rowsHeader.SetActive(true);
            rowsHeaderDealsRummy.SetActive(false);
        }

        disableAllRows();

        for (int i = 0; i < size; i++) {
            // The local player is swapped into index 0 so they fill the top row, and whoever was
            // first moves to the local player's old slot. This changes the score window's own
            // list.
            if (listOfPlayerScore[i].gPlayer.userID == CommonLibrary.UserData.Instance.playerID) {
                //swapping needs to be done
                RummyMessage.PlayerScore tempP = listOfPlayerScore[i];

                listOfPlayerScore[i] = listOfPlayerScore[0];
                listOfPlayerScore[0] = tempP;

                break;
            }
        }

        for (int i = 0; i < size; i++) {
            ResultWindowRow temp = rows[i];
            temp.gameObject.SetActive(true);

            // Joker display is always switched on for result rows.
            temp.init(listOfPlayerScore[i], scoreWindow.jokerCard, true);
        }

        showPopup(10f);
    }

    void disableAllRows() {
        int rowCount = rows.Length;

        for (int j = 0; j < rowCount; j++) {
            rows[j].gameObject.SetActive(false);
        }
    }

    void removeAllRows() {
        for (int j = 0; j < rows.Length; j++) {
            // Rows without a parent are skipped. Detaching before Destroy takes the row out of the
            // hierarchy at once, because Unity defers the actual destruction to the end of the
            // frame.
            if (rows[j].gameObject.transform.parent != null) {
                rows[j].gameObject.transform.parent = null;
                Destroy(rows[j].gameObject);
            }
        }

        rows = null;
    }

    protected override void popupClosed(CloseType closeType) {
        base.popupClosed(closeType);

        // Only the close button is tracked, but the controller is notified whatever the close
        // type.
        if (closeType == CloseType.CloseButton) {
            TrackingData trackData = TrackingData.Instance;

            trackData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
            trackData.setSt2(string.Empty + RummyGameUtils.Instance.roundCount);
            trackData.setName("GameBtnScoreBoardClose");
            TrackingUtility.getInstance().trackAction(trackData);
        }

        RummyGameController.Instance.onScoreWindowClosed();
    }

    void instantiateRowHolders() {
        GameObject rowPrefab;
        if (RummyGameData.Instance.isDealsRummy()) {
            rowPrefab = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/DealsRummyResultWindowRow", false);
            ROW_Y_POS = DEALS_ROW_Y_POS;
        } else {
            rowPrefab = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/RummyResultWindowRow", false);
            ROW_Y_POS = NORMAL_ROW_Y_POS;
        }

        int count = ROW_Y_POS.Length;

        rows = new ResultWindowRow[count];

        for (int i = 0; i < count; i++) {
            GameObject m_gameObj = GameObject.Instantiate(rowPrefab);

            ResultWindowRow m_row = m_gameObj.GetComponent<ResultWindowRow>();

            m_row.transform.SetParent(rowsHolder.transform, false);

            // Each row sits at local X 0 and its slot's Y, and stays hidden until showPopup
            // activates it.
            m_row.transform.localPosition = new Vector2(0, ROW_Y_POS[i]);

            m_row.gameObject.SetActive(false);

            rows[i] = m_row;
        }
    }
}
