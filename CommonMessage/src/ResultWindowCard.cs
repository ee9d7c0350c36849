/*
 * Renders one playing card in a result row from a compact card code made of a rank prefix and a
 * one-letter suit. init hides the joker cap and stores the joker's rank, which is the joker code
 * without its last character. setValues then splits the card code into rank and suit and maps 11,
 * 12 and 13 to J, Q and K. addSuit picks the suit sprite, and addValue sets the rank text and its
 * colour, or shows the joker label instead. The joker cap is shown only when the card's rank
 * equals the joker's rank and the caller asks for it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ResultWindowCard : MonoBehaviour {
    /// <summary>
    /// These letters are matched against the last character of a card code after ToUpper, so
    /// lowercase suits match too.
    /// </summary>
    public const string CARD_SUIT_HEARTS = "H";
    public const string CARD_SUIT_SPADES = "S";
    public const string CARD_SUIT_CLUBS = "C";
    public const string CARD_SUIT_DIAMONDS = "D";

    public Image suitImg;
    public Text valueText;

    [SerializeField]
    GameObject jokerText;

    public Image jokerCapImg;

    public Sprite clubs;
    public Sprite diamonds;
    public Sprite hearts;
    public Sprite spades;

    /// <summary>
    /// Holds the rank part of the current joker card with its suit removed; it stays empty when
    /// there is no joker. setValues compares each card's rank against it.
    /// </summary>
    string jokerCardStr = string.Empty;
    // Use this for initialization
    void Start() {

    }

    /// <summary>
    /// jokerCardStr has to be set before setValues runs, because setValues reads it to decide
    /// whether to show the joker cap.
    /// </summary>
    public void init(string cardValue, string jokerCard, bool isJokerCapDisplay) {
        reset();

        if(jokerCard == null || jokerCard == string.Empty) {
            jokerCardStr = string.Empty;
        } else {
            // For example, "10H" becomes "10", so every card of rank 10 counts as a joker whatever
            // its suit.
            jokerCardStr = jokerCard.Substring(0, jokerCard.Length - 1);
        }

        setValues(cardValue, jokerCard, isJokerCapDisplay);
    }

    void reset() {
        jokerCapImg.gameObject.SetActive(false);
    }

    void setValues(string cardValue, string jokerCard, bool isJokerCapDisplay) {
        string cardStr = string.Empty;
        string suit = string.Empty;

        bool isJokerCardShown = false;

        // Only the rank is compared: with joker "10H", the card "10S" gives temp "10", which
        // matches.
        string temp = cardValue.Substring(0, cardValue.Length - 1);

        if (temp.Equals(jokerCardStr)) {
            isJokerCardShown = true;
        }

        // Three-character codes carry a two-digit rank, so "12D" gives suit "D" and rank "12",
        // which becomes "Q".
        if (cardValue.Length > 2) {
            suit = cardValue.Substring(2, 1);
            cardStr = cardValue.Substring(0, 2);
            if (cardStr.Equals("11")) {
                cardStr = "J";
            } else if (cardStr.Equals("12")) {
                cardStr = "Q";
            } else if (cardStr.Equals("13")) {
                cardStr = "K";
            }

        } else if (cardValue.Length == 2) {
            // For example, "7C" gives suit "C" and rank "7". A code shorter than two characters
            // leaves both values empty, and addValue then shows the joker label.
            suit = cardValue.Substring(1, cardValue.Length - 1);
            cardStr = cardValue.Substring(0, 1);
        }

        addSuit(suit);
        addValue(cardStr, suit);

        if (isJokerCardShown && isJokerCapDisplay) {
            showJokerSymbol();
        }
    }

    void showJokerSymbol() {
        jokerCapImg.gameObject.SetActive(true);
    }

    /// <summary>
    /// There is no default case, so an unknown or empty suit leaves whatever sprite the image
    /// already had.
    /// </summary>
    void addSuit(string suit) {
        string cardSuit = suit.ToUpper();
        string cardDetails = string.Empty;

        switch (cardSuit) {
            case CARD_SUIT_CLUBS:
                suitImg.sprite = clubs;

                break;
            case CARD_SUIT_DIAMONDS:
                suitImg.sprite = diamonds;

                break;
            case CARD_SUIT_HEARTS:
                suitImg.sprite = hearts;

                break;
            case CARD_SUIT_SPADES:
                suitImg.sprite = spades;

                break;
        }
    }

    void addValue(string valueStr, string suit) {
        string cardSuit = suit.ToUpper();

        // An empty rank means the code carried no rank, so value and suit are hidden and only the
        // joker label shows.
        if (valueStr == string.Empty) {
            // No texts as it is a Joker Card
            valueText.gameObject.SetActive(false);
            suitImg.gameObject.SetActive(false);
            jokerText.SetActive(true);
        } else {
            valueText.gameObject.SetActive(true);
            suitImg.gameObject.SetActive(true);
            jokerText.SetActive(false);

            // Rank "1" is shown as an ace.
            if (valueStr.Equals("1")) {
                valueStr = "A";
            }

            valueText.text = valueStr;

            // Clubs and spades are drawn in black; every other suit, including an unrecognised
            // one, is drawn in red.
            if (cardSuit.Equals(CARD_SUIT_CLUBS) || cardSuit.Equals(CARD_SUIT_SPADES)) {
                valueText.color = Color.black;
            } else {
                valueText.color = Color.red;
            }
        }
    }
}
