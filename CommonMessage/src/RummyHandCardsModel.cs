using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Model of the player's hand as an ordered list of groups. It also tracks which groups are valid
/// sequences or sets and the capped hand score.
/// </summary>
public class RummyHandCardsModel
{
    private readonly string CLASSNAME;
    private int totalCards = 0;
    private List<List<RummySingleCard>> currentHandCards = new List<List<RummySingleCard>>();
    private List<List<RummySingleCard>> previousValidSets = new List<List<RummySingleCard>>();
    private bool[] validGroups;
    private bool[] newValidGroups;
    public int currentHandScore = 0;
    private long _tableID;
    private readonly string[] SUIT_ORDER = { "s", "h", "c", "d", "j" };
    private int maxCards = 13;
    private static RummyHandCardsModel instance;

    public static RummyHandCardsModel Instance
    {
        get { return instance; }
    }

    private RummyHandCardsModel()
    {
    }

    /// <summary>
    /// Created once when the type is first used, so Instance is never null.
    /// </summary>
    static RummyHandCardsModel ()
    {
        instance = new RummyHandCardsModel();
    }

    public void Init(int maxCards)
    {
        RummyGameData.Instance.setDummyCard();
        // The cards area is 98% of the screen width, and the start x centres the first card. For
        // example, an area of 980 and a card width of 100 give a start x of -440.
        RummyGameData.CARDS_AREA = (GameData.TOTAL_SCREEN_WIDTH * 0.98F);
        RummyGameData.CARD_START_X = (RummyGameData.Instance.cardWidth - RummyGameData.CARDS_AREA) / 2F;
        RummyGameData.CARD_START_Y = (int)(GameData.BOTTOM_END + (RummyGameData.Instance.cardHeight * 0.5F));
        this.maxCards = maxCards;
    }

    #region Generic Functions   
    /// <summary>
    /// sets the table ID
    /// </summary>
    /// <value>The table I.</value>
    public long tableID {
        get{ return _tableID; }
        set{ _tableID = value;}
    }

    /// <summary>
    /// Gets the total cards.
    /// </summary>
    /// <value>The total cards.</value>
    public int getTotalCards {
        get{ return totalCards; }
    }

    /// <summary>
    /// Sets the new cards.
    /// </summary>
    /// <param name="newHandCards">New hand cards.</param>
    /// <param name="tableID">Table ID.</param>
    public void setNewCards(List<List<RummySingleCard>> newHandCards, long tableID)
    {
        // Clearing the previous valid sets makes every valid group after this count as new.
        previousValidSets.Clear();
        this.tableID = tableID;

        if (newHandCards != null){
            // The caller's list is kept by reference, not copied.
            currentHandCards = newHandCards;
            totalCards = 0;
            foreach (List<RummySingleCard> group in newHandCards) {
                totalCards += group.Count;
            }
        }  else {
            clearCards();
        }
    }   //function end

    public void clearCards()
    {
        // The inner lists are emptied too, so lists passed earlier to setNewCards are also
        // emptied.
        foreach (List<RummySingleCard> card in currentHandCards) {
            card.Clear();
        }
        totalCards = 0;
        currentHandCards.Clear();
        previousValidSets.Clear();
    }

    #endregion //Generic Functions

    #region Mapping Functions
    /// <summary>
    /// Gets the hand cards.
    /// </summary>
    /// <returns>The hand cards.</returns>
    public List<List<RummySingleCard>> getHandCards()
    {
        return currentHandCards;
    }

    /// <summary>
    /// Gets the hand cards data.
    /// </summary>
    /// <returns>The hand cards data.</returns>
    public List<List<string>> getHandCardsData(RummySingleCard exception = null)
    {
        // Leaves out the exception card, and drops groups left empty, so the JSON never holds an
        // empty group.
        List<List<string>> dataList = new List<List<string>>();
        foreach (List<RummySingleCard> list in currentHandCards)
        {
            List<string> groupedList = new List<string>();
            foreach (RummySingleCard singleCard in list)
            {
                if (singleCard != exception)
                {
                    groupedList.Add(singleCard.cardValue);
                }
            }   //foreach end

            if (groupedList.Count > 0)
            {
                dataList.Add(groupedList);
            }
        }
        return dataList;
    }

