/*
 * Shared gameplay constants (button labels, action and key strings, image base paths, table and
 * popup context codes) plus one list helper, RotateList. The constants are plain values with no
 * behaviour. RotateList is an extension method on IList<T>: a negative count returns a new
 * left-rotated list, while a positive count rotates the given list to the right in place and also
 * returns a copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public static  class GamePlayConstants
{
	/// <summary>
	/// Button label text; the poker and rummy variants carry a "Game:" prefix before the label, so
	/// "PLAY NOW", "Poker:PLAY NOW" and "Rummy:PLAY NOW" stay distinct strings.
	/// </summary>
	public const string BTN_TEENPATTI 			  	= "TEEN PATTI";
	public const string BTN_RUMMY 			  		= "RUMMY";
	public const string BTN_SEEP 					= "SEEP";
	public const string BTN_TWENTYNINE 				= "TWENTY NINE";
	public const string BTN_POKER 			  		= "POKER";
	public const string BTN_POKER_HIGH_STAKES       = "Poker:HIGH STAKES";
	public const string BTN_POKER_PLAYNOW       	= "Poker:PLAY NOW";
	public const string BTN_PLAYNOW         	   	= "PLAY NOW";
	public const string BTN_RUMMY_PLAYNOW			= "Rummy:PLAY NOW";

	public const string BTN_NOLIMIT 			  	= "NO LIMIT";
	public const string BTN_HIGH_STAKES 			= "HIGH STAKES";
	public const string BTN_PRIVATE 			  	= "PRIVATE TABLE";
	public const string BTN_PREMIUM 				= "PREMIUM TABLE";
	public const string BTN_REDEEM 					= "REDEEM PRIZE";
	public const string BTN_TOURNAMENTS 			= "TOURNAMENTS";
	public const string BTN_VIDEOADSLOBBY 		 	= "VIDEO ADS";
	public const string BTN_VARIATIONSLOBBY 	    = "VARIATIONS";
	/// <summary>
	/// Never assigned, so it holds the int default of 0.
	/// </summary>
	public static readonly int NO_LIMIT_TABLE;
	public const string BTN_LUCKYDRAW				= "LUCKY DRAW";
	public const string BTN_LOBBYVIP 				= "VIP DEAL";
	public const string BTN_EXTREME_STAKES			= "BET RUMMY";
	public const string BTN_RUMMY_HOW_TO_PLAY		= "Rummy:HOW TO PLAY";
	public const string LAST_PLAYED_ANTE 		  	= "lastPlayedAnte";
	public const string HELP_INFO_SHOWN_COUNT 		= "helpInfoShownCount";
	
	
	public const string AVATAR_IMAGE_URL   = "https://assets.sologames.example/images/avatar/";
	public const string PACK 				= "pack";
	public const string CHAL 				= "chal";
	public const string BLIND 				= "blind";
	public const string SHOW 				= "show";
	public const string SIDE_SHOW 			= "sideshow";
	public const string PLUS 				= "plus";
	public const string MINUS 				= "minus";
	public const string YES 				= "YES";
	public const string NO 					= "NO";
	
	public const string CHAT 				= "chat_btn";
	public const string CHAT_MUTE 			= "chat_mute_icon";
	public const string SMILEY				= "emoticons_btn";

	public static readonly string CONNECTING_TO_FACEBOOK_MESSAGE        = "Connecting to Facebook";
	public static readonly string CONNECTING_TO_SERVER_MESSAGE          = "Connecting to Server";
	public static readonly string VALIDATING_YOUR_LOGIN                 = "Validating your login";
	
	public static readonly string BOT_IMAGE_URL = "https://assets.sologames.example/images/player/";
	public static readonly string CONTEXTUALDEAL_IMAGE_URL = "https://assets.sologames.example/images/contextualdeal/";
	public static readonly string TARGET_SKIN_URL = "https://assets.sologames.example/images/targeteddeals/";
	public static readonly string ADHOC_IMAGE_URL = "https://assets.sologames.example/images/adhoc";
	/// <summary>
	/// Unlike its neighbours this field and the next are neither const nor readonly, so any code
	/// can reassign them at run time.
	/// </summary>
	public static string STOREPROMO_IMAGE_URL = "https://assets.sologames.example/images/storepromotion/";
	public static int GAME_ANNOUNCEMENTS_DURATION = 4;
	// Seconds a rummy table announcement stays up, as the names say.
	public const int GAME_ALERT_2 = 2;
	public const int GAME_ALERT_3 = 3;
	public static readonly int MY_SEAT_POS 				= 2;
    /// <summary>
    /// Table kinds numbered 1 to 3; the OPTION_ codes below use the separate range 10 to 14.
    /// </summary>
    public static readonly int NORMAL_GAME              = 1;
    public static readonly int PRIVATE_TABLE            = 2;
    public static readonly int VARIATIONS_TABLE         = 3;
	
	public static readonly int OPTION_DEFAULT                      = 10;
	public static readonly int OPTION_PREMIUM_LIMITTED             = 11;
	public static readonly int OPTION_PREMIUM_NO_LIMIT             = 12;
	public static readonly int OPTION_NO_LIMIT_NORMAL              = 13;
	public static readonly int OPTION_NO_LIMIT_PREMIUM             = 14;
	
	public static readonly string SWITCH_TABLE				       = "switchTable";
	public static readonly string SEND_SETUP				       = "sendSetup";
	public static readonly string TABLE_INDEX				       = "tableIndex";
	public static readonly string ISMULTIPLELOGIN				   = "ISMULTIPLELOGIN";
	public static readonly string NFBID				               = "NFBID";
	public static readonly string NFBNAME				           = "NFBNAME";
	
	public static readonly string USER_SELECTED_TABLE_TYPE         = "userSelectedTableType";
	public static readonly string USER_SELECTED_TEMPLATE_ID        = "userSelectedTemplateId";
	public static readonly int EARN_CHIPS_FREE_CHIPS_LOBBY         = 1;
	public static readonly int EARN_CHIPS_FREE_CHIPS_GAMETABLE     = 2;
	public static readonly int EARN_CHIPS_WANTMORE_GAMETABLE       = 3;
	public static readonly int EARN_CHIPS_AUTOPOPUP                = 4;
	public static readonly int EARN_CHIPS_FORCE_INFO_POPUP         = 5;
	public static readonly int EARN_CHIPS_INSUFFICIENT_CHIPS_POPUP = 6;
	public static readonly int SKIN_GP                             = 1;
	public static readonly int CHIP_TYPE_SELLER_CHIPS              = 6;
	public static readonly int CHIP_TYPE_BUY_TIME					= -100;
	public static readonly string PRODUCT_ID                       = "productID";
	public static readonly string ORDER_ID                         = "orderID";
	

	public static readonly int POPUP_CNTXT_BACKTOLOBBY_FIXEDTABLE = 1;
	public static readonly int POPUP_CNTXT_BACKTOLOBBY_NOLIMIT    = 2;
	public static readonly int POPUP_CNTXT_BACKTOLOBBY_PREMIUMTABLE = 3;
		public static readonly int POPUP_CNTXT_BACKTOLOBBY_PREMIUM_NOLIMIT    = 4;
	public static readonly int POPUP_CNTXT_BACKTOLOBBY_PRIVATETABLE = 5;
	public static readonly int POPUP_CNTXT_RATEUS_INVITEFRIEND = 6;
	public static readonly int POPUP_CNTXT_RATEUS_INBOXREWARD  = 7;
	public static readonly int POPUP_CNTXT_RATEUS_INBOXGIFT    = 8;
	public static readonly int POPUP_CNTXT_RATEUS_LUCKYDRAW    = 9;
	public static readonly int POPUP_CNTXT_HOWTOPLAY_BOOTEDOUT = 10;
	public static readonly int POPUP_CNTXT_HOWTOEARN_BOOTEDOUT = 11;
	public static readonly int POPUP_CNTXT_BACKTO_TOURNAMENT   = 12;
	public static readonly int POPUP_CNTXT_DEFAULT		       = 13;
	public static readonly int POPUP_CNTXT_BACKTOLOBBY_TP	   = 14;
	public static readonly int POPUP_CNTXT_BACKTOLOBBY_R       = 15;
	public static readonly int POPUP_CNTXT_BACKTOLOBBY_P       = 16;
	/// <summary>
	/// Never assigned, so it is 0, a value none of the numbered contexts above uses.
	/// </summary>
	public static readonly int POPUP_CNTXT_AFTER_DAILY_BONUS;


	public static readonly int TOURNAMENT_ALERT_JOIN_NEW_TABLE = 1;
	public static readonly int TOURNAMENT_ALERT_EXIT_TO_LOBBY  = 2;


	// Store Promotions Type
	public const string NTH_GAME_PLAYED = "nthGamePlayed";
	public const string PURCHASE_WITHIN_X_HOURS = "purchaseWithinXHours";
	public const string MORE_THAN_X_PURCHASE = "moreThanXPurchase";
	public const string APP_INSTALLS = "appinstalls";
	public const string PURCHASES = "purchases";
	public const string FB_APP_EVENTS_LAUNCH = "fbAppEventsLaunch";

	public const string BTN_KNOCK_OUT_RUMMY = "KNOCKOUT RUMMY";

	public const string BTN_DEALS_RUMMY     = "DEALS RUMMY";

	/// <summary>
	/// Rotates by places: a negative value shifts items to the left into a new list, and a positive
	/// value shifts them to the right by rewriting the given list.
	/// </summary>
	public static List<T> RotateList<T>(this IList<T> list, int places)
	{
		// Left rotation without touching the input; [a,b,c,d] with -1 skips one and appends it,
		// giving [b,c,d,a]. If the count exceeds the length, Skip yields nothing and Take yields
		// everything, so the result is an unrotated copy.
		if (places < 0)
		{
			return list.Skip(places * -1).Concat(list.Take(places * -1)).ToList();
		}
		
		// Only the non-negative path returns null for an empty or one-item list; the negative path
		// above returns an empty or one-item list instead.
		if (list.Count == 0 || list.Count == 1)
			return null;
		
		// front takes the last places items and back the rest; with places larger than the count,
		// the back array size goes negative and the allocation throws an OverflowException.
		T[] front = new T[places];
		T[] back = new T[list.Count - places];
		
		for (int lcv = 0; lcv < front.Count(); lcv++)
		{
			front[lcv] = list[list.Count() - front.Count() + lcv];
		}
		
		for (int lcv = 0; lcv < back.Count(); lcv++)
		{
			back[lcv] = list[lcv];
		}
		
		// Writes front then back into the original list, so the list must allow setting items by
		// index; [a,b,c,d] with 1 becomes [d,a,b,c], and 0 leaves it unchanged.
		for (int lcv = 0; lcv < front.Count(); lcv++)
		{
			list[lcv] = front[lcv];
		}
		
		for (int lcv = 0; lcv < back.Count(); lcv++)
		{
			list[lcv + front.Count()] = back[lcv];
		}
		// The caller gets a new list as well as the rotated original.
		return list.ToList();
	}

}
