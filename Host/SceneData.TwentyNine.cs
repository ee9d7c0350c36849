// Scene and prefab data of the Twenty-Nine table (scene 11): the scene holds, beside its controller,
// the objects the code reaches through their Instance (card art, seats, hand, deck, score board,
// trump card) on its root, so every field of those types below resolves to them; four seats
// (chairs 0-3), the bid and trump popups closed, their buttons and the show-trump button.
using UnityEngine;
using UnityEngine.UI;

static partial class SceneData
{
    static partial void TwentyNine()
    {
        Engine.SetArraySize(typeof(TwintyNinePlayerProfiles), "playerViewList", 4);
        Engine.SetArraySize(typeof(TwentyNinePlayerView), "bitPoints", 3);
        Engine.SetArraySize(typeof(TwentyNineCardsMovement), "handCardsView", 8);
        Engine.SetArraySize(typeof(TrumpCardHandler), "TrumpCardSymbols", 5);
        Engine.SetArraySize(typeof(PlaceBidScript), "bidButton", 13); // bids 16-28
        foreach (string f in new[] { "deckView", "StartPos", "TargetPos" }) Engine.SetArraySize(typeof(DeckView), f, 4);
        Engine.SetArraySize(typeof(GameScoreBoard), "bidPoints", 4);
        foreach (string suit in new[] { "clubs", "diamonds", "hearts", "spades" }) Engine.SetArraySize(typeof(RummySprites), suit, 13);
        Engine.SetListener(typeof(PlaceBidScript), "passBtn", "passBtnRequest");
        Engine.SetListener(typeof(TrumpCardHandler), "ShowTrumpButton", "RequestForTrumpCard");
        Engine.RegisterScene(GameConstants.TWENTYNINE_GAME_SCENE, () =>
        {
            // made from a prefab, so its objects carry the components the code asks them for
            var root = (GameObject)Object.Instantiate(Resources.Load(nameof(TwentyNineGameController)));
            root.AddComponent<RummySprites>();
            root.AddComponent<TrumpCardHandler>();
            foreach (RummySingleCard card in root.AddComponent<TwentyNineCardsMovement>().handCardsView)
                card.gameObject.AddComponent<Button>().onClick.AddListener(card.mouseDown); // the card's touch
            // the played cards: hidden until played, each moved by its own rotator
            DeckView deck = root.AddComponent<DeckView>();
            deck.MovingCards = System.Array.ConvertAll(deck.deckView, c => c.gameObject.AddComponent<CardRotator>());
            foreach (RummySingleCard c in deck.deckView) c.gameObject.SetActive(false);
            root.AddComponent<GameScoreBoard>();
            root.AddComponent<SeventhCardConfig>();
            var seats = root.AddComponent<TwintyNinePlayerProfiles>().playerViewList;
            for (int i = 0; i < seats.Count; i++)
            {
                seats[i].chairNumber = i;
                foreach (string banner in new[] { "lost", "won" }) new GameObject(banner).transform.SetParent(seats[i].bannerGroup.transform);
                foreach (Text point in seats[i].bitPoints) point.transform.SetParent(seats[i].BidScore); // the bid badge's texts
            }
            var game = root.AddComponent<TwentyNineGameController>();
            PlaceBidScript bid = game.placeBidScript;
            bid.gameObject.SetActive(false);
            for (int i = 0; i < bid.bidButton.Length; i++) { int amount = 16 + i; bid.bidButton[i].onClick.AddListener(() => bid.sendBidRequest(amount)); }
            ChooseTrumpScript choose = game.chooseTrumpScript;
            choose.gameObject.SetActive(false);
            for (int suit = 0; suit < 4; suit++)
            {
                int s = suit;
                var b = new GameObject("trump" + s).AddComponent<Button>();
                b.transform.SetParent(choose.transform);
                b.onClick.AddListener(() => choose.sendChooseTrumpReq(s));
            }
        });
    }
}
