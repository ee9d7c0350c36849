/*
 * Holds sprite sets assigned in the inspector behind a static instance set in Awake. Card faces
 * come from per-suit arrays indexed by card number. Group holder sprites come from one of three
 * lists chosen by a holder constant and indexed by edge value, and add-here buttons are indexed by
 * holder type.
 */
using UnityEngine;
using System.Collections.Generic;

public class RummySprites : MonoBehaviour
{
    /* public variables */
    public const int SHARP_EDGE = 0;
    /// <summary>
    /// The three edge values are 0, 1 and 2, so a holder list passed these as an edgeType needs
    /// three sprites.
    /// </summary>
    public const int CURVED_EDGE = 1;
    public const int MIDDLE_BAR = 2;
    /// <summary>
    /// These values match the cases in getGroupHolder and also index addHereButtons directly.
    /// </summary>
    public const int GREEN_GROUP_HOLDER = 0;
    public const int RED_GROUP_HOLDER = 1;
    public const int YELLOW_GROUP_HOLDER = 2;

    [SerializeField]
    private Sprite[] clubs = null;

    [SerializeField]
    private Sprite[] diamonds = null;

    [SerializeField]
    private Sprite[] hearts = null;

    [SerializeField]
    private Sprite[] spades = null;

    [SerializeField]
    private Sprite jokerCard = null;

    [SerializeField]
    private List<Sprite> greenGroupHolder = null;

    [SerializeField]
    private List<Sprite> redGroupHolder = null;

    [SerializeField]
    private List<Sprite> yellowGroupHolder = null;

    [SerializeField]
    private List<Sprite> addHereButtons = null;

    [SerializeField]
    private Sprite[] _tossFan;

    [SerializeField]
    private Sprite[] _tossNeedle;

    private static RummySprites instance;
    public static RummySprites Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // The latest Awake replaces any earlier instance.
        instance = this;
    }

    void OnDestroy()
    {
        // Only clears the slot when this object still owns it.
        if (instance == this)
        {
            instance = null;
        }
    }

    /*
     * @input   : suit & number - the suit and number of card to be fetched 
     * @process : gets the sprite given by suit and the cardNumber
     * @return  : the required sprite
     */
    public Sprite getCard(string suit, int number)
    {
        // Suits are single lower-case letters, and numbers are 1-based: number 1 reads index 0. A
        // number of 0 or beyond the array length throws. Any other suit, including null, returns
        // the joker sprite.
        switch (suit)
        {
            case "c":
                return clubs[number - 1];
            case "d":
                return diamonds[number - 1];
            case "h":
                return hearts[number - 1];
            case "s":
                return spades[number - 1];
            default:
                return jokerCard;
        }
    }

    public Sprite[] tossFan
    {
        get
        {
            return _tossFan;
        }
    }

    public Sprite[] tossNeedle
    {
        get
        {
            return _tossNeedle;
        }
    }

    /// <summary>
    /// An unknown holderType returns null, while an edgeType outside the chosen list's range
    /// throws.
    /// </summary>
    public Sprite getGroupHolder(int holderType, int edgeType)
    {
        switch (holderType)
        {
            case GREEN_GROUP_HOLDER:
                return greenGroupHolder[edgeType];
            case RED_GROUP_HOLDER:
                return redGroupHolder[edgeType];
            case YELLOW_GROUP_HOLDER:
                return yellowGroupHolder[edgeType];
        }

        return null;
    }

    public Sprite getAddHereButton(int holderType)
    {
        // holderType is used directly as the list index, with no range check.
        return addHereButtons[holderType];
    }
}
