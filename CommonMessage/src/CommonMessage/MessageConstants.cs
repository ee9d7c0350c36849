/*
 * Integer message-type codes, each a public const int that message classes pass to the
 * AbstractMessage base constructor, as MLSupport does with MLSUPPORT and MessageDetails with
 * MESSAGEDETAILS. The values fall into numeric blocks starting near 1048577, 2097153, 3145729,
 * 4194343, 5242881, 6291504, 7340033 and 20971521. The order of the lines does not follow the
 * order of the values, so a line's position says nothing about its number. Because these are
 * const, C# copies each value into every assembly compiled against it, and a changed number
 * reaches those assemblies only after they are rebuilt.
 */
namespace CommonMessage
{
	/// <summary>
	/// Holds only constants and no state, so there is nothing to create or call first; code reads
	/// MessageConstants.NAME directly. Before adding a code, search the whole class for the value
	/// you plan to use, because neighbours in the file need not be neighbours in value.
	/// </summary>
	public class MessageConstants
	{
		/// <summary>
		/// The 1048577 block is declared in order with no gaps, running from PING up to
		/// JACKPOTBROADCASTCRITERIA at 1048587, eleven values in all.
		/// </summary>
		public const int PING				                             = 1048577;
		public const int PINGRESPONSE		                             = 1048578;
		public const int PINGNESTED			                             = 1048579;
		public const int HANDSHAKE			                             = 1048580;
		public const int HANDSHAKERESPONSE	                             = 1048581;
		public const int DISCONNECTPLAYER	                             = 1048582;
		public const int HEARTBEATREQUEST	                             = 1048583;
		public const int HEARTBEATRESPONSE	                             = 1048584;
		public const int DOWNTIMEPAGE		                             = 1048585;
		public const int BROADCASTMESSAGE	                             = 1048586;
		public const int JACKPOTBROADCASTCRITERIA		                 = 1048587;
		/// <summary>
		/// The 2097153 block begins here but is not listed in value order: the next two lines hold
		/// 2097227 and 2097228, and then EDUCATION and WORK drop back to 2097154 and 2097155.
		/// </summary>
		public const int ACCOUNTDETAIL       	                         = 2097153;
		public const int FACEBOOKDETAILS 	                             = 2097227;
		public const int DEVICEDETAILS		                             = 2097228;
        public const int EDUCATION           		                     = 2097154;
        public const int WORK                		                     = 2097155;
        public const int ACCOUNTDETAILRESPONSE	                         = 2097156;
        public const int CLAIM               		                     = 2097157;
        public const int CLAIMDETAILRESPONSE 	                         = 2097158;
        /// <summary>
        /// CURRENTTABLEINFO at 2097159 is followed by PRODUCTVALUE at 2097162; no name in this
        /// class uses 2097160 or 2097161.
        /// </summary>
        public const int CURRENTTABLEINFO		                         = 2097159;
        public const int PRODUCTVALUE		                             = 2097162;
        public const int PAYMENTCOMPLETEREQUEST	                         = 2097165;
        public const int PAYMENTCOMPLETERESPONSE		                 = 2097166;
        public const int USERPREFERENCE		                             = 2097169;
        public const int USERPREFRESPONSE		                         = 2097170;
        /// <summary>
        /// OPENBONOUSWINDOW is the code of OpenBonousWindow, which has no properties of its own, so
        /// this number is all that sets that message apart from the others.
        /// </summary>
        public const int OPENBONOUSWINDOW     		                     = 2097171;
        public const int FRIENDSLEADERBOARDREQUEST			             = 2097174;
        public const int FRIENDSLEADERBOARDRESPONSE		                 = 2097175;
        public const int GETUSERIDREQUEST     		                     = 2097178;
        public const int USERIDRESPONSE		                             = 2097179;
        public const int VERSIONUPDATEREQUEST	                         = 2097180;
        public const int VERSIONUPDATERESPONSE	                         = 2097181;
        public const int SOURCERESPONSE		                             = 2097183;
        public const int INSTALLEDPLAYERS	                             = 2097187;
        public const int COOLOFFPLAYERS		                             = 2097188;
        public const int INVITEFRIENDBONUSDETAILS	                     = 2097190;
        public const int BONUSDETAILS		                             = 2097191;
 		/// <summary>
 		/// SHOWPOPUP at 2097210 follows BONUSDETAILS at 2097191, and no name in this class uses any
 		/// value from 2097192 to 2097209.
 		/// </summary>
 		public const int SHOWPOPUP			                             = 2097210;
		/// <summary>
		/// MysteryBonusDetails passes MYSTERYBONUSDETAILS to its base constructor.
		/// </summary>
		public const int MYSTERYBONUSDETAILS			                 = 2097215;
		public const int PAYMENTPOPUP			                         = 2097216;
		public const int PLAYERELIGIBILITYDETAILS		                 = 2097217;
		public const int PREFERREDLANGUAGE    		                     = 2097220;
		public const int PREDEFINEDMSGREQUEST 		                     = 2097222;
		/// <summary>
		/// MESSAGEDETAILS at 2097223 lies between PREDEFINEDMSGREQUEST and PREDEFINEDMSGRESPONSE in
		/// value, and the MessageDetails class is built with it.
		/// </summary>
		public const int MESSAGEDETAILS		                             = 2097223;
		public const int PREDEFINEDMSGRESPONSE		                     = 2097224;
        public const int CHAT                        		             = 2097225;
        public const int CHATRESPONSE        	                         = 2097226;
        public const int BONUSINFO			                             = 2097229;
		public const int PAYMENTSHOPREQUEST	                             = 2097232;
		public const int PAYMENTSHOPDETAILS 			                 = 2097233;
		public const int PAYMENTINITREQUEST			                     = 2097234;
		public const int PAYMENTINITRESPONSE			                 = 2097235;
		public const int PAYMENTSHOPRESPONSE			                 = 2097236;
		public const int FACEBOOKDISCONNECT			                     = 2097237;
        public const int BUYTIMEPOPUP			                         = 2097238;
        public const int PRODUCTDETAILS                                  = 2097241;
        public const int REWARDSTOREDETAILS		                         = 2097242;
        public const int DAILYRETURNBONUSPOPUP                           = 2097247;
        /// <summary>
        /// MultiplierDetails is built with MULTIPLIERDETAILS.
        /// </summary>
        public const int MULTIPLIERDETAILS		                         = 2097248;
        public const int LEADERBOARDSFRIENDSDETAIL			             = 2097249;
        public const int LANGUAGEDETAILSLIST  		                     = 2097251;
		public const int LANGUAGEDETAILS      		                     = 2097252;
		public const int INVITEFRIENDPOPUPSTATUS		                 = 2097253;
		public const int REWARDWINNERBROADCASTPOPUP		                 = 2097257;
		public const int RATEPOPUP			                             = 2097258;
		public const int POPUPLIST			                             = 2097259;
		public const int POPUPUPDATE			                         = 2097260;
		public const int LIKEPOPUP                    		             = 2097261;
		public const int POPUPREQUEST                 		             = 2097262;
		public const int PRODUCTDETAILSPOPUP		                     = 2097263;
        /// <summary>
        /// From WATCHADRESPONSE at 2097264 through GIFTHISTORYRES at 2097357, each line is exactly
        /// one above the line before, so in this stretch you can read a value off its position.
        /// </summary>
        public const int WATCHADRESPONSE		                         = 2097264;
		public const int WATCHADSTATUS			                         = 2097265;
		/// <summary>
		/// MLSupport is built with MLSUPPORT.
		/// </summary>
		public const int MLSUPPORT			                             = 2097266;
		public const int TUTORIALDETAILS		                         = 2097267;
		public const int LOTTERYPOPUP     		                         = 2097268;
		public const int GETLOTTERYCOUNT    		                     = 2097269;
		public const int LOTTERYCOUNT       		                     = 2097270;
		public const int GETLOTTERYHISTORY  		                     = 2097271;
		public const int LOTTERYHISTORY     		                     = 2097272;
		public const int LOTTERYWINNER      		                     = 2097273;
		public const int GETLOTTERYTICKET   		                     = 2097274;
		public const int ALLLOTTERYTICKET   		                     = 2097275;
		public const int LOTTERYENABLE      		                           = 2097276;
		public const int GETLOTTERYPOPUP			                 = 2097277;
		public const int UTPTUTORIAL			                         = 2097278;
		public const int CLAIMNOLIMITBONUS   	                         = 2097279;
		public const int CLAIMNOLIMITBONUSRESPONSE 	                     = 2097280;
		public const int HOWTOPLAYPOPUP 	                             = 2097281;
		public const int HOWTOEARNPOPUP 	                             = 2097282;
		public const int ABFEATURES			                             = 2097283;
		public const int CHIPSGIVEAWAYREQUEST	                         = 2097284;
		public const int CHIPSGIVEAWAYRESPONSE 	                         = 2097285;
		public const int ADHOCMESSAGEREQUEST	                         = 2097286;
		public const int ADHOCMESSAGERESPONSE 	                         = 2097287;
		public const int ADHOCPLAYERDETAILS	                             = 2097288;
		public const int ADHOCPLAYERDETAILSRESPONSE                      = 2097289;
		public const int RUMMYHSCONDDET			                         = 2097290;
		public const int RUMMYHSCONDLIST		                         = 2097291;
		public const int BACKGROUNDIMAGE		                         = 2097292;
		public const int TARGETDEALCONFIGRESPONSE		                 = 2097293;
		public const int AUTOREFILL    	                                 = 2097294;
		public const int TARGETDEALREQUEST	                             = 2097295;
		public const int PROMOTIONALSTOREMESSAGE	                     = 2097296;
		public const int VIPSHOPREQUEST         	                     = 2097297;
		public const int VIPSHOPDETAILS    		                         = 2097298;
		public const int VIPSHOPRESPONSE        		                 = 2097299;
		public const int VIPPOPUP              		                     = 2097300;
		public const int VIPPLAYERDEALRESPONSE 		                     = 2097301;
		public const int VIPCONGMSG        		                         = 2097302;
		public const int IOSPRODUCTID		                             = 2097303;
		public const int LOBBYITEMLIST		                             = 2097304;
		public const int INVITEBOUNSREQUEST		                         = 2097305;
		public const int INVITEBOUNSRESPONSE		                     = 2097306;
		public const int ADVVIDEOCOMPLETEREQUEST	                     = 2097307;
		public const int ADVVIDEOCOMPLETERESPONSE	                     = 2097308;
		public const int FORCETOKENDETAILS		                         = 2097309;
		public const int VIDEOTOSHOWREQ			                         = 2097310;
		public const int VIDEOTOSHOWRESPONSE		                     = 2097311;
		public const int VIDEOADSAUTOPOPUP		                         = 2097312;
		public const int VIDEOADSDETAIL			                         = 2097313;
		public const int QUIZFEATUREINFO		                 = 2097314;
		public const int QUIZFEATUREPROPERTIES		         = 2097315;
		public const int QUIZRESULT			                         = 2097316;
		public const int QUIZFEATUREREQUEST		                 = 2097317;
		public const int QUIZFEATURERESPONSE		                 = 2097318;
		public const int QUIZRESULTRESPONSE		                 = 2097319;
		public const int QUIZAUTOPOPUP			                 = 2097320;
		public const int QUIZRESULTREQUEST		                 = 2097321;
		public const int INVITEFRIENDBONUSPOPUP		                 = 2097322;
		public const int GAMEPLAYPOPUP			                 = 2097323;
		public const int REGKEYUPDATEREQUEST		                         = 2097324;
		public const int PLAYERLOYALTYPOINTSDETAILS	                     = 2097325;
		public const int LOYALTYINTROPOPUP             	                 = 2097326;
		public const int LOYALTYCLUBSDETAILS 	                         = 2097327;
		public const int LOYALTYMILESTONES        	                     = 2097328;
		public const int LOYALTYCONFIGDETAILS		                     = 2097329;
		public const int LOYALTYBENEFITINFOREQ 		                     = 2097330;
		public const int BENEFITINFO        		                     = 2097331;
		public const int LOYALTYBENEFITINFO       	                     = 2097332;
		public const int LPHBETAMOUNTCLAIMREQUEST	                     = 2097333;
    public const int AVATARLIST                                      = 2097334;
    public const int PLAYERAVATARREQUEST         	                 = 2097335;
    public const int PLAYERAVATARINFO    		                     = 2097336;
    public const int GAMECONFIGURATION             	                     = 2097337;
    public const int BLOGSREADDETAILS        		                     = 2097338;
    public const int BLOGSREADREQUEST       	                         = 2097339;
    public const int BLOGSPOPUPREQUEST        	                         = 2097340;
    public const int BLOGSPOPUPREPONSE        	                         = 2097341;
    public const int CHIPDETAILS            	                 = 2097342;
    public const int EMOTICONLIST            	                 = 2097343;
    public const int CURRENTMULTITABLEINFO        	                     = 2097344;
    /// <summary>
    /// NotificationDetails uses NOTIFICATIONDETAILS, and NotificationEnbleList uses
    /// NOTIFICATIONENBLELIST; the second message carries a list of the first.
    /// </summary>
    public const int NOTIFICATIONDETAILS        	                 = 2097345;
    public const int NOTIFICATIONENBLELIST        	                     = 2097346;
    /// <summary>
    /// MultiTableConfig is built with MULTITABLECONFIG.
    /// </summary>
    public const int MULTITABLECONFIG            	                 = 2097347;
    public const int EVENTPROCESSINGDEALINFO		                 = 2097348;
    public const int EVENTPROCESSINGMESSAGERESPONSE		             = 2097349;
    public const int EVENTPROCESSINGMESSAGEREQUEST		             = 2097350;
    public const int COUPONCREATIONREQ		                 = 2097351;
    public const int REDEEMCOUPONREQ			                 = 2097352;
    public const int REDEEMCOUPONRES			                 = 2097353;
    public const int GIFTCHIPS                   		             = 2097354;
    public const int GIFTHISTORYREQ			                         = 2097355;
    public const int GIFTHISTORYDETAILS			                     = 2097356;
    public const int GIFTHISTORYRES				                     = 2097357;
    /// <summary>
    /// No name uses 2097358: GIFTHISTORYRES at 2097357 is followed directly by HIGHPRICESKU at
    /// 2097359.
    /// </summary>
    public const int HIGHPRICESKU                                    = 2097359;
    public const int HIGHPRICESKUDETAILS                             = 2097360;
	public const int STAKELIMITSPMAXCHIPS                            = 2097361;
    public const int STAKELIMITSPMAXCHIPSLIST                        = 2097362;
		public const int DUTCHAUCTIONPOPUP                               = 2097363;
	/// <summary>
	/// PaymentAuctionShopDetail is built with PAYMENTAUCTIONSHOPDETAIL.
	/// </summary>
	public const int PAYMENTAUCTIONSHOPDETAIL                        = 2097364;
	public const int AUCTIONCOMPENSATIONPOPUP                        = 2097365;
	/// <summary>
	/// 2097366 is skipped between AUCTIONCOMPENSATIONPOPUP at 2097365 and AUCTIONPACKAGEREQUEST at
	/// 2097367.
	/// </summary>
	public const int AUCTIONPACKAGEREQUEST                           = 2097367;
	public const int AUCTIONPACKAGERESPONSE                          = 2097368;
	public const int AUCTIONCOMPENSATIONREQUEST                      = 2097369;
	public const int AUCTIONCOMPENSATIONRESPONSE                     = 2097370;
	public const int SRNAMEVALUE                     = 2097371;
	public const int SCIENTIFICREVENUECONFIG                     = 2097372;
	public const int STORELPMULTIPLIER                     = 2097373;
	public const int AUCTIONCOMPENSATIONRESPONSELIST                       = 2097374;
	public const int SRDATARANGE                     = 2097375;
	public const int SRABNAMEVALUE                     = 2097376;
	public const int CHATMUTEATTRIBUTE                     = 2097377;
	public const int LIMITFBDETAILS                     = 2097378;
	public const int ERRORDET                     = 2097379;
	public const int UCMAINLOBBYREQUEST                     = 2097380;
	public const int UCMAINLOBBYRESPONSE                     = 2097381;
	