    /// <summary>
    /// returns hand cards values in grouped json object
    /// </summary>
    /// <returns>The J SONH and cards.</returns>
    public string getJSONHandCards()
    {
        return JsonConvert.SerializeObject(getHandCardsData());
    }

    /// <summary>
    /// Adds the new card.
    /// </summary>
    /// <param name="newCard">New card.</param>
    public void addNewCard(RummySingleCard newCard)
    {
        List<RummySingleCard> addedTo;
        // Needs at least one group. A last group with more than 2 cards gets a new group for the
        // card; otherwise the card joins that last group.
        List<RummySingleCard> lastGroup = currentHandCards[currentHandCards.Count - 1];
        if (lastGroup.Count > 2) {
            addedTo = new List<RummySingleCard>();
            currentHandCards.Add(addedTo);
        } else {
            addedTo = lastGroup;
        }
        addedTo.Add(newCard);
        refreshCardsList();
    }

    public void discard(RummySingleCard singleCard)
    {
        removeFromCardsList(singleCard);
        refreshCardsList();
    }

    /// <summary>
    /// Gets the card of card value
    /// </summary>
    /// <returns>The single card.</returns>
    /// <param name="cardValue">Card value.</param>
    public RummySingleCard getSingleCard(string cardValue)
    {
        foreach (List<RummySingleCard> tempList in currentHandCards)
        {
            foreach (RummySingleCard tempCard in tempList)
            {
                if (cardValue.Equals(tempCard.cardValue))
                {
                    return tempCard;
                }
            }   //for end
        }
        return null;
    }   //function end

    public RummySingleCard getPreviousCard(RummySingleCard currentCard)
    {
        //Get index based on the position of the CurrentCard
        int index = (int)((currentCard.getX - RummyGameData.CARD_START_X) / getCardGap());
        //Get the card at that index and return it
        RummySingleCard newCard = getCardAtIndex(index);
        return newCard;
    }

    public RummySingleCard getNextCard(RummySingleCard currentCard)
    {
        //Get index based on the position of the CurrentCard
        int index = (int)((currentCard.getX - RummyGameData.CARD_START_X) / getCardGap()) + 1;
        RummySingleCard newCard = null;
        // Past the last card, the same card is returned.
        if (index >= totalCards) {
            //No card found, return base card
            newCard = currentCard;
        }   else {
            //Get the card at that index and return it
            newCard = getCardAtIndex(index);
        }
        return newCard;
    }

    /// <summary>
    /// Gets the card at the specified index.
    /// </summary>
    /// <returns>The card at index.</returns>
    /// <param name="index">Index.</param>
    public RummySingleCard getCardAtIndex(int index)
    {
        // Treats all groups as one flat sequence. An index past the end returns null.
        foreach (List<RummySingleCard> tempList in currentHandCards)
        {
            if (index < tempList.Count)
            {
                return tempList[index];
            }
            index -= tempList.Count;
        }   //for each end
        return null;
    }

    /// <summary>
    /// Gets the index of the card.
    /// </summary>
    /// <returns>The card index.</returns>
    /// <param name="singleCard">Single card.</param>
    public int getCardIndex(RummySingleCard singleCard)
    {
        int totalIndex = 0;

        foreach (List<RummySingleCard> tempList in currentHandCards)
        {
            if (tempList.Contains(singleCard))
            {
                // A card that is not found gives the total card count.
                totalIndex += tempList.IndexOf(singleCard);
                break;
            }
            totalIndex += tempList.Count;
        }
        return totalIndex;
    }

