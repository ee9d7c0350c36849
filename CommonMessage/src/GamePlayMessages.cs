/*
 * Holds the fixed text shown during play as compile-time constants: table status lines, action
 * phrases, declaration results, and a few labels and tooltips. The action phrases carry no player
 * name or amount, so callers join them with a name before and a value after. COLLECTING_POT ends
 * in a space so the amount can follow it directly.
 */
using UnityEngine;

public sealed class GamePlayMessages{
	public const string WAITING_FOR_OTHER_PLAYERS="Waiting for other players to join";
	public const string SEEN_THE_CARDS="has seen the cards";
	public const string PLAYED_CHAAL="played a Chaal of";
	public const string PLAYED_BLIND="played a Blind of";
	public const string PLAYED_PACKED="has Packed";
	public const string SIDE_SHOW_REQUESTED= "has made a sideshow request with";
	public const string SHOW="asked for a Show";
	public const string COLLECTING_POT= "Collecting boot amount of Rs ";
	public const string PLAYER_JOINED="has joined the table";
	public const string PLAYER_WON="wins with";
	public const string SIDE_SHOW_DENIED="has rejected";
	public const string SIDE_SHOW_ACCEPTED="has won the sideshow with";
	public const string PLAYER_LEFT="has left the table";
		
	public const string DEALING= "Dealing";
	public const string PLAYER_TURN= "TURN";
	public const string FORCE_SHOW= "Pot Limit has reached. Forced show begins";
	public const string REQUEST_PREMIUM_CHIPS ="Please give me some premium chips.";
	public const string REQUEST_TIME_CARDS ="Please give me some time cards.";
	/// <summary>
	/// These four labels contain a newline so they render on two lines, for example "Boot" above
	/// "Amount".
	/// </summary>
	public const string BOOT_AMOUNT = "Boot\nAmount";
	public const string MAX_BLIND= "Max\nBlind";
	public const string MAX_POT   ="Max\nPot";
	public const string MAX_CHAAL = "Max\nChaal";
	public const int fConnectTracker =0;
	public const string GAME_START_MESSAGE = "Game starts shortly";
	public const string NEXT_GAME_START_MESSAGE = "Next game starts shortly";
	public const string NEXT_DEAL_START_MESSAGE = "Next deal starts shortly";
	public const string JOKER_CARD_PICK_WARNING = "You can't pick a Joker Card";
	public const string DROP_DISABLED_FOR_THIS_GAME = "Drop has been disabled for this game";
	public const string RESHUFFLE_MESSAGE = "Reshuffling cards";
	public const string MSG_IN_PROGRESS = "Please wait for the next game";
	/// <summary>
	/// Shared second line for the four elimination messages below. Joining constants happens at
	/// compile time, so all of them stay const.
	/// </summary>
	private const string MSG_WRONG_FINISH_LINE2 = "\nand has been eliminated from this round";
	public const string MSG_WRONG_FINISH_MAIN_PLAYER = "Your declaration is invalid" + MSG_WRONG_FINISH_LINE2;
	public const string MSG_FAILED_FINISH_MAIN_PLAYER = "You have failed to declare" + MSG_WRONG_FINISH_LINE2;
	/// <summary>
	/// The texts about other players start with a space because the player's name is put in front
	/// of them.
	/// </summary>
	public const string MSG_WRONG_FINISH_OTHERS = " has made invalid declaration" + MSG_WRONG_FINISH_LINE2;
	public const string MSG_FAILED_FINISH_OTHERS = " has failed to declare" + MSG_WRONG_FINISH_LINE2;
	public const string MSG_SUCCESS_DECLARE_OTHERS2 = "Group your cards in sets/sequences and declare.";
	/// <summary>
	/// Ends with the text of MSG_SUCCESS_DECLARE_OTHERS2 after a newline, so both messages show the
	/// same instruction.
	/// </summary>
	public const string MSG_SUCCESS_DECLARE_OTHERS1 = " declared.\n" + MSG_SUCCESS_DECLARE_OTHERS2;
	public const string MSG_DECLARE = "Please arrange your cards in\nsets/sequences and declare";
	public const string MSG_DECLARE_OTHERS = " is declaring...";
	public const string MSG_OTHERS_DECLARING = "Waiting for other players to declare";

	public const string HS_NUJ_TOOLTIP_1="You can raise only on your turn.";
	/// <summary>
	/// Ends with a space so an amount can follow.
	/// </summary>
	public const string HS_NUJ_TOOLTIP_2= "Can't raise more than the lowest chips ";
}
