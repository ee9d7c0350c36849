/*
 * Fixed ids and settings shared across the games: game and scene numbers, policy pages and server
 * endpoints, login channel, table size and bonus codes, and the names of the configurable
 * settings; the endpoint and policy values come in two parallel sets, one plain and one prefixed
 * UR_.
 */
using UnityEngine;

public class GameConstants 
{
	/// <summary>
	/// Game ids are numbered 1 to 5 and are typed short, like the scene numbers, so they fit where
	/// a short is expected.
	/// </summary>
	public const short UTP_GAME_ID = 1;
	public const short UR_GAME_ID = 2;
    public const short POKER_GAME_ID = 3;
    public const short SEEP_GAME_ID = 4;
    public const short TWENTYNINE_GAME_ID = 5;

	/// <summary>
	/// Scene numbers used to pick a scene.
	/// </summary>
	public const short SPLASH_SCENE            = 1;
	public const short SIGNIN_SCENE            = 2;
	public const short MAIN_LOBBY_SCENE        = 3;
	public const short UTP_LOBBY_SCENE         = 4;
	public const short UTP_GAME_SCENE          = 5;
	public const short UR_LOBBY_SCENE          = 6;
	public const short UR_GAME_SCENE           = 7;
	public const short SEEP_LOBBY_SCENE        = 8;
	public const short SEEP_GAME_SCENE         = 9;
	public const short TWENTYNINE_LOBBY_SCENE  = 10;
	public const short TWENTYNINE_GAME_SCENE   = 11;
	public const short POKER_LOBBY_SCENE       = 8;
	public const short POKER_GAME_SCENE        = 9;

	/// <summary>
	/// Static readonly rather than const, so these strings are read at run time and callers do not
	/// copy the value into their own build.
	/// </summary>
	public static readonly string TERMS_AND_CONDITIONS_URL     = "https://www.tablegames.example/html/terms-of-service.html";
	public static readonly string PRIVACY_POLICY_URL           = "https://www.tablegames.example/html/privacy-policy.html";

	public static readonly string UR_TERMS_AND_CONDITIONS_URL = "https://www.sologames.example/html/terms-of-service.html";
	public static readonly string UR_PRIVACY_POLICY_URL        = "https://www.sologames.example/html/privacy-policy.html";

	/// <summary>
	/// The port is kept as a string, like the host, not as a number.
	/// </summary>
	public static readonly string SOCKET_SERVER_URL = "cs.tablegames.example";
	public static readonly string SOCKET_SERVER_PORT = "443";
	public static readonly string INVITE_URL_VALUE        = "https://tg-invite.example";
	public static readonly string WEBCOLLECTOR_URL        = "https://w.tg-invite.example";

	public static readonly string UR_SOCKET_SERVER_URL = "cs.sologames.example";
	public static readonly string UR_SOCKET_SERVER_PORT = "443";
	public static readonly string UR_INVITE_URL_VALUE        = "https://sg-invite.example";
	public static readonly string UR_WEBCOLLECTOR_URL        = "https://w.sg-invite.example";

	/// <summary>
	/// Login channels combine guest or Facebook sign-in with the Play Store or iOS, numbered 1 to
	/// 4; NAN_ID is 0.
	/// </summary>
	public const int LOGIN_CHANNEL_GUEST_PLAYSTORE = 1;
	public const int LOGIN_CHANNEL_FB_PLAYSTORE = 2;
	public const int LOGIN_CHANNEL_GUEST_IOS = 3;
	public const int LOGIN_CHANNEL_FB_IOS = 4;
	public const int NAN_ID = 0;
	public const string AFAppID = "YOUR_APPSFLYER_DEV_KEY";
	public const string AFCurrency = "INR";
	public const string APPLE_ID = "";

	public const int TWO_PLAYER_TABLE = 2;
	public const int FIVE_PLAYER_TABLE = 5;   

	/// <summary>
	/// Bonus types run from 1 to 4.
	/// </summary>
	public const int SPECIAL_BONUS = 1;
	public const int WELCOME_BONUS = 2;
	public const int FACEBOOK_BONUS = 3;
	public const int DAILY_BONUS = 4;
	/// <summary>
	/// The MegaBonus values start again at 0 and overlap the bonus-type numbers, so they are only
	/// meaningful among themselves.
	/// </summary>
	public const int MegaBonus_1Hour = 0;
	public const int MegaBonus_IntroNoti  = 1;
	public const int MegaBonus_Collect = 2;

	public const int TOTAL_USER_PATHS = 4;

	/// <summary>
	/// Key names for settings, not their values.
	/// </summary>
	public const string SOCKET_SERVER = "server";
	public const string SOCKET_PORT = "port";
	public const string INVITE_URL = "inviteURL";
	public const string WEB_COLLECTOR = "webCollectorURL";
	public const string AUTOMATION = "automation";
	public const string AUTOMATIONFILENAME = "JSONFileName";
	public const string AUTOMATIONREPEATCOUNT = "atmtnrepeatCnt";
	public const string ASSET_BUNDLE_URL = "assetBundleURL";
	/// <summary>
	/// Collects all eight key names declared just above, in the same order, so the keys can be
	/// walked in a loop.
	/// </summary>
	public static readonly string[] AVAILABLE_CONFIGURATIONS = new string[] { SOCKET_SERVER, SOCKET_PORT, INVITE_URL,WEB_COLLECTOR, AUTOMATION, AUTOMATIONFILENAME, AUTOMATIONREPEATCOUNT, ASSET_BUNDLE_URL };
}