    /// <summary>
    /// The 3145729 block is declared in value order with no gaps, running from FINDMEAGAME to
    /// RUMMYHSNEXTTEMPLATEIDRESPONSE at 3145749, 21 values in all.
    /// </summary>
    public const int FINDMEAGAME			             = 3145729;
    public const int FINDMEAGAMERESPONSE			     = 3145730;
    public const int GETALLTEMPLATE			             = 3145731;
    public const int GETALLTEMPLATERESPONSE			     = 3145732;
    public const int TEMPLATEDETAILRESPONSE			     = 3145733;
    public const int PLAYNOWFAILURE			             = 3145734;
    public const int SWITCHTABLE			             = 3145735;
    public const int PRIVATETABLECREATE			         = 3145736;
    public const int GETPRIVATETABLE			         = 3145737;
    public const int PRIVATETABLECREATERESPONSE			 = 3145738;
    public const int PRIVATETABLESTATUS                  = 3145739;
    public const int GETALLPRIVATETEMPLATE			     = 3145740;
    public const int GETALLPRIVATETEMPLATERESPONSE		 = 3145741;
    public const int FINDMEPRIVATETABLE			         = 3145742;
    /// <summary>
    /// NLBootRequest and NLBootResponse are built with NLBOOTREQUEST and NLBOOTRESPONSE.
    /// </summary>
    public const int NLBOOTREQUEST				         = 3145743;
    public const int NLBOOTRESPONSE				         = 3145744;
    public const int TOURNAMENTREQUEST			         = 3145745;
    public const int RUMMYTOURNAMENTDET			         = 3145746;
    public const int TOURNAMENTRESPONSE			         = 3145747;
    public const int RUMMYHSNEXTTEMPLATEIDREQUEST       = 3145748;
    public const int RUMMYHSNEXTTEMPLATEIDRESPONSE      = 3145749;
    /// <summary>
    /// The 5242881 block runs in order with no gaps up to INBOXACTIONRESPONSE at 5242895, fifteen
    /// values in all.
    /// </summary>
    public const int PLAYERREQUEST                       = 5242881;
    public const int INBOXCNT                            = 5242882;
    public const int REQUESTPLAYERINBOXCNT                = 5242883;
    public const int PLAYERACTION                        = 5242884;
    public const int REQUESTINBOXDETAILS                  = 5242885;
    public const int INBOXDETAILS                        = 5242886;
    public const int INBOXDETAILSRESPONSE                 = 5242887;
    public const int FBINVITE                            = 5242888;
    public const int EARNCHIPSREQUEST                    = 5242889;
    public const int EARNCHIPSRESPONSE                   = 5242890;
    public const int VERIFYCODE                            = 5242891;
    public const int VERIFYCODERESPONSE                     = 5242892;
    public const int FETCHCOOLOFFPLAYERS				= 5242893;
    public const int GETCOOLOFFDETAILS					= 5242894;
    public const int INBOXACTIONRESPONSE           	    = 5242895;
    /// <summary>
    /// The 7340033 block runs in order with no gaps up to TOPUPREQUEST at 7340060, 28 values in
    /// all.
    /// </summary>
    public const int FINDMEATOURNAMENTGAME				= 7340033;
    public const int GETTOURNAMENTLIST                  = 7340034;
    public const int TOURNAMENTLIST                     = 7340035;
    public const int TOURNAMENTDETAILS                  = 7340036;
    public const int TOURNAMENTPLAYERDETAILS            = 7340037;
    public const int GETTOURNAMENTLEADERBOARD           = 7340038;
    public const int TOURNAMENTLEADERBOARD              = 7340039;
    public const int TOURNAMENTPRIZEDETAILS             = 7340040;
    public const int PRIZEDETAILS                  		= 7340041;
    public const int TOURNAMENTWINNERLIST               = 7340042;
    public const int TOURNAMENTWINNER             		= 7340043;
    public const int TOURNAMENTTIERDETAILS            	= 7340044;
    public const int TOURNAMENTTEMPLATEDETAILS          = 7340045;
    public const int GETTOURNAMENTPRIZES           		= 7340046;
    public const int GETTOURNAMENTHISTORY          		= 7340047;
    public const int TOURNAMENTHISTORYDETAILS      		= 7340048;
    public const int SWITCHTRNTABLE             = 7340049;
    public const int PLAYERLEADERBOARDREQ       = 7340050;
    public const int PLAYERLEADERBOARDRES       = 7340051;
    public const int TRNREBUY                   = 7340052;
    public const int GETTOURNAMENTINFO          = 7340053;
    public const int TOURNAMENTHISTORYDETAILSLIST = 7340054;
    public const int REBUYREQUEST					= 7340055;
    public const int REBUYRESPONSE					= 7340056;
    /// <summary>
    /// MultipleRebuyButton is built with MULTIPLEREBUYBUTTON.
    /// </summary>
    public const int MULTIPLEREBUYBUTTON				= 7340057;
    public const int TRNSTATUS				= 7340058;
    public const int TRNTOPUP				= 7340059;
    public const int TOPUPREQUEST				= 7340060;
    /// <summary>
    /// EVENTPROCESSOR and COUPONCREATIONRES have eight digits, so they are larger than every other
    /// code here. Although they start with the same digits, they are not part of the seven-digit
    /// 2097153 block.
    /// </summary>
    public const int EVENTPROCESSOR                     = 20971521;
    public const int COUPONCREATIONRES                  = 20971522;
    /// <summary>
    /// DEALCONTEXTCONFIG and DEALLIST are the only codes in the 4194xxx range, and no name uses
    /// 4194344 to 4194347 between them.
    /// </summary>
    public const int DEALCONTEXTCONFIG              = 4194343;
    public const int DEALLIST                       = 4194348;
    /// <summary>
    /// From here, 2097xxx codes come back out of order: CHIPCONVERSION at 2097388 is declared
    /// before COMMONACCOUNTUXREQUEST at 2097387. The following lines fill 2097387 to 2097401 in
    /// scattered order and leave 2097393, 2097396 and 2097398 unused; 2097382 to 2097386 are also
    /// unused.
    /// </summary>
    public const int CHIPCONVERSION               = 2097388;
    public const int COMMONACCOUNTUXREQUEST            = 2097387;
    public const int COMMONACCOUNTUXRESPONSE        = 2097389;
    public const int CHANGELOBBYMESSAGE        = 2097395;
	/// <summary>
	/// TRNPLAYERDET and TRNPLAYERLIST are the only codes in the 6291xxx range.
	/// </summary>
	public const int TRNPLAYERDET = 6291504;
	public const int TRNPLAYERLIST = 6291505;
	public const int ZAPRDETAILS = 2097394;
    /// <summary>
    /// The three RETURNINGBONUS codes are declared as info 2097391, claim request 2097392 and
    /// response 2097390, so the response has the lowest value of the three even though it is
    /// declared last.
    /// </summary>
    public const int RETURNINGBONUSINFO = 2097391;
    public const int RETURNINGBONUSCLAIMREQUEST = 2097392;
    public const int RETURNINGBONUSRESPONSE = 2097390;
	/// <summary>
	/// JACKPOTWINNERDETAILS at 2097399 is declared before MEGABONUSDETAILS at 2097397.
	/// </summary>
	public const int JACKPOTWINNERDETAILS = 2097399;
	public const int MEGABONUSDETAILS = 2097397;
	public const int MEGABONUSNOTIFDETAILS = 2097400;
	public const int MEGABONUSCLAIMRESPONSE = 2097401;
    /// <summary>
    /// The MOBILEVERIFICATION codes take 2097424 to 2097427 in order, and no name uses 2097402 to
    /// 2097423 between MEGABONUSCLAIMRESPONSE and these.
    /// </summary>
    public const int MOBILEVERIFICATIONPOPUP				= 2097424;
    public const int MOBILEVERIFICATIONREQUEST					= 2097425;
    public const int MOBILEVERIFICATIONRESPONSE					= 2097426;
    public const int MOBILEVERIFICATIONOTPCONFIG				= 2097427;
    
	}

}
