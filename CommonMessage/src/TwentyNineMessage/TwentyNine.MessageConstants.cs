using Newtonsoft.Json;

namespace TwentyNineMessage
{
	/// <summary>
	/// Type codes for TwentyNine messages; each must stay unique and match the server's values.
	/// </summary>
	public class MessageConstants
	{

		/** Table Info fields constants. */
        public const int TABLEINFO = 0xA00001;

        /** Table Seats field constants. */
        public const int TABLESEATS = 0xA00002;

        /** Table Seat field constants. */
        public const int TABLESEAT = 0xA00003;

        /** Player field constants. */
        public const int PLAYER = 0xA00004;

        /** Table state field constants */
        public const int TABLESTATE = 0xA00005;

        /* Game setup field constants */
        public const int GAMESETUP = 0xA00006;

        /* Player team info constants */
        public const int PLAYERTEAMINFO = 0xA00007;

        /* Game player hand cards constants */
        public const int GAMEPLAYERHANDCARDS = 0xA00008;

        /* Game play bid message constants*/
        public const int GAMEPLAYBID = 0xA00009;

        /* Game play bid request message constants*/
        public const int GAMEPLAYBIDREQUEST = 0xA0000A;

        /* Table trump Set message constants */
        public const int TABLETRUMPSET = 0xA0000B;

        /* Table trump request message constants */
        public const int TABLETRUMPREQUEST = 0xA0000C;

        /* User Card Choices message constants */
        public const int USERCARDOPTIONS = 0xA0000D;

        /* Game Play cards message constants */
        public const int GAMEPLAYMESSAGE = 0xA0000E;

        /* Show Trump Request message constants */
        public const int SHOWTRUMPREQUEST = 0xA0000F;

        /* Show Trump Response message constants */
        public const int SHOWTRUMPRESPONSE = 0xA00010;

        /** Show royals message constants */
        public const int SHOWROYALS = 0xA00011;

        /** Game play royals message constants */
        public const int GAMEPLAYROYALS = 0xA00012;

        /** Player score message constants */
        public const int PLAYERSCORE = 0xA00013;

        /** Score window message constants */
        public const int SCOREWINDOW = 0xA00014;

        /** Game play notif message constants */
        public const int GAMEPLAYNOTIF = 0xA00015;

        /** trick winner message constants */
        public const int TRICKWINNER = 0xA00016;

        /** change seat balance message constants */
        public const int CHANGESEATBALANCE = 0xA00017;

        /** game status message constants */
        public const int GAMESTATUS = 0xA00018;

        /** take to lobby message constants */
        public const int TAKETOLOBBY = 0xA00019;

        /** Table leave message constants */
        public const int LEAVETABLE = 0xA0001A;

        /** game winner message constants */
        public const int GAMEWINNER = 0xA0001B;

        /** Game Setup constants */
        public const int SETUP = 0xA0001C;

	}
}
