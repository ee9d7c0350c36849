/*
 * Models one playing card from a short text value: the last character becomes the suit and the
 * leading digits become the number. The score comes from the number unless the card is a joker, in
 * which case it is 0. The score is recomputed whenever the value or the joker flag is set.
 */
using System;

using UnityEngine;

public class CardData
{
    private bool _isJoker;
    private int _cardNumber;
    private int _cardScore;
    private String _cardValue = string.Empty;
    private bool _isOpenCard = true;
    private string _cardSuit = string.Empty;

    /// <summary>
    /// cardValue is set before isJoker, so the value setter first scores the card as a non-joker
    /// and the isJoker setter then corrects the score.
    /// </summary>
    public CardData(string cardValue, bool joker, bool isOpenCard = true)
    {
        this.cardValue = cardValue;
        isJoker = joker;
        this.isOpenCard = isOpenCard;
    }

    public string cardValue
    {
        get
        {
            return _cardValue;
        }
        set
        {
            _cardValue = value;
            // An empty value makes Substring throw. For example, "12x" gives suit "x", number 12
            // and score 10, and a prefix that is not a number parses to 0.
            _cardSuit = _cardValue.Substring(_cardValue.Length - 1);
            // For "j" the number keeps its earlier value, which is 0 on a new card.
            if (!_cardValue.Equals("j"))
            {
                int.TryParse(_cardValue.Substring(0, _cardValue.Length - 1), out _cardNumber);
            }
            if (!isJoker)
            {
                if (cardNumber == 1 || cardNumber > 10)
                {
                    _cardScore = 10;
                }
                else
                {
                    _cardScore = cardNumber;
                }
            }
        }
    }

    public bool isJoker
    {
        get
        {
            return _isJoker;
        }
        set
        {
            // Clearing the flag restores the number-based score from the current cardNumber: 1 and
            // anything above 10 score 10, and 2 to 10 score their own number.
            if (value)
            {
                _cardScore = 0;
            }
            else if (cardNumber == 1 || cardNumber > 10)
            {
                _cardScore = 10;
            }
            else
            {
                _cardScore = cardNumber;
            }
            _isJoker = value;
        }
    }

    public bool isOpenCard
    {
        get
        {
            return _isOpenCard;
        }
        set
        {
            _isOpenCard = value; 
        }
    }

    public string cardSuit
    {
        get
        {
            return _cardSuit;
        }

    }

    public int cardNumber
    {
        get
        {
            return _cardNumber;
        }

    }

    public int cardScore
    {
        get
        {
            return _cardScore;
        }

    }

}
