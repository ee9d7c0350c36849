/*
 * Builds fixed message objects and card hands from literal data, with no server involved. Each
 * message method writes a JSON payload and turns it into bytes with SocketUtil.stringToByteArray.
 * It wraps those bytes in a Frame with a message type and receiver id, and
 * MessageHandler.getMessage parses that Frame into the requested type. The card methods build
 * List<List<string>> hands directly. Nothing is cached between calls, so every call parses its
 * JSON again and returns new objects.
 */
using System.Collections.Generic;
using CommonLibrary;
using CommonMessage;
using RummyMessage;

public class HardcodedData
{

    public static GameSetup getRummyGameSetup()
    {
        // Cards are strings of a rank number from 1 to 13 followed by a suit letter (h, d, c or
        // s). playerHandCard nests the 13-card hand as a single group inside an outer list, the
        // same shape getHardcodedUnSortedHandCards returns, and openDeck holds one card.
        string gameSetupJson = "{\"jokerCard\":\"4d\",\"gameId\":541369,\"playerHandCard\":{\"messageType\":0,\"entityType\":3,\"elementType\":13,\"jsonObj\":[{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"10h\",\"1h\",\"11h\",\"8d\",\"10d\",\"2c\",\"4s\",\"9s\",\"11c\",\"8h\",\"11d\",\"8s\",\"13h\"]}]},\"syncTime\":30,\"classID\":6291474,\"receiverID\":179417,\"closedDeckSize\":74.03846740722656,\"openDeck\":{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"8s\"]},\"dealer\":51239,\"recon\":false,\"playerID\":51239}";
        byte[] bytes = SocketUtil.stringToByteArray(gameSetupJson);
        // The receiver 179417 given to the Frame is the same value as receiverID in the JSON body.
        Frame f = new Frame(RummyMessage.MessageConstants.GAMESETUP, 179417, bytes);
        // Nothing here catches a parse failure, so whatever getMessage does with bad input reaches
        // the caller.
        GameSetup gSetup = MessageHandler.getMessage<GameSetup>(f);

        return gSetup;
        
    }


	public static ScoreWindow getRummyScoreWindow()
    {
        // There are two player entries. The first scores 24 with chipValue -12000 and the second
        // scores 0 with chipValue 12000, so the chip changes sum to zero. The first player's cards
        // form five groups of 3, 3, 4, 2 and 1 cards, and the second's form four groups of 4, 3, 3
        // and 3, both 13 in all.
        string scoreWindowJson = "{\"jokerCard\":\"2s\",\"playerScoreList\":{\"messageType\":6291479,\"entityType\":3,\"elementType\":12,\"jsonObj\":[{\"score\":24,\"finalChipValue\":168016460,\"classID\":6291479,\"chipValue\":-12000,\"receiverID\":193523,\"cards\":{\"messageType\":0,\"entityType\":3,\"elementType\":13,\"jsonObj\":[{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"3s\",\"4s\",\"5s\"]},{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"5h\",\"6h\",\"7h\"]},{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"7c\",\"2c\",\"9c\",\"10c\"]},{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"12d\",\"12h\"]},{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"4c\"]}]},\"gPlayer\":{\"classID\":6291473,\"receiverID\":0,\"loginID\":\"demo.player\",\"balance\":0,\"level\":0,\"imageURL\":\"na\",\"userID\":51239,\"playerID\":51239,\"status\":0,\"fbuid\":-1},\"playerID\":-1,\"status\":0},{\"score\":0,\"finalChipValue\":278000,\"classID\":6291479,\"chipValue\":12000,\"receiverID\":193523,\"cards\":{\"messageType\":0,\"entityType\":3,\"elementType\":13,\"jsonObj\":[{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"8h\",\"9h\",\"10h\",\"11h\"]},{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"11s\",\"2c\",\"j\"]},{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"7h\",\"7s\",\"7c\"]},{\"messageType\":0,\"entityType\":3,\"elementType\":11,\"jsonObj\":[\"11c\",\"11d\",\"11h\"]}]},\"gPlayer\":{\"classID\":6291473,\"receiverID\":0,\"loginID\":\"demoGuest\",\"balance\":0,\"level\":0,\"imageURL\":\"demoGuest\",\"userID\":6427,\"playerID\":6427,\"status\":0,\"fbuid\":0},\"playerID\":-1,\"status\":1}]},\"classID\":6291478,\"receiverID\":193523,\"playerID\":-1}";
        byte[] bytes = SocketUtil.stringToByteArray(scoreWindowJson);
        Frame f = new Frame(6291474, 179417, bytes);
        ScoreWindow sWindow = MessageHandler.getMessage<ScoreWindow>(f);

		return sWindow;
	}