    /// <summary>
    /// Adds to cards list.
    /// </summary>
    /// <param name="singleCard">Single card.</param>
    /// <param name="index">Index.</param>
    /// <param name="isLeftMovement">If set to <c>true</c> is left movement.</param>
    public void addToCardsList(RummySingleCard singleCard, int index, bool isLeftMovement)
    {
        //First remove the singleCard
        removeFromCardsList(singleCard);

        // For a rightward move the target counts one less, because the card was taken from before
        // it. The card goes into the first group that is still longer than that adjusted index.
        int totalRemoveIndex = index - (isLeftMovement ? 0 : 1);
        foreach (List<RummySingleCard> tempList in currentHandCards)
        {
            if (tempList.Count > totalRemoveIndex)
            {
                tempList.Insert(index, singleCard);
                break;
            }
            index -= tempList.Count;
            totalRemoveIndex -= tempList.Count;
        }   //for each end
    }

    private void removeFromCardsList(RummySingleCard singleCard)
    {
        foreach (List<RummySingleCard> tempList in currentHandCards)
        {
            if (tempList.Contains(singleCard))
            {
                tempList.Remove(singleCard);
                break;
            }
        }
    }

    public void groupSelectedCards(List<RummySingleCard> selectedCards, int groupIndex = -1)
    {
        // With a group index 0 or above, the cards are appended to that group. Otherwise the
        // selectedCards list itself becomes the first group.
        if (selectedCards.Count > 0)
        {
            //Remove cards
            foreach (RummySingleCard singleCard in selectedCards)
            {
                removeFromCardsList(singleCard);

                //Check if to add inside existing group
                if (groupIndex > -1)
                {
                    currentHandCards[groupIndex].Add(singleCard);
                }
            }

            //Add as a new group if index is less than 0
            if (groupIndex < 0)
            {
                currentHandCards.Insert(0,selectedCards);
            }
            refreshCardsList();
        }
    }
    #endregion //Mapping Functions

    /// <summary>
    /// gets the boolean value if hand has player's hand cards are more than player's chance count
    /// </summary>
    /// <value><c>true</c> if this instance has picked A card; otherwise, <c>false</c>.</value>
    public bool hasPickedACard {
        get {
            // Holding more than maxCards means a card has been picked this turn.
            return totalCards > maxCards;
        }
    }

    /// <summary>
    /// Gets the card gap.
    /// </summary>
    /// <returns>The card gap.</returns>
    public float getCardGap()
    {
        // For example, an area of 980, a card width of 100 and 13 cards give a gap of 880/12,
        // about 73.3. A single card divides by zero.
        return (RummyGameData.CARDS_AREA - RummyGameData.Instance.cardWidth) / (totalCards - 1);
    }   //function end

    ///<summary>
    ///Function to Update List after removing/adding any card
    ///</summary>
    public void refreshCardsList(bool validateSets = true)
    {
        List<RummySingleCard> singleCards = new List<RummySingleCard>();
        List<List<RummySingleCard>> newCurrentCards = new List<List<RummySingleCard>>();
        totalCards = 0;
        foreach (List<RummySingleCard> tempList in currentHandCards)
        {
            totalCards += tempList.Count;
            // Groups of 2 or more are copied. All single cards are pooled into one group at the
            // end, and empty groups are dropped.
            if (tempList.Count < 2) {
                if (tempList.Count == 1) {
                    singleCards.Add(tempList[0]);
                }
            } else {
                List<RummySingleCard> newGroup = new List<RummySingleCard>();
                foreach (RummySingleCard singleCard in tempList) {
                    newGroup.Add(singleCard);
                }
                newCurrentCards.Add(newGroup);
            }
        }   //for each end

        if (singleCards.Count > 0) {
            newCurrentCards.Add(singleCards);
        }

        currentHandCards = newCurrentCards;

        int lastGroup = currentHandCards.Count - 1;
        if (lastGroup >= 0) {
            List<RummySingleCard> lastGroupCards = currentHandCards[lastGroup];
            bool cardPicked = false;
            // Searches from the last group backwards and moves the first card with no listeners
            // into the last group. At most one card moves per refresh.
            for (int i = lastGroup;i >= 0; i--) {
                List<RummySingleCard> checkingCards = currentHandCards[i];
               for (int k = checkingCards.Count, j = 0; j < k; j++) {
                    RummySingleCard currentCard = checkingCards[j];                    
                   if (!currentCard.hasListeners) {
                       checkingCards.Remove(currentCard);
                       lastGroupCards.Add(currentCard);
                       cardPicked = true;
                       break;
                   }
                }
               if (cardPicked) {
                   break;
               }
            }
        }   

        if (validateSets) {
            prepareValidSets();
        }
        // Saves the hand under tableID on every refresh.
        RummyGameUtils.Instance.saveRummyHandCardsList(getJSONHandCards(), tableID);
    }  //function end

