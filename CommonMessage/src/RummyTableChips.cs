/*
 * Shows the chip stacks on a rummy table: one per seat, one beside the dealer, and one that
 * carries the pot to the winner. Start builds all stacks hidden, so the other methods need Start
 * to have run first. A seat's chips are created at its fixed position and moved to the dealer
 * stack. At the end, the dealer and seat stacks fly to the centre, and the collecting stack
 * carries the total to the winner and credits the balance. The last component to run Awake becomes
 * the static Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using CommonLibrary;
using RummyMessage;

public class RummyTableChips : MonoBehaviour  {

	private  string CLASSNAME;
	private static RummyTableChips instance;

	private RummySingleChipStack collectingChipStack;
	private RummySingleChipStack dealerChipStack;
	/// <summary>
	/// Five seats, indexed by chairNumber and matching the five entries of PLAYER_CHIP_POS.
	/// </summary>
	private RummySingleChipStack[] playerChipStack;

	private readonly Vector2 CENTER_CHIP_POS = new Vector2(0 , 100);
	private readonly Vector2 DEALER_CHIP_POS = new Vector2(-140 , 210);
	private readonly Vector2[] PLAYER_CHIP_POS = { new Vector2(0 , 35),new Vector2(270, -20),new Vector2(270 , 200),
												new Vector2(-270 , 200),new Vector2(-270 , -20)};


	public static RummyTableChips Instance{
		get{
			return instance;
		}
	}

	void Awake(){
		CLASSNAME = this.GetType().Name;
		instance = this;
	}

	void OnDestroy(){
		// Cleared only when it still points here, so a newer table that already took over keeps
		// its reference.
		if (instance == this) instance = null;
	}
		

	void Start () {
		instantiateChips ();
	}

	private void instantiateChips(){
		
		GameObject chipPrefabResource=GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/RummySingleChipStack" , false);
		playerChipStack =new RummySingleChipStack[5];
		for(int i = 0 ; i < 5 ; i++){
			playerChipStack[i]  = initChipStack (chipPrefabResource);
		}
		dealerChipStack = initChipStack(chipPrefabResource);
		dealerChipStack.activateChipCalculationHolder = false;
		collectingChipStack = initChipStack(chipPrefabResource);
		collectingChipStack.activateChipCalculationHolder = false;
	}

	private RummySingleChipStack initChipStack(GameObject prefabResource){
		GameObject cardObject  =Object.Instantiate (prefabResource);
		RummySingleChipStack rummyCard = cardObject.GetComponent<RummySingleChipStack>();
		rummyCard.transform.SetParent (this.transform, false);
		rummyCard.gameObject.SetActive (false);
		return rummyCard;
	}

	/// <summary>
	/// chairNumber indexes both the seat stacks and PLAYER_CHIP_POS, so it must be 0 to 4. The
	/// chips go to the dealer after 1.5 s only when moveToDealer is set, players are not all
	/// declaring, and more than one player is playing. Otherwise the callback runs at once.
	/// </summary>
	public void createChip(int score, long chips , RummyPlayerView player , bool moveToDealer = true , CommonData.GenericCallback chipCreateCallback = null){
		int chipLocation = player.chairNumber;
		player.hideHSChipStakes ();
		RummySingleChipStack playerChip =  playerChipStack[chipLocation];
		playerChip.createChips(3 , chips, score, PLAYER_CHIP_POS[chipLocation],false);
		AudioPlayer.instance.playSound (AudioPlayer.instance.CHIPS_OUT_OF_PLAYER,0);
		if(moveToDealer && !RummyGameData.Instance.everyOneDeclaring && RummyPlayerProfiles.Instance.playingPlayers.Count >1){
			moveMyChipsToDealer(player , chipCreateCallback , 1.5f);
		}else if(chipCreateCallback != null){
			chipCreateCallback();
		}
		ParentController.showLog (CLASSNAME + " : Created Table Chips for the player position : "+player.chairNumber);
	}

	public void moveMyChipsToDealer(RummyPlayerView player, CommonData.GenericCallback moveCompleteCallback , float startDelay = 0f){
		RummySingleChipStack playerChip =  playerChipStack[player.chairNumber];
		if(playerChip.gameObject.activeSelf){
			// Read before the move, so on arrival the dealer stack is rebuilt with its own count
			// plus this amount; for example, 200 plus 50 gives 250.
			long playerChipCount = playerChip.currChipCount;
			playerChip.moveChipsTo(startDelay, DEALER_CHIP_POS, ()=>{
				dealerChipStack.createChips(3 , dealerChipStack.currChipCount+playerChipCount, 0, DEALER_CHIP_POS,true);
				if(moveCompleteCallback != null)
					moveCompleteCallback();
			},false);
		}else if(moveCompleteCallback != null){
			moveCompleteCallback();
		}
		ParentController.showLog (CLASSNAME + " : Moved chips from the player : "+player.chairNumber);
	}

	public void collectAllChips(RummyPlayerView player , long totalChips){
		addGlowToChipHolder (()=>{
			// After the triggering stack lands, the collecting stack shows six chips, waits 1.5 s
			// and flies to the winner's position. Only then is totalChips credited to the winner's
			// balance.
			CommonData.GenericCallback playerChipMoveCompleteCallback = ()=>{
				AudioPlayer.instance.playSound (AudioPlayer.instance.CHIPS_STACK_COLLIDE,0);
				collectingChipStack.setNumberOfChips(6);
				collectingChipStack.animateChips();
				collectingChipStack.moveChipsTo(1.5f , player.myPosition , ()=>{
					AudioPlayer.instance.playSound (AudioPlayer.instance.CHIPS_WIN_OPPONENT,0);
					player.appendPlayerChipBalance(totalChips);
				}, true);
			};
			collectingChipStack.setChipCount (0L,false);
			collectingChipStack.createChips(0,totalChips,0,CENTER_CHIP_POS, true);
			// When a dealer stack exists, only the dealer's arrival triggers the pay-out.
			// Otherwise only the first visible player stack triggers it, so the pay-out
			// animation and balance credit run once.
			bool destroyPlayerChip = false;
			if (dealerChipStack.gameObject.activeSelf)
			{
				dealerChipStack.moveChipsTo (0, CENTER_CHIP_POS,playerChipMoveCompleteCallback, false);
				destroyPlayerChip = true;
			}
			for (int i = 0; i < playerChipStack.Length; i++) {
				RummySingleChipStack playerChip = playerChipStack[i];
				if (playerChip.gameObject.activeSelf) {
					if (destroyPlayerChip) {
						playerChip.moveChipsTo (0, CENTER_CHIP_POS, null, false);
					} else {
						playerChip.moveChipsTo (0, CENTER_CHIP_POS, playerChipMoveCompleteCallback, false);
						destroyPlayerChip = true;
					}
				}
			}
		});
	}

	private void addGlowToChipHolder(CommonData.GenericCallback chipMoveCallback){
		// The collection runs whether or not max bets have been reached; the table has no glow to add.
		if(chipMoveCallback != null){
			chipMoveCallback();
		}
	}

	/// <summary>
	/// Clears the table when the pot is being collected, or when no seat holds chips and the dealer
	/// stack is hidden or has left its spot (y below 209.9, for example the centre's 100).
	/// Otherwise every player's chips are sent back to the dealer.
	/// </summary>
	public void resetView(){
		bool someOneHasChip = false;
		for(int i = 0 , iLen = playerChipStack.Length ; i < iLen ; i++){
			if(playerChipStack[i].gameObject.activeSelf){
				someOneHasChip = true;
				break;
			}
		}
		Vector2 dealerChipPos = DEALER_CHIP_POS;
		if(collectingChipStack.gameObject.activeSelf || (!someOneHasChip && (!dealerChipStack.gameObject.activeSelf || dealerChipStack.transform.localPosition.y<dealerChipPos.y-0.1f))){
			clearTableChips ();
		}else{
			List<RummyPlayerView> playersViewToBackStake = RummyPlayerProfiles.Instance.playerViewList;
			for(int i = 0 , iLen = playersViewToBackStake.Count ; i < iLen ; i++){
				moveMyChipsToDealer(playersViewToBackStake[i], null);
			}
		}
	}

	/// <summary>
	/// After a reconnect, dropped chips join an existing dealer stack or start a new one at the
	/// dealer spot.
	/// </summary>
	public void updateDroppedChipOnReconnection(string playerName , int score , long droppedChips){
		if(dealerChipStack.gameObject.activeSelf){
			dealerChipStack.appendChipCount(droppedChips);
		}else{
			dealerChipStack.createChips (3, droppedChips, 0,  DEALER_CHIP_POS,true);
		}
		resetDealerChipCountBasedOnMyStake (false);
	}


	public void resetDealerChipCountBasedOnMyStake(bool tickLabel){
	}


	/// <summary>
	/// Seat stacks have their move animation stopped before they are hidden; the dealer and
	/// collecting stacks are only hidden.
	/// </summary>
	public void clearTableChips(){
		for(int i = 0 ; i < playerChipStack.Length ; i++){
			playerChipStack[i].killMoveAnimation();
			playerChipStack[i].gameObject.SetActive(false);
		}
		dealerChipStack.gameObject.SetActive(false);
		collectingChipStack.gameObject.SetActive(false);
	}

}
