/*
 * Gathers the int codes that most message classes here pass to AbstractMessage, one constant per
 * message kind. Classes from PickC onward refer to these constants by name, while earlier ones
 * repeat the same numbers as literals, so changing a value here also means changing any literal
 * that repeats it. The codes rise by one from 6291457 to 6291519, with three values left out.
 */
namespace RummyMessage
{
    /// <summary>
    /// These are const fields, so their values are copied into each assembly that uses them at
    /// compile time; code built against an old value keeps that value until it is rebuilt.
    /// </summary>
    public class MessageConstants
    {
       /// <summary>
       /// All values here are distinct; keep new ones distinct so that no two message classes are
       /// built with the same code.
       /// </summary>
       public const int TOSSCARD = 6291457;
				public const int TOSSCARDOBJ = 6291458;
				public const int DROP = 6291459;
				public const int DISCARD = 6291460;
				public const int DECLARE = 6291461;
				public const int FINISH = 6291462;
				public const int PICKO = 6291463;
				public const int PICKC = 6291464;
				public const int SETCARDS = 6291465;
				public const int LEAVETABLE = 6291466;
				public const int SETUP = 6291467;
				public const int TAKESEAT = 6291468;
				public const int TABLEINFO = 6291469;
				public const int TABLESEATS = 6291470;
				public const int TABLESTATE = 6291471;
				public const int TABLESEAT = 6291472;
				public const int PLAYER = 6291473;
				public const int GAMESETUP = 6291474;
				public const int GAMESTATUS = 6291475;
				public const int CHANGESEATBALANCE = 6291476;
				public const int PLAYERCARDDETAILS = 6291477;
				public const int SCOREWINDOW = 6291478;
				public const int PLAYERSCORE = 6291479;
				public const int TAKETOLOBBY = 6291480;
				public const int SMILEREQ = 6291481;
				public const int SMILERESPONSE = 6291482;
				public const int GETPLAYERINFO = 6291483;
				public const int PLAYERINFO = 6291484;
				public const int GAMEPLAYNOTIF = 6291485;
				public const int PLAYERSEQ = 6291486;
				/// <summary>
				/// 6291487 and 6291488 are not assigned, so the sequence jumps from PLAYERSEQ
				/// straight to REWARDDETAILS.
				/// </summary>
				public const int REWARDDETAILS = 6291489;
				public const int REWARDDETAILSLIST = 6291490;
				public const int REWARDMETERTIMEOUT = 6291491;
				public const int PLAYERREWARDDETAILS = 6291492;
				public const int REWARDWINNER = 6291493;
				public const int JACKPOTWINNER = 6291494;
				public const int PLAYERSTATEDETAILS = 6291495;
				public const int PLAYERSTATE = 6291496;
				public const int GAMEWINNER = 6291497;
				public const int GAMEPLAYNOTIFLIST = 6291498;
				public const int GETSCOREBOARD = 6291499;
				/// <summary>
				/// 6291500 is skipped between GETSCOREBOARD and STAKEUPDATE.
				/// </summary>
				public const int STAKEUPDATE = 6291501;
				public const int STAKEUPDATEREQ = 6291502;
				public const int DEALINFO = 6291503;
				public const int TRNPLAYERDET = 6291504;
				public const int TRNPLAYERLIST = 6291505;
				public const int CHIPRETURN = 6291506;
				public const int PINGSERVER = 6291507;
				public const int RESETCARDS = 6291508;
				public const int KNOCKEDOUTPLAYER = 6291509;
				public const int KNOCKEDOUTPLAYERLIST = 6291510;
				public const int ACTIVEMULTITABLEINFO = 6291511;
				public const int CHIPSREFILL = 6291512;
				public const int URUPGRADENUJ = 6291513;
				public const int SWITCHPOPUPREQUEST = 6291514;
				public const int SWITCHPOPUPRESPONSE = 6291515;
				public const int SWITCHTABLEDETAIL = 6291516;
				public const int SWITCHGAMEBONUSRESPONSE = 6291517;
				public const int SWITCHGAMEHANDLERREQUEST = 6291518;
				/// <summary>
				/// This is the highest code in use; the next free value after it is 6291520, unless
				/// one of the gaps is reused.
				/// </summary>
				public const int SWITCHGAMEHANDLERRESPONSE = 6291519;

    }
}
