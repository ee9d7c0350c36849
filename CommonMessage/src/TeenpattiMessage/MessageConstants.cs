/*
 * Integer type codes for the Teenpatti messages. Every message class below passes one of these
 * codes as the first argument to the AbstractMessage constructor, which ties a class to its code.
 * All values fall in the 0x0040xxxx block. They are compile-time constants, so each value is built
 * into whatever code reads it.
 */
using UnityEngine;

namespace TeenpattiMessage
{
    public class MessageConstants
    {
        #region MessageConstants  
        /// <summary>
        /// The values are written in hex. For example, 0x00400001 is 4194305 in decimal, which is
        /// what a logged int shows.
        /// </summary>
        public const int GAMEPLAYTURN = 0x00400001;
        public const int GAMEPLAYMESSAGE = 0x00400002;
        public const int GAMEPLAYNOTIF = 0x00400003;
        public const int GAMETABLENOTIF = 0x00400004;
        public const int SHOWCARDSREQUEST = 0x00400005;
        public const int SHOWCARDSRESPONSE = 0x00400006;
        public const int SIDESHOWREQUEST = 0x00400007;
        public const int SIDESHOWRESPONSE = 0x00400008;
        public const int BUYIN = 0x00400009;
        public const int LEAVETABLE = 0x0040000A;
        public const int SETUP = 0x0040000B;
        public const int TAKESEAT = 0x0040000C;
        public const int TABLEINFO = 0x0040000D;
        public const int TABLESEATS = 0x0040000E;
        public const int TABLESTATE = 0x0040000F;
        public const int TABLESEAT = 0x00400010;
        public const int PLAYER = 0x00400011;
        public const int GAMESETUP = 0x00400012;
        public const int GAMESTATUS = 0x00400013;
        public const int CHANGESEATBALANCE = 0x00400014;
        public const int PLAYERCARDDETAILS = 0x00400015;
        public const int GAMEWINNER = 0x00400016;
        /// <summary>
        /// The 0X prefix used here and further down is the same hex literal as 0x, so 0X00400017
        /// equals 0x00400017, which is 4194327.
        /// </summary>
        public const int PLAYERWINNERLIST = 0X00400017;
        public const int POTWINNERS = 0X00400018;
        public const int TAKETOLOBBY = 0x00400019;
        /// <summary>
        /// The numbering is not contiguous, since 0x19 is followed by 0x1c. Choose a new value by
        /// checking the whole table rather than by counting on from the last line.
        /// </summary>
        public const int SMILEREQ = 0x0040001c;
        public const int SMILERESPONSE = 0x0040001d;
        public const int GETPLAYERINFO = 0x0040001e;
        public const int PLAYERINFO = 0x0040001f;
        public const int SHOWLIKEBOX = 0x00400020;
        public const int REWARDDETAILS = 0x00400021;
        public const int REWARDDETAILSLIST = 0x00400022;
        public const int REWARDMETERTIMEOUT = 0x00400023;
        public const int PLAYERREWARDDETAILS = 0x00400024;
        public const int REWARDWINNER = 0x00400025;
        public const int JACKPOTWINNER = 0x00400026;
        public const int JACKPOTSIDESHOWWINNER = 0X00400028;
        public const int VARIATIONSELECTREQUEST = 0X00400029;
        public const int VARIATIONSELECTRESPONSE = 0X0040002a;
        public const int HBETWINAMOUNT = 0X0040002b;
        public const int SELLERBANKDEAL = 0X0040002d;
        public const int SWITCHPOPUPREQUEST = 0X00400034;
        public const int SWITCHPOPUPRESPONSE = 0X00400035;
        public const int SWITCHTABLEDETAIL = 0X00400036;
        public const int SWITCHGAMEBONUSRESPONSE = 0X00400037;
        public const int SWITCHGAMEHANDLERREQUEST = 0X00400038;
        public const int SWITCHGAMEHANDLERRESPONSE = 0X00400039;
        #endregion
    }
}
