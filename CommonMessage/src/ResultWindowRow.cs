/*
 * Fills one result row with a player's name, result, score, chip amounts, profile picture and
 * grouped cards. init builds a pool of 14 card views under cardsHolder the first time it runs. It
 * then resets the picture to a shared placeholder and requests the real one. addCards lays the
 * card groups out in a line, with cards overlapping inside a group and a computed margin between
 * groups. getResultStr sets isChangeColor as a side effect, so it must run before the colour block
 * at the end of init. Cards beyond the pool size are not shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResultWindowRow : MonoBehaviour {

    [SerializeField]
    Image profilePic;
    [SerializeField]
    Text playerName;
    [SerializeField]
    Text resultType;
    [SerializeField]
    Text score;
    [SerializeField]
    LabelTick amount;
    [SerializeField]
    LabelTick TotalAmount;

    [SerializeField]
    GameObject cardsHolder;

    List<ResultWindowCard> cardsList;

    /// <summary>
    /// Static, so every row shares it. It is captured from the first row's prefab sprite before any
    /// download replaces it, and each init puts it back so the previous player's picture is not
    /// shown while the new one loads.
    /// </summary>
    static Sprite silhoutteMaleImage;

    /// <summary>
    /// Set by getResultStr; it is true only for status 1, the winning row.
    /// </summary>
    bool isChangeColor = false;

    void Awake() {
        setupSilhoutte();
    }

    /// <summary>
    /// Both Awake and init call this, and the null check keeps the first sprite that was captured.
    /// </summary>
    void setupSilhoutte() {
        if (silhoutteMaleImage == null) {
            silhoutteMaleImage = profilePic.sprite;
        }
    }

    public void init(RummyMessage.PlayerScore playerScore, string jokerCard, bool isJokerCardDisplay) {
        setupSilhoutte();

        // The pool has to exist before addCards reads cardsList[0].
        instantiateCards();

        profilePic.sprite = silhoutteMaleImage;

        playerName.text = getShorterPlayerName(playerScore.gPlayer.loginID);
        resultType.text = getResultStr(playerScore.status);
        score.text = playerScore.score.ToString();
        // TotalAmount is optional in the prefab and is filled only for the deals variant.
        amount.setInitialValue(playerScore.chipValue, true);

        if (TotalAmount != null && RummyGameData.Instance.isDealsRummy()) {
            TotalAmount.setInitialValue(playerScore.finalChipValue, true);
        }

        // The local player's picture comes from a dedicated call. For other players, an fbuid
        // above 1000 builds a profile URL, using the current access token when there is one.
        // Failing that, a non-empty imageURL gives a bot URL, and otherwise an empty URL is
        // passed.
        if (playerScore.gPlayer.userID == CommonLibrary.UserData.Instance.playerID) {
            ImageDownloader.Instance.downloadMyFBProfilePic(profilePic);
        } else {
            string url = string.Empty;
            if (playerScore.gPlayer.fbuid > 1000) {
                if (Facebook.Unity.AccessToken.CurrentAccessToken != null) {
                    url = CommonLibrary.ImageURLGenerator.getFbProfilePicUrl(playerScore.gPlayer.fbuid, Facebook.Unity.AccessToken.CurrentAccessToken.TokenString, 100);
                } else {
                    url = CommonLibrary.ImageURLGenerator.getFbProfilePicUrl(playerScore.gPlayer.fbuid, null, 100);
                }
            } else if (playerScore.gPlayer.imageURL.Length > 0) {
                url = CommonLibrary.ImageURLGenerator.getBotURL(playerScore.gPlayer.imageURL);
            }

            ImageDownloader.Instance.loadImage(url, profilePic, string.Empty, false);
        }

        addCards(playerScore.cards, jokerCard, isJokerCardDisplay);

        // Rows are reused, so the white branch is needed to undo the yellow left by an earlier
        // winning row.
        if (isChangeColor) {
            playerName.color = Color.yellow;
            resultType.color = Color.yellow;
            score.color = Color.yellow;
            amount.text.color = Color.yellow;

            if (TotalAmount != null && RummyGameData.Instance.isDealsRummy()) {
                TotalAmount.text.color = Color.yellow;
            }
        } else {
            playerName.color = Color.white;
            resultType.color = Color.white;
            score.color = Color.white;
            amount.text.color = Color.white;

            if (TotalAmount != null && RummyGameData.Instance.isDealsRummy()) {
                TotalAmount.text.color = Color.white;
            }
        }
    }

    void addCards(List<List<string>> playerCards, string jokerCard, bool isJokerCardDisplay) {
        // Deactivating the whole pool first lets inactiveCard hand out cards from the start of the
        // list.
        clearCards();

        // Used only for its size, since every pooled card comes from the same prefab.
        ResultWindowCard sampleCard = cardsList[0];

        float cardScale = 0.9f;

        if (RummyGameData.Instance.isDealsRummy()) {
            cardScale = 0.8f;
        }

        float cardW = sampleCard.GetComponent<RectTransform>().rect.width * cardScale;

        // Example: a 600-wide holder and a card 100 wide at scale 0.9 give cardW 90, maxW 510,
        // midX -210 and overlapW 54.
        float maxW = cardsHolder.transform.GetComponent<RectTransform>().rect.width - cardW;
        float midX = (cardW - maxW) * 0.5f;

        float overlapFactor = 0.6f;

        if (RummyGameData.Instance.isDealsRummy()) {
            overlapFactor = 0.5f;
        }

        float overlapW = cardW * overlapFactor;

        int grps = playerCards.Count;
        int groupsMarginFactor = grps - 1;


        float totalW = 0;

        for (int i = 0; i < grps; i++) {
            int cardsInGroup = playerCards[i].Count - 1;
            // Each group takes (n-1) overlap steps of width, without counting its last card; the
            // steps are summed over all groups.
            totalW += (cardsInGroup) * cardW * overlapFactor;
        }

        // The remaining width is shared across the gaps between groups. For example, groups of 3
        // and 4 cards with cardW 90 and factor 0.6 give totalW 270, so the margin is
        // (510-270-90)/1 = 150.
        float groupMargin = (maxW - totalW - cardW) / groupsMarginFactor;


        ResultWindowCard tempCard;

        int listCount = cardsList.Count;
        int count = 0;

        for (int i = 0; i < playerCards.Count; i++) {
            float x = 0;
            for (int j = 0; j < playerCards[i].Count; j++) {
                // Each card is activated right after it is taken, so cards come out in pool order.
                tempCard = inactiveCard;
                tempCard.transform.localScale = new Vector2(cardScale, cardScale);

                tempCard.gameObject.SetActive(true);

                x = midX + j * overlapW;
                tempCard.transform.localPosition = new Vector2(x, 0);
                tempCard.init(playerCards[i][j], jokerCard, isJokerCardDisplay);

                count++;

                // Stops placing cards once the count reaches the pool size.
                if (count >= listCount) {
                    break;
                }
            }

            if (count >= listCount) {
                break;
            }

            // The next group starts one margin to the right of the last card placed in this group.
            midX = x + groupMargin;
        }
    }

    /// <summary>
    /// Any other status returns an empty string and leaves isChangeColor unchanged.
    /// </summary>
    string getResultStr(int resultStatus) {
        string r = string.Empty;

        switch (resultStatus) {
            case 0:
                isChangeColor = false;
                r = "Lost";
                break;
            case 2:
                isChangeColor = false;
                r = "Drop";
                break;
            case 1:
                isChangeColor = true;
                r = "Won";
                break;
            case 3:
                isChangeColor = false;
                r = "Declaring";
                break;
        }

        return r;
    }

    /// <summary>
    /// Names of 9 or more characters are cut to 7 characters plus "...", so "abcdefghij" becomes
    /// "abcdefg...".
    /// </summary>
    string getShorterPlayerName(string playerName) {
        string processedName = string.Empty;

        short maxlen = 9;
        if (playerName.Length >= maxlen) {
            processedName = playerName.Substring(0, maxlen - 2);
            processedName += "...";
        } else {
            processedName = playerName;
        }

        return processedName;
    }

    //helper functions

    ResultWindowCard inactiveCard {
        // Scans the pool in order and returns the first card whose own active flag is off, or null
        // when every card is active.
        get {
            for (int i = cardsList.Count, j = 0; j < i; ++j) {
                if (!cardsList[j].gameObject.activeSelf) {
                    return cardsList[j];
                }
            }
            return null;
        }
    }

    void clearCards() {
        int count = cardsList.Count;
        for (int i = 0; i < count; i++) {
            cardsList[i].gameObject.SetActive(false);
        }
    }

    void instantiateCards() {
        // The pool is built once per row, and later init calls reuse it.
        if (cardsList != null) { return; }
        cardsList = new List<ResultWindowCard>();

        GameObject cardPrefab = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/ResultWindowCard", false);

        // This pool size caps how many cards a row can show.
        int cardCount = 14;

        for (int i = 0; i < cardCount; i++) {
            GameObject m_cardGameObj = GameObject.Instantiate(cardPrefab);

            ResultWindowCard m_card = m_cardGameObj.GetComponent<ResultWindowCard>();

            // Passing false keeps the prefab's local layout instead of its world position.
            m_card.transform.SetParent(cardsHolder.transform, false);
            m_card.gameObject.SetActive(false);

            cardsList.Add(m_card);
        }
    }
}