    /// <summary>
    /// Function to sort all the contents of the list
    /// </summary>
    public void sortCards()
    {
        List<List<RummySingleCard>> newList = new List<List<RummySingleCard>>();
        // Groups by suit in SUIT_ORDER, with jokers last. Cards with any other suit are dropped.
        foreach (string suit in SUIT_ORDER)
        {
            List<RummySingleCard> tempListCards = new List<RummySingleCard>();
            for (int i = currentHandCards.Count, j = 0; j < i; j++)
            {
                List<RummySingleCard> tempListSuit = currentHandCards[j];
                for (int k = tempListSuit.Count, l = 0; l < k; l++)
                {
                    RummySingleCard card = tempListSuit[l];
                    string cardSuit = card.cardSuit;
                    if (cardSuit.Equals(suit))
                    {
                        tempListCards.Add(card);
                    }
                }
            }
            if (tempListCards.Count > 0)
            {
                newList.Add(tempListCards);
            }
        }

        foreach (List<RummySingleCard> group in newList)
        {
            sortGroup(group);

            //Check where is an Ace position
            int totalCards = group.Count;
            RummySingleCard aceCard = group[0];


            // Ace placement examples: A Q K becomes Q K A, A 2 3 stays as it is, and A 5 becomes 5
            // A.
            if (totalCards > 1 && aceCard.cardNumber == 1)
            {
                //Found an Ace and verify where to place it finally
                bool keepAtBeginning = true;
                //Let's get the first number after the Ace
                int firstNumber = group[1].cardNumber;
                if (totalCards > 2)
                {

                    //Get the card next to first number
                    int secondNumber = group[2].cardNumber;
                    //get 2nd Last and 3rd Last
                    int lastNumber = group[totalCards - 1].cardNumber;
                    int secondLastNumber = group[totalCards - 2].cardNumber;

                    if (lastNumber == 13 && secondLastNumber == 12)
                    {
                        keepAtBeginning = false;
                    }
                    else if (firstNumber == 2 && secondNumber == 3)
                    {
                        //A 2 3 ---- Perfect
                        keepAtBeginning = true;
                    }
                    else if (lastNumber == 13 || lastNumber == 12)
                    {
                        //Check if either K or Q is the last card, then A is at the back
                        keepAtBeginning = false;
                    }
                    else if (firstNumber != 2 && firstNumber != 3)
                    {
                        keepAtBeginning = false;
                    }
                }
                else if (totalCards == 2)
                {
                    //Check if either K or Q is the second last card, then A is at the back
                    if (firstNumber == 13 || firstNumber == 12 || (firstNumber != 2 && firstNumber != 3))
                    {
                        keepAtBeginning = false;
                    }
                }

                //Move the ACE to position according to the above facts
                if (!keepAtBeginning)
                {
                    group.Remove(aceCard);
                    group.Add(aceCard);
                }
            }
        }

        //Finally set the Sorted cards  
        setNewCards(newList, tableID);
        //Refresh cards
        refreshCardsList();
    }   //function end

