/*
 * Turns a poker raise slider position into a bet amount. updateBetValues takes min, max and
 * increment from a GamePlayTurn, then sets the slider range and the min, max and two intermediate
 * labels. ValueChangeCheck, wired to the slider in Start, converts each position into
 * _currentBetAmount, which getCurrentBetAmount returns. Ranges with fewer than 20 increments get
 * 20 positions mapped through getActualBetValue; larger ranges use one position per increment.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace PokerGame
{
    public class RaiseSliderScript : MonoBehaviour
    {

        public Text minBetText = null, maxBetText = null, stepOneText = null, stepTwoText = null, betAmount = null, betActiveAmountText;
        public Slider mainSlider;

        private long _currentBetAmount;
        private int _incValue;
        /// <summary>
        /// Threshold for short ranges and the position count they get.
        /// </summary>
        private int MAX_INCREMENTS = 20;

        /// <summary>
        /// True when the range holds fewer than MAX_INCREMENTS steps; picks the mapping used in
        /// ValueChangeCheck.
        /// </summary>
        private bool _hasLesserIncrements;

        private long _minBetValue, _maxBetValue;

        void Start()
        {
            // Set before the listener is attached, so this reset does not fire ValueChangeCheck;
            // resetSliderValue later does whenever the value changes.
            mainSlider.value = 0;
            mainSlider.onValueChanged.AddListener((float newBetValue) =>
            {
                ValueChangeCheck();
            });
        }

        public void updateBetValues(PokerMessage.GamePlayTurn gpt)
        {
            // Reads betAmounts as min, max, increment in that order; an empty list leaves the
            // state and labels from the previous turn.
            if (gpt.betAmounts.Count > 0)
            {
                _minBetValue = gpt.betAmounts[0];
                _maxBetValue = gpt.betAmounts[1];
                _incValue = (int)gpt.betAmounts[2];
                _currentBetAmount = _minBetValue;

                // Whole increments in the range, truncated: min 100, max 2150 and increment 100
                // give 20.
                int sliderMaxValue = (int)((_maxBetValue - _minBetValue) / _incValue);

                mainSlider.minValue = 0;
                if (sliderMaxValue < MAX_INCREMENTS)
                {
                    _hasLesserIncrements = true;
                }
                else
                {
                    _hasLesserIncrements = false;
                }

                if (_hasLesserIncrements)
                {
                    // getActualBetValue spreads the 20 positions over the range and snaps each
                    // position down onto the increment grid.
                    sliderMaxValue = MAX_INCREMENTS;
                }
                mainSlider.maxValue = sliderMaxValue;

                minBetText.text = PokerGameData.getFormattedAmountString(_minBetValue);
                maxBetText.text = PokerGameData.getFormattedAmountString(_maxBetValue);

                // Labels at one third and two thirds of the range using integer division: min 100
                // and max 1000 give 400 and 700.
                long stepOneBetValue = _minBetValue + (_maxBetValue - _minBetValue) / 3;
                long stepTwoBetValue = _minBetValue + ((_maxBetValue - _minBetValue) * 2 / 3);

                stepOneText.text = PokerGameData.getFormattedAmountString(stepOneBetValue);
                stepTwoText.text = PokerGameData.getFormattedAmountString(stepTwoBetValue);

                //To AlignMent of minBetText and MaxBetText..
                if (minBetText.text.Length <= 3)
                {
                    // Labels of three characters or fewer sit at x 67 and longer ones at x 60; y
                    // is kept.
                    minBetText.transform.localPosition = new Vector3(67, minBetText.transform.localPosition.y);
                }
                else
                {
                    minBetText.transform.localPosition = new Vector3(60, minBetText.transform.localPosition.y);
                }
                if (maxBetText.text.Length <= 3)
                {
                    maxBetText.transform.localPosition = new Vector3(67, maxBetText.transform.localPosition.y);
                }
                else
                {
                    maxBetText.transform.localPosition = new Vector3(60, maxBetText.transform.localPosition.y);
                }

                //To AlignMent of minBetText and MaxBetText steps...
                if (stepOneText.text.Length <= 3)
                {
                    stepOneText.transform.localPosition = new Vector3(67, stepOneText.transform.localPosition.y);
                }
                else
                {
                    stepOneText.transform.localPosition = new Vector3(60, stepOneText.transform.localPosition.y);
                }
                if (stepTwoText.text.Length <= 3)
                {
                    stepTwoText.transform.localPosition = new Vector3(67, stepTwoText.transform.localPosition.y);
                }
                else
                {
                    stepTwoText.transform.localPosition = new Vector3(60, stepTwoText.transform.localPosition.y);
                }


                // Both amount labels start at the minimum, matching the reset of _currentBetAmount
                // above.
                betAmount.text = PokerGameData.getFormattedAmountString(_minBetValue, 9999);
                betActiveAmountText.text = PokerGameData.getFormattedAmountString(_minBetValue, 99999);
            }
        }

        /// <summary>
        /// Lists min, min + inc and so on while below max, then max itself: 100 to 250 by 100 gives
        /// 100, 200, 250.
        /// </summary>
        List<long> generateNewIncrements(long minBetValue, long maxBetValue, int incValue)
        {
            List<long> list = new List<long>();

            while (minBetValue < maxBetValue)
            {
                list.Add(minBetValue);
                minBetValue += incValue;
            }
            list.Add(maxBetValue);
            return list;
        }

        long getActualBetValue(long sliderValue)
        {
            // The list is rebuilt on every call from the current range.
            List<long> generatedList = generateNewIncrements(_minBetValue, _maxBetValue, _incValue);
            // Raw value for this position, then rounded down to the nearest legal bet from the
            // list, e.g. 100 + 3 * 900 / 20 = 235 becomes 200 with increment 50.
            long actualCurrentBetValue = _minBetValue + (sliderValue * (_maxBetValue - _minBetValue) / MAX_INCREMENTS);

            // Finds the first legal bet above the raw value and returns the entry before it; a raw
            // value at or past the last entry returns the maximum.
            for (int i = 1; i < generatedList.Count; i++)
            {
                if (actualCurrentBetValue < generatedList[i])
                {

                    return generatedList[i - 1];
                }
            }
            return _maxBetValue;
        }

        public void ValueChangeCheck()
        {

            if (_hasLesserIncrements)
            {
                _currentBetAmount = getActualBetValue((long)mainSlider.value);
            }
            else
            {
                // One position per increment: position 5 with min 100 and increment 100 gives 600.
                _currentBetAmount = _minBetValue + (long)(_incValue * mainSlider.value);
            }

            // The top position always yields the exact maximum, even when the range is not a whole
            // number of increments. In the 100 to 2150 example, position 20 first gives 2100, then
            // this sets 2150.
            if (mainSlider.value == mainSlider.maxValue)
            {
                _currentBetAmount = _maxBetValue;
            }

            betAmount.text = PokerGameData.getFormattedAmountString(_currentBetAmount, 9999);
            betActiveAmountText.text = PokerGameData.getFormattedAmountString(_currentBetAmount, 99999);

            // Plays the slider sound on every value change, including those caused by
            // resetSliderValue.
            AudioPlayer.instance.playSound(AudioPlayer.instance.SliderSound);
        }

        public long getCurrentBetAmount()
        {
            return _currentBetAmount;
        }

        public void resetSliderValue()
        {
            mainSlider.value = 0;
        }
    }
}