	public static List<AbstractMessage> tableSeatsAndPlayerSeq()
	{
        // There are five seats with ids 0 to 4. Only seats 1 and 2 have state 1 and non-zero
        // playerIDs (6404 and 51239); the other three are entries filled with zeros.
        string tableSeatsJson = "{\"classID\":6291470,\"receiverID\":180557,\"recon\":false,\"seats\":{\"messageType\":6291472,\"entityType\":3,\"elementType\":12,\"jsonObj\":[{\"seatPlayerBalance\":0,\"classID\":6291472,\"receiverID\":0,\"id\":0,\"state\":0,\"playerID\":0,\"player\":{\"classID\":6291473,\"receiverID\":0,\"balance\":0,\"level\":0,\"userID\":0,\"playerID\":0,\"status\":0,\"fbuid\":0},\"fbuid\":0},{\"seatPlayerBalance\":380000,\"classID\":6291472,\"receiverID\":0,\"id\":1,\"state\":1,\"playerID\":6404,\"player\":{\"classID\":6291473,\"receiverID\":0,\"loginID\":\"s_demoRival\",\"balance\":0,\"level\":1,\"imageURL\":\"demoRival\",\"userID\":6404,\"playerID\":6404,\"status\":1,\"fbuid\":0},\"fbuid\":0},{\"seatPlayerBalance\":502620,\"classID\":6291472,\"receiverID\":0,\"id\":2,\"state\":1,\"playerID\":51239,\"player\":{\"classID\":6291473,\"receiverID\":0,\"loginID\":\"s_demo.player\",\"balance\":502620,\"level\":1,\"imageURL\":\"na\",\"userID\":51239,\"playerID\":51239,\"status\":1,\"fbuid\":-1},\"fbuid\":-1},{\"seatPlayerBalance\":0,\"classID\":6291472,\"receiverID\":0,\"id\":3,\"state\":0,\"playerID\":0,\"player\":{\"classID\":6291473,\"receiverID\":0,\"balance\":0,\"level\":0,\"userID\":0,\"playerID\":0,\"status\":0,\"fbuid\":0},\"fbuid\":0},{\"seatPlayerBalance\":0,\"classID\":6291472,\"receiverID\":0,\"id\":4,\"state\":0,\"playerID\":0,\"player\":{\"classID\":6291473,\"receiverID\":0,\"balance\":0,\"level\":0,\"userID\":0,\"playerID\":0,\"status\":0,\"fbuid\":0},\"fbuid\":0}]},\"playerID\":51239}";
        byte[] bytes = SocketUtil.stringToByteArray(tableSeatsJson);
        Frame f = new Frame(RummyMessage.MessageConstants.TABLESEATS, 180557, bytes);

        // playerIdList [6404, 51239] names the two seated players in the same order as their seat
        // ids 1 and 2, and the receiver 180557 matches the table seats frame.
        string playerSeqJson = "{\"classID\":6291486,\"receiverID\":180557,\"playerIdList\":{\"messageType\":0,\"entityType\":3,\"elementType\":7,\"jsonObj\":[6404,51239]},\"playerID\":-1}";
        byte[] bytessq = SocketUtil.stringToByteArray(playerSeqJson);
        Frame fsq = new Frame(RummyMessage.MessageConstants.PLAYERSEQ, 180557, bytessq);

        // The order of this list is fixed: index 0 holds the TableSeats message and index 1 the
        // PlayerSeq. Callers read them by position and cast from AbstractMessage to reach their
        // fields.
        List<AbstractMessage> monitoredResponse = new List<AbstractMessage>();

        monitoredResponse.Add(MessageHandler.getMessage<TableSeats>(f));
        monitoredResponse.Add(MessageHandler.getMessage<PlayerSeq>(fsq));

		return monitoredResponse;
	}