    /// <summary>
    /// Each pass marks at most one group. Level 0 accepts only pure sequences, level 1 also accepts
    /// joker sequences, and level 2 and above also accept sets. Passes stop once there is no pure
    /// sequence, or, from level 1 on, no sequence.
    /// </summary>
    public void prepareValidSets() {

        bool isPureSequenceExists = false;
        bool isSequenceExists = false;

        List<List<RummySingleCard>> currentCards = currentHandCards.GetRange(0, currentHandCards.Count);
        validGroups = new bool[currentCards.Count];
        newValidGroups = new bool[currentCards.Count];
        int validGroupsLevels = 0;
        List<List<RummySingleCard>> previousValidCards = new List<List<RummySingleCard>>();
        List<RummySingleCard> checkingCards = null;
        for (; validGroupsLevels < currentCards.Count; validGroupsLevels++) {
            for (int currentHandIndex = 0; currentHandIndex < currentCards.Count; currentHandIndex++)  {

                checkingCards = currentCards [currentHandIndex];

                if (checkingCards.Count >= 3) {

                    if (validGroups [currentHandIndex]) {
                        continue;
                    } else if (isPureSequence (checkingCards)) {
                        //Make Bool values true
                        isSequenceExists = isPureSequenceExists;
                        isPureSequenceExists = true;
                        validGroups [currentHandIndex] = true;
                        break;
                    } else if (validGroupsLevels > 0) {
                        //We can check for sequence and set validity
                        if (isSecondSequence (checkingCards)) {
                            isSequenceExists = true;
                            validGroups [currentHandIndex] = true;
                            break;
                        } else if (validGroupsLevels > 1 && isSet (checkingCards)) {
                            //Also is set validity check
                            validGroups [currentHandIndex] = true;
                            break;
                        }
                    }
                }
            }   //for end

            if (!isPureSequenceExists || validGroupsLevels > 0 && !isSequenceExists) {
                break;
            }
        }   //for end
        // The score is the sum of cards in groups that are not valid, capped at 80.
        currentHandScore = 0;

        //Calculate hand score
        for (int i = 0; i < currentCards.Count; i++) {

            List<RummySingleCard> groupCards = currentCards [i];
            //Check if the group is valid group set
            if (!validGroups [i]) {
                foreach (RummySingleCard card in groupCards) {
                    //if card is not valid set, add values to the score
                    currentHandScore += card.cardScore;

                }   //foreach end
            } else {
                //Check if the group is a newly formed valid set
                previousValidCards.Add(groupCards);
                if(isNewValidSet(groupCards)){
                    newValidGroups[i] = true;
                }
            }
        }   //for end

        previousValidSets = previousValidCards;
        //Finally update the score
        if (currentHandScore > 80)
        {
            currentHandScore = 80;
        }
        try{
            // A failure here is only logged, so the model state stays updated.
            RummyGameController.Instance.setMyHandScore(currentHandScore, isPureSequenceExists, isSequenceExists);
        }catch(Exception e){
            CommonLibrary.CommonUtility.warningLog = CLASSNAME + " : prepareValidSets() : "+e.Message +" : "+e.StackTrace;
        }

    }   //function end

    private void sortGroup(List<RummySingleCard> group)
    {
        group.Sort(delegate(RummySingleCard card1, RummySingleCard card2)
            {
                return card1.cardNumber.CompareTo(card2.cardNumber);
            }
        );
    }

    /// <summary>
    /// A group is new unless it shares 3 or more cards with a group that was valid before.
    /// </summary>
    private bool isNewValidSet(List<RummySingleCard> group)
    {
        for (int j = previousValidSets.Count, k = 0; k < j; k++)
        {
            List<RummySingleCard> previousGroup = previousValidSets[k];

            //Calculate how many values are similar
            int tempValue = 0;
            for (int m = previousGroup.Count, n = 0; n < m; n++)
            {
                if (group.Contains(previousGroup[n]))
                {
                    tempValue++;
                }
            }   //second for end
            if (tempValue > 2)
            {
                return false;
            }
        }   
        return true;
    }

    /// <summary>
    /// All cards must share one suit, and none are treated as jokers.
    /// </summary>
    private bool isPureSequence(List<RummySingleCard> group)
    {
        string suit = string.Empty;
        List<RummySingleCard> suitList = new List<RummySingleCard>();
        foreach (RummySingleCard card in group)
        {
            if (string.Empty.Equals(suit))
            {
                suit = card.cardSuit;
            }
            else
            {
                //Return false if the current cards belong to different suit groups
                if (!suit.Equals(card.cardSuit))
                {
                    return false;
                }
            }
            suitList.Add(card);
        }   //foreach end



        return hasSequence(suitList, 0);

    }   //function end

