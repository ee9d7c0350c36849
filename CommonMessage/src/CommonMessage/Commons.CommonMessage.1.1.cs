#pragma warning disable CS0108, CS1591, CS8618
#nullable disable
using System.Collections.Generic;
using CommonMessage;

namespace CommonMessage
{
    /// <summary>
    /// A newly constructed instance has showpopup false and image null until a caller or the
    /// deserializer sets them; nothing here checks that the list holds any entries.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class HowtoPlaypopup : AbstractPopup
    {
         /// <summary>
         /// Passes the fixed id 2097281 and default values for the other two base parameters; no
         /// other class in this file uses this id, so code that tells messages apart by it can map
         /// this one to exactly one type.
         /// </summary>
         public HowtoPlaypopup() : base(2097281, default, default) {}
        /// <summary>
        /// Required.Default lets the key be absent or null in JSON, as for every property in this
        /// file; whether the setting takes effect depends on how JavaWrapper reads the type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "showpopup", Required = Newtonsoft.Json.Required.Default)]
        public bool showpopup {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "image", Required = Newtonsoft.Json.Required.Default)]
        public List<string> image {get;set;}
    }
    /// <summary>
    /// Three lists of long values plus previous force-token and chip totals; nothing ties the list
    /// lengths together, and a new instance has all three lists null rather than empty.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InboxActionResponse : AbstractMessage
    {
         public InboxActionResponse() : base(5242895, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "players", Required = Newtonsoft.Json.Required.Default)]
        public List<long> players {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "giftItems", Required = Newtonsoft.Json.Required.Default)]
        public List<long> giftItems {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "giftForceToken", Required = Newtonsoft.Json.Required.Default)]
        public List<long> giftForceToken {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "previousForceToken", Required = Newtonsoft.Json.Required.Default)]
        public long previousForceToken {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "previousChips", Required = Newtonsoft.Json.Required.Default)]
        public long previousChips {get;set;}
        /// <summary>
        /// The JSON key is spelled exactly as the property name, so renaming the C# property alone
        /// leaves the wire key unchanged, while editing PropertyName changes the key the other side
        /// must send or read.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "multipliter", Required = Newtonsoft.Json.Required.Default)]
        public double multipliter {get;set;}
    }
    /// <summary>
    /// Carries a single int count and nothing else; a new instance reports 0 until set.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InboxCnt : AbstractMessage
    {
         public InboxCnt() : base(5242882, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "cnt", Required = Newtonsoft.Json.Required.Default)]
        public int cnt {get;set;}
    }
    /// <summary>
    /// Derives from AbstractMessage with its own id even though it also appears as an element
    /// inside InboxDetailsResponse, so each list entry is a full message object.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InboxDetails : AbstractMessage
    {
         public InboxDetails() : base(5242886, default, default) {}
        /// <summary>
        /// The key is fbUId with that casing; InstalledPlayers uses fbuid and
        /// JackpotBroadcastCriteria uses fbUid, so the three are different JSON keys even though
        /// they look alike.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fbUId", Required = Newtonsoft.Json.Required.Default)]
        public long fbUId {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "name", Required = Newtonsoft.Json.Required.Default)]
        public string name {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "count", Required = Newtonsoft.Json.Required.Default)]
        public int count {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "msg", Required = Newtonsoft.Json.Required.Default)]
        public string msg {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "messageStatus", Required = Newtonsoft.Json.Required.Default)]
        public int messageStatus {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "priority", Required = Newtonsoft.Json.Required.Default)]
        public int priority {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "msgType", Required = Newtonsoft.Json.Required.Default)]
        public int msgType {get;set;}
    }
    /// <summary>
    /// Wraps a list of InboxDetails; an absent key leaves inboxDetails null, so readers should
    /// handle null as well as an empty list.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InboxDetailsResponse : AbstractMessage
    {
         public InboxDetailsResponse() : base(5242887, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "inboxDetails", Required = Newtonsoft.Json.Required.Default)]
        public List<InboxDetails> inboxDetails {get;set;}
    }
    /// <summary>
    /// Two long fields only; userRegTime is stored as a raw long with no unit or conversion applied
    /// here.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InstalledPlayers : AbstractMessage
    {
         public InstalledPlayers() : base(2097187, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "fbuid", Required = Newtonsoft.Json.Required.Default)]
        public long fbuid {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "userRegTime", Required = Newtonsoft.Json.Required.Default)]
        public long userRegTime {get;set;}
    }
    /// <summary>
    /// Request and response for the same feature use adjacent ids, 2097305 here and 2097306 in
    /// InviteBounsResponse; the misspelt names stand as they are.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InviteBounsRequest : AbstractMessage
    {
         public InviteBounsRequest() : base(2097305, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "gameId", Required = Newtonsoft.Json.Required.Default)]
        public int gameId {get;set;}
    }
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InviteBounsResponse : AbstractMessage
    {
         /// <summary>
         /// The response's bonusAmt is a long, while InviteFriendBonusPopup declares a bonusAmt of
         /// type int under the same key.
         /// </summary>
         public InviteBounsResponse() : base(2097306, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "bonusAmt", Required = Newtonsoft.Json.Required.Default)]
        public long bonusAmt {get;set;}
    }
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InviteFriendBonusDetails : AbstractMessage
    {
         public InviteFriendBonusDetails() : base(2097190, default, default) {}
        /// <summary>
        /// Elements are typed BonusDetails; a new instance holds null here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "bonusDetails", Required = Newtonsoft.Json.Required.Default)]
        public List<BonusDetails> bonusDetails {get;set;}
    }
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InviteFriendBonusPopup : AbstractPopup
    {
         public InviteFriendBonusPopup() : base(2097322, default, default) {}
        /// <summary>
        /// As an int this bonusAmt holds at most 2,147,483,647, so a value above that sent under
        /// this key will not fit, unlike the long bonusAmt in InviteBounsResponse.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "bonusAmt", Required = Newtonsoft.Json.Required.Default)]
        public int bonusAmt {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "receiverNames", Required = Newtonsoft.Json.Required.Default)]
        public List<string> receiverNames {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "status", Required = Newtonsoft.Json.Required.Default)]
        public int status {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "previousChips", Required = Newtonsoft.Json.Required.Default)]
        public long previousChips {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "multipliter", Required = Newtonsoft.Json.Required.Default)]
        public double multipliter {get;set;}
    }
    /// <summary>
    /// Uses the key bonusAmount, not bonusAmt as in the other invite types, so the two are separate
    /// JSON fields.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class InviteFriendPopUpStatus : AbstractPopup
    {
         public InviteFriendPopUpStatus() : base(2097253, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "popUpStatus", Required = Newtonsoft.Json.Required.Default)]
        public int popUpStatus {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "bonusAmount", Required = Newtonsoft.Json.Required.Default)]
        public long bonusAmount {get;set;}
    }
    /// <summary>
    /// Holds product ids as plain ints in a list; LobbyItemList has the same shape under the key
    /// itemId.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class IOSProductId : AbstractMessage
    {
         public IOSProductId() : base(2097303, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "productId", Required = Newtonsoft.Json.Required.Default)]
        public List<int> productId {get;set;}
    }
    /// <summary>
    /// Declares no constructor, so C# supplies a parameterless one that calls BroadcastCriteria's
    /// parameterless constructor; unlike the other classes it passes no id of its own, and
    /// BroadcastCriteria must keep an accessible parameterless constructor for this to compile.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class JackpotBroadcastCriteria : BroadcastCriteria
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "fbUid", Required = Newtonsoft.Json.Required.Default)]
        public long fbUid {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "premium", Required = Newtonsoft.Json.Required.Default)]
        public bool premium {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "fixedLimit", Required = Newtonsoft.Json.Required.Default)]
        public bool fixedLimit {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "playerImageUrl", Required = Newtonsoft.Json.Required.Default)]
        public string playerImageUrl {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "templateId", Required = Newtonsoft.Json.Required.Default)]
        public int templateId {get;set;}
    }
    /// <summary>
    /// isGuest and facebookID sit side by side; nothing here ties a guest flag to a zero or
    /// non-zero facebookID.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class JackpotWinnerDetails : AbstractMessage
    {
         public JackpotWinnerDetails() : base(2097399, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "name", Required = Newtonsoft.Json.Required.Default)]
        public string name {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "isGuest", Required = Newtonsoft.Json.Required.Default)]
        public bool isGuest {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "jackpotAmtWon", Required = Newtonsoft.Json.Required.Default)]
        public long jackpotAmtWon {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "facebookID", Required = Newtonsoft.Json.Required.Default)]
        public long facebookID {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "avatarName", Required = Newtonsoft.Json.Required.Default)]
        public string avatarName {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "avatarImage", Required = Newtonsoft.Json.Required.Default)]
        public string avatarImage {get;set;}
    }
    /// <summary>
    /// A single id/name pair that is also used as the element type of LanguageDetailsList.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LanguageDetails : AbstractMessage
    {
         public LanguageDetails() : base(2097252, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "id", Required = Newtonsoft.Json.Required.Default)]
        public int id {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "name", Required = Newtonsoft.Json.Required.Default)]
        public string name {get;set;}
    }
    /// <summary>
    /// LanguageDetailsList has id 2097251 and its element type LanguageDetails has 2097252; both
    /// are full messages.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LanguageDetailsList : AbstractMessage
    {
         public LanguageDetailsList() : base(2097251, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "langDetailsList", Required = Newtonsoft.Json.Required.Default)]
        public List<LanguageDetails> langDetailsList {get;set;}
    }
    /// <summary>
    /// chipsBal is a long while noOfGamePlayed is an int, so the game count is limited to int
    /// range.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LeaderBoardsFriendsDetail : AbstractMessage
    {
         public LeaderBoardsFriendsDetail() : base(2097249, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "fbuid", Required = Newtonsoft.Json.Required.Default)]
        public long fbuid {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "name", Required = Newtonsoft.Json.Required.Default)]
        public string name {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "chipsBal", Required = Newtonsoft.Json.Required.Default)]
        public long chipsBal {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "noOfGamePlayed", Required = Newtonsoft.Json.Required.Default)]
        public int noOfGamePlayed {get;set;}
    }
    /// <summary>
    /// Has no properties of its own; all it contributes is its id passed to AbstractPopup.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LikePopup : AbstractPopup
    {
         public LikePopup() : base(2097261, default, default) {}
    }
    /// <summary>
    /// Holds two threshold/current pairs, one for FB ids and one for device ids, as plain ints; no
    /// code in this class compares a current count with its threshold or derives isLoginAllowed
    /// from them.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LimitFBDetails : AbstractMessage
    {
         public LimitFBDetails() : base(2097378, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "isLoginAllowed", Required = Newtonsoft.Json.Required.Default)]
        public bool isLoginAllowed {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "thresholdValueFB", Required = Newtonsoft.Json.Required.Default)]
        public int thresholdValueFB {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "thresholdDeviceID", Required = Newtonsoft.Json.Required.Default)]
        public int thresholdDeviceID {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "currentDeviceIDCount", Required = Newtonsoft.Json.Required.Default)]
        public int currentDeviceIDCount {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "currentFBIDCount", Required = Newtonsoft.Json.Required.Default)]
        public int currentFBIDCount {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "textId", Required = Newtonsoft.Json.Required.Default)]
        public int textId {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "text", Required = Newtonsoft.Json.Required.Default)]
        public string text {get;set;}
        /// <summary>
        /// imageURL uses capital URL in its key, unlike playerImageUrl in JackpotBroadcastCriteria,
        /// so the two keys are not interchangeable.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "imageURL", Required = Newtonsoft.Json.Required.Default)]
        public string imageURL {get;set;}
        /// <summary>First login response flag</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "firstLogin", Required = Newtonsoft.Json.Required.Default)]
        public bool firstLogin {get;set;}
    }
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LobbyItemList : AbstractMessage
    {
         public LobbyItemList() : base(2097304, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "itemId", Required = Newtonsoft.Json.Required.Default)]
        public List<int> itemId {get;set;}
    }
    /// <summary>
    /// The lottery number is a string while the ticket number is a long, so lotterNo may carry
    /// non-numeric text that ticketNumber cannot.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LotteryCount : AbstractMessage
    {
         public LotteryCount() : base(2097270, default, default) {}
        /// <summary>Lottery id</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lid", Required = Newtonsoft.Json.Required.Default)]
        public int lid {get;set;}
        /// <summary>Lottery number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotterNo", Required = Newtonsoft.Json.Required.Default)]
        public string lotterNo {get;set;}
        /// <summary>Lottery Count</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotterCnt", Required = Newtonsoft.Json.Required.Default)]
        public int lotterCnt {get;set;}
        /// <summary>Generated ticket number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ticketNumber", Required = Newtonsoft.Json.Required.Default)]
        public long ticketNumber {get;set;}
    }
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LotteryEnable : AbstractMessage
    {
         public LotteryEnable() : base(2097276, default, default) {}
        /// <summary>
        /// A flag and an int count travel together; nothing here forces lotteryCnt to 0 when
        /// lotteryEnabled is false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotteryEnabled", Required = Newtonsoft.Json.Required.Default)]
        public bool lotteryEnabled {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotteryCnt", Required = Newtonsoft.Json.Required.Default)]
        public int lotteryCnt {get;set;}
    }
    /// <summary>
    /// Each entry of lotterywinnerList is a LotteryWinner, itself a message with its own id; a new
    /// instance has the list null and lotterwinner false.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LotteryHistory : AbstractMessage
    {
         public LotteryHistory() : base(2097272, default, default) {}
        /// <summary>lottery winner declared for user</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotterwinner", Required = Newtonsoft.Json.Required.Default)]
        public bool lotterwinner {get;set;}
        /// <summary>list of winner details for user</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotterywinnerList", Required = Newtonsoft.Json.Required.Default)]
        public List<LotteryWinner> lotterywinnerList {get;set;}
    }
    /// <summary>
    /// Shares the lid and lotterNo keys with LotteryCount and LotteryWinner, but counts tickets as
    /// a long here where LotteryCount uses an int lotterCnt.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LotteryPopup : AbstractPopup
    {
         public LotteryPopup() : base(2097268, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "lid", Required = Newtonsoft.Json.Required.Default)]
        public int lid {get;set;}
        /// <summary>lottery number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotterNo", Required = Newtonsoft.Json.Required.Default)]
        public string lotterNo {get;set;}
        /// <summary>result date for lottery winner</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "resultDate", Required = Newtonsoft.Json.Required.Default)]
        public long resultDate {get;set;}
        /// <summary>count of ticket for the lottery</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ticketCnt", Required = Newtonsoft.Json.Required.Default)]
        public long ticketCnt {get;set;}
        /// <summary>
        /// This key is lotteryWinner with a y and capital W, while LotteryHistory uses
        /// lotterwinner, so the two flags are read from different JSON keys.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotteryWinner", Required = Newtonsoft.Json.Required.Default)]
        public bool lotteryWinner {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastlotterytime", Required = Newtonsoft.Json.Required.Default)]
        public long lastlotterytime {get;set;}
        /// <summary>LotteryDuration</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotteryDuration", Required = Newtonsoft.Json.Required.Default)]
        public long lotteryDuration {get;set;}
        /// <summary>image to display for lottery popup in lobby</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "image", Required = Newtonsoft.Json.Required.Default)]
        public string image {get;set;}
        /// <summary>lotteryActive</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotteryActive", Required = Newtonsoft.Json.Required.Default)]
        public bool lotteryActive {get;set;}
    }
    /// <summary>
    /// Used both as a message on its own and as the element type of
    /// LotteryHistory.lotterywinnerList.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LotteryWinner : AbstractMessage
    {
         public LotteryWinner() : base(2097273, default, default) {}
        /// <summary>User name</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "name", Required = Newtonsoft.Json.Required.Default)]
        public string name {get;set;}
        /// <summary>User fbid</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fbid", Required = Newtonsoft.Json.Required.Default)]
        public long fbid {get;set;}
        /// <summary>lottery number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lotterNo", Required = Newtonsoft.Json.Required.Default)]
        public string lotterNo {get;set;}
        /// <summary>ticket no generated for the respective player.</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ticketNo", Required = Newtonsoft.Json.Required.Default)]
        public long ticketNo {get;set;}
        /// <summary>Prize name to claim during lottery result declaration</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "prizeName", Required = Newtonsoft.Json.Required.Default)]
        public string prizeName {get;set;}
        /// <summary>winner position</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "winnerposition", Required = Newtonsoft.Json.Required.Default)]
        public int winnerposition {get;set;}
        /// <summary>Result publish status</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isResultPublish", Required = Newtonsoft.Json.Required.Default)]
        public bool isResultPublish {get;set;}
        /// <summary>Image to display during lottery result</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "image", Required = Newtonsoft.Json.Required.Default)]
        public string image {get;set;}
        /// <summary>lid</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lid", Required = Newtonsoft.Json.Required.Default)]
        public int lid {get;set;}
        /// <summary>
        /// A nested ProductDetails object that stays null on a new instance until it is set or
        /// present in the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "productDetails", Required = Newtonsoft.Json.Required.Default)]
        public ProductDetails productDetails {get;set;}
    }
    /// <summary>
    /// statusPoints and maxStatusPoints are independent ints; nothing here keeps statusPoints at or
    /// below maxStatusPoints, and both start at 0.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LoyaltyBenefitInfo : AbstractMessage
    {
         public LoyaltyBenefitInfo() : base(2097332, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "benefitInformation", Required = Newtonsoft.Json.Required.Default)]
        public List<BenefitInfo> benefitInformation {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "statusPoints", Required = Newtonsoft.Json.Required.Default)]
        public int statusPoints {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "maxStatusPoints", Required = Newtonsoft.Json.Required.Default)]
        public int maxStatusPoints {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "currentClubId", Required = Newtonsoft.Json.Required.Default)]
        public int currentClubId {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "futureClubId", Required = Newtonsoft.Json.Required.Default)]
        public int futureClubId {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "benefitImage", Required = Newtonsoft.Json.Required.Default)]
        public string benefitImage {get;set;}
        /// <summary>
        /// The same customTag key appears in LoyaltyBenefitInfoReq, so a value sent in the request
        /// can be carried back in this reply under the same name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "customTag", Required = Newtonsoft.Json.Required.Default)]
        public string customTag {get;set;}
    }
    /// <summary>
    /// Request side of the loyalty benefit exchange, id 2097330; the reply type LoyaltyBenefitInfo
    /// uses 2097332.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LoyaltyBenefitInfoReq : AbstractMessage
    {
         public LoyaltyBenefitInfoReq() : base(2097330, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "gid", Required = Newtonsoft.Json.Required.Default)]
        public int gid {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "customTag", Required = Newtonsoft.Json.Required.Default)]
        public string customTag {get;set;}
    }
    /// <summary>
    /// minSP and maxSP bound a club's range only by convention; nothing here checks that minSP is
    /// at most maxSP.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LoyaltyClubsDetails : AbstractMessage
    {
         public LoyaltyClubsDetails() : base(2097327, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "gid", Required = Newtonsoft.Json.Required.Default)]
        public int gid {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "clubId", Required = Newtonsoft.Json.Required.Default)]
        public int clubId {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "chips", Required = Newtonsoft.Json.Required.Default)]
        public long chips {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "hammers", Required = Newtonsoft.Json.Required.Default)]
        public int hammers {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "minSP", Required = Newtonsoft.Json.Required.Default)]
        public int minSP {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "maxSP", Required = Newtonsoft.Json.Required.Default)]
        public int maxSP {get;set;}
    }
    /// <summary>
    /// Aggregates the loyalty setup for one gid: a list of LoyaltyMilestones, a list of
    /// LoyaltyClubsDetails under the key levelUpdateInfo, and store multipliers; each nested
    /// element also carries its own gid, which nothing here checks against this one.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LoyaltyConfigDetails : AbstractMessage
    {
         public LoyaltyConfigDetails() : base(2097329, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "gid", Required = Newtonsoft.Json.Required.Default)]
        public int gid {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "milestones", Required = Newtonsoft.Json.Required.Default)]
        public List<LoyaltyMilestones> milestones {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "levelUpdateInfo", Required = Newtonsoft.Json.Required.Default)]
        public List<LoyaltyClubsDetails> levelUpdateInfo {get;set;}
        /// <summary>
        /// Kept as a single string; any splitting or parsing of the timers is left to whoever reads
        /// it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "remainderTimers", Required = Newtonsoft.Json.Required.Default)]
        public string remainderTimers {get;set;}
        /// <summary>Store Multiplier Details</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "storeMultiplierInfo", Required = Newtonsoft.Json.Required.Default)]
        public List<StoreLPMultiplier> storeMultiplierInfo {get;set;}
    }
    /// <summary>
    /// Despite its name it derives from AbstractMessage, not AbstractPopup, so it does not count as
    /// an AbstractPopup where that base type is expected.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LoyaltyIntroPopup : AbstractMessage
    {
         public LoyaltyIntroPopup() : base(2097326, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "chips", Required = Newtonsoft.Json.Required.Default)]
        public long chips {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "forceToken", Required = Newtonsoft.Json.Required.Default)]
        public long forceToken {get;set;}
        /// <summary>
        /// statusPoint here is a long under a singular key, while LoyaltyBenefitInfo has an int
        /// statusPoints, so the two do not share a key or a range.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "statusPoint", Required = Newtonsoft.Json.Required.Default)]
        public long statusPoint {get;set;}
    }
    /// <summary>
    /// Used as the element type of LoyaltyConfigDetails.milestones.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LoyaltyMilestones : AbstractMessage
    {
         public LoyaltyMilestones() : base(2097328, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "gid", Required = Newtonsoft.Json.Required.Default)]
        public int gid {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "clubId", Required = Newtonsoft.Json.Required.Default)]
        public int clubId {get;set;}
        /// <summary>
        /// Here milestones is a single int, while LoyaltyConfigDetails uses the same key for a list
        /// of LoyaltyMilestones; the JSON shape depends on which type reads it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "milestones", Required = Newtonsoft.Json.Required.Default)]
        public int milestones {get;set;}
    }
    /// <summary>
    /// A claim request carrying only the game id; the LpH prefix stands as written.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class LpHBetAmountClaimRequest : AbstractMessage
    {
         public LpHBetAmountClaimRequest() : base(2097333, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "gameId", Required = Newtonsoft.Json.Required.Default)]
        public int gameId {get;set;}
    }
    /// <summary>
    /// Three timing values held as raw longs; this class sets no unit and checks no order among
    /// bonusStarttime, playNowtime and claimTimer.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))] public class MegaBonusNotifDetails : AbstractMessage
    {
         public MegaBonusNotifDetails() : base(2097400, default, default) {}
        [Newtonsoft.Json.JsonProperty(PropertyName = "bonusStarttime", Required = Newtonsoft.Json.Required.Default)]
        public long bonusStarttime {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "playNowtime", Required = Newtonsoft.Json.Required.Default)]
        public long playNowtime {get;set;}
        [Newtonsoft.Json.JsonProperty(PropertyName = "claimTimer", Required = Newtonsoft.Json.Required.Default)]
        public long claimTimer {get;set;}
    }
}