    public static List<List<string>> getHardcodedUnSortedHandCards()
    {
        List<string> unsortedCards = new List<string>();
        // Thirteen cards in no particular order, including the lone token "j", which also appears
        // inside a group in the score window data.
        unsortedCards.Add("13d") ; unsortedCards.Add("1c"); unsortedCards.Add("1s") ;unsortedCards.Add("12d"); unsortedCards.Add("2s") ; unsortedCards.Add("j") ; unsortedCards.Add("11c") ; unsortedCards.Add("2h"); unsortedCards.Add("1d") ; unsortedCards.Add("12h") ; unsortedCards.Add("3s"); unsortedCards.Add("1h") ; unsortedCards.Add("3c");

        // The one list is wrapped in an outer list so the hand has the same single-group shape as
        // the game setup's playerHandCard.
        List<List<string>> cards = new List<List<string>>();
        cards.Add(unsortedCards);

        return cards;
    }

	public static List<List<string>> getHardcodedSortedHandCards()
	{
		List<string> unsortedCards = new List<string>();
		// Four groups of 3, 3, 4 and 3 cards make up a 13-card hand, the same count as the
		// unsorted hand. Each list here is one group, whatever its variable name says.
		unsortedCards.Add("1s"); unsortedCards.Add("2s"); unsortedCards.Add("3s");

		List<string> unsortedCards1 = new List<string>();
		unsortedCards1.Add("2d"); unsortedCards1.Add("3d"); unsortedCards1.Add("7d");

		List<string> unsortedCards2 = new List<string>();
		unsortedCards2.Add("5c"); unsortedCards2.Add("j"); unsortedCards2.Add("11c"); unsortedCards2.Add("8c");

		List<string> unsortedCards3 = new List<string>();
		unsortedCards3.Add("1h"); unsortedCards3.Add("9h"); unsortedCards3.Add("5h");

		List<List<string>> cards = new List<List<string>>();
		cards.Add(unsortedCards); cards.Add(unsortedCards1); cards.Add(unsortedCards2); cards.Add(unsortedCards3);
		return cards;
	}

	public static  CommonMessage.DealList getDealList()

	{
		// Two deals for player 74515. The first has price 150, offerPrice 109 and isShow true; the
		// second has price 80, offerPrice 49 and isShow false. The outer message sets
		// isPreviousDealFlush to true.
		string DealListJson = "{\"classID\":4194348,\"receiverID\":-1,\"DealContextList\":{\"messageType\":4194343,\"entityType\":3,\"elementType\":12,\"jsonObj\":[{\"offerPrice\":109,\"gid\":2,\"chips\":2500000,\"dealId\":1096,\"dealExpiryTime\":120000,\"prodId\":4291,\"message\":\"Special deal customized for you. Make the most of it now!\",\"isShow\":true,\"classID\":4194343,\"premiumChips\":0,\"receiverID\":205503,\"price\":150,\"badgeMessage\":\"30%\",\"autoCloser\":15000,\"header\":\"Super deal!\",\"chipsType\":1,\"popType\":1,\"playerID\":74515},{\"offerPrice\":49,\"gid\":2,\"chips\":1000000,\"dealId\":1281,\"dealExpiryTime\":120000,\"prodId\":4476,\"message\":\"You need more chips for the next game. Try this deal!\",\"isShow\":false,\"classID\":4194343,\"premiumChips\":0,\"receiverID\":205503,\"price\":80,\"badgeMessage\":\"40%\",\"autoCloser\":30000,\"header\":\"Running Out!\",\"chipsType\":1,\"popType\":1,\"playerID\":74515}]},\"isPreviousDealFlush\":true,\"playerID\":74515}";
		byte[] bytes = SocketUtil.stringToByteArray(DealListJson);
		// The receiver -1 matches the top-level receiverID of -1 in the JSON, while each deal
		// inside carries receiverID 205503.
		Frame f = new Frame(CommonMessage.MessageConstants.DEALLIST, -1, bytes);
		DealList dLst = MessageHandler.getMessage<DealList>(f);

		return dLst;
	}

}