    private bool isSecondSequence(List<RummySingleCard> group)
    {
        string suit = string.Empty;
        int jokersCount = 0;
        List<RummySingleCard> suitList = new List<RummySingleCard>();
        foreach (RummySingleCard card in group)
        {
            if (string.Empty.Equals(suit))
            {
                if (!card.isJoker)
                {
                    suit = card.cardSuit;
                }
            }
            else
            {
                //Return false if the current cards belong to different suit groups
                if (!suit.Equals(card.cardSuit) && !card.isJoker)
                {
                    return false;
                }
            }

            if (card.isJoker)
            {
                jokersCount++;
            }
            else
            {
                suitList.Add(card);
            }
        }   //foreach end

        return hasSequence(suitList, jokersCount);

    }   //function end

    private bool hasSequence(List<RummySingleCard> suitList, int totalJokers)
    {

        // Fewer than 2 non-joker cards always count as a sequence.
        if (suitList.Count < 2)
        {
            return true;
        }

        // Sort suit list before validating secondHighestNumber
        sortGroup(suitList);

        bool isValid = true;
        // With an ace, the first pass treats it as 1 and the second moves it to the end as 14.
        int hasACard = suitList[0].cardNumber == 1 ? 2 : 1;

        // Takes A at the start and end of group from index 0
        for (int k = 0; k < hasACard; k++)
        {
            //If Ace is first card so when k > 0[beside A at the beginnning] then AsSecond True.  (A,2,3)
            int prevNumber = suitList[k].cardNumber;
            int totalJokersCount = 0;
            List<int> checkingList = new List<int>();
            for (int i = k; i < suitList.Count; i++)
            {
                checkingList.Add(suitList[i].cardNumber);
            }
            //takes A at the end
            if (k > 0)
            {
                checkingList.Add(14);
            }
            isValid = true;
            for (int j = 0; j < checkingList.Count; j++)
            {
                int actualNumber = checkingList[j];
                // Each gap uses up one joker. For example, 4 and 6 with one joker pass, because
                // the joker stands in for 5. Spare jokers are allowed.
                if (prevNumber + j != actualNumber)
                {
                    if (totalJokersCount < totalJokers)
                    {
                        totalJokersCount++;
                        //we need to check the same value again for the number after processing joker
                        j--;
                        prevNumber++;
                    }
                    else
                    {
                        isValid = false;
                        break;
                    }   //else end
                }   //prev number check if end
            }   //second for end

            if (isValid == true)
            {
                break;
            }
        }
        return isValid;
    }   //function end
        #region Is A Set of Cards

    private bool isSet(List<RummySingleCard> group)
    {
        // A set needs 3 or 4 cards, all of one number in distinct suits. Jokers are skipped.
        if (group.Count < 3 || group.Count > 4)
        {
            return false;
        }
        int cardNumber = 0;
        string suitsFound = string.Empty;
        foreach (RummySingleCard card in group)
        {
            //We don't need to check Jokers
            if (card.isJoker)
            {
                continue;
            }

            if (cardNumber == 0)
            {
                cardNumber = card.cardNumber;
            }
            else
            {
                if (cardNumber != card.cardNumber || suitsFound.Contains(card.cardSuit))
                {
                    return false;
                }
            }
            suitsFound += card.cardSuit;
        }   //for end
        return true;
    }   //function end

    #endregion //Is A Set of Cards

    #region Valid Sets Handling

    public bool isValidSet (int groupIndex) {
        if (validGroups == null || validGroups.Length <= groupIndex) {
            return false;
        }
        return validGroups [groupIndex];
    }

    /// <summary>
    /// The flag is read once and then cleared, so each new set is reported a single time.
    /// </summary>
    public bool isNewValidSet (int groupIndex) {
        if (newValidGroups == null || newValidGroups.Length <= groupIndex) {
            return false;
        }
        bool isNewSet =  newValidGroups [groupIndex];
        newValidGroups[groupIndex] = false;
        return isNewSet;
    }
    #endregion //Valid Sets Handling
}   //class end
