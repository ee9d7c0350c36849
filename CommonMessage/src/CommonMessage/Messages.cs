/*
 * Declares the message classes exchanged over JSON for predefined messages, private tables,
 * prizes, store products and promotions, quizzes, rebuys, coupons, registration keys, inbox
 * requests, returning bonuses and rummy conditions. Each class fixes its own MessageConstants type
 * value in the AbstractMessage or AbstractPopup base through a parameterless constructor, passing
 * 0L for the two long arguments, and exposes auto-properties whose JSON keys are fixed by
 * JsonProperty. Every class carries a class-level JsonConverter attribute naming JavaWrapper, so
 * Newtonsoft.Json routes that type to the converter wherever it appears, including inside lists or
 * as a property of another message. The classes hold no logic and share no state.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CommonMessage{
    /// <summary>
    /// The class-level attribute makes Newtonsoft.Json use JavaWrapper instead of its default
    /// object handling whenever a PredefinedMsgRequest is read or written, whether it is the
    /// top-level value or nested; the same attribute recurs on every class below.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class PredefinedMsgRequest : AbstractMessage {
        /// <summary>
        /// The constructor takes no arguments yet fixes the message type to PREDEFINEDMSGREQUEST,
        /// so callers never choose it; the two 0L values go to the base unchanged, and the same
        /// pattern repeats in every class.
        /// </summary>
        public PredefinedMsgRequest() : 
        base(MessageConstants.PREDEFINEDMSGREQUEST,0L,0L){
        }
        /// <summary>
        /// Required.Default lets this key be absent or null in JSON; if nothing assigns the
        /// property, it keeps the int default of 0, so a 0 cannot be told apart from a missing
        /// value.
        /// </summary>
        [JsonProperty(PropertyName = "messageId", Required = Required.Default)]
        public int messageId { get; set; }
        /// <summary>
        /// A string property starts as null, so any code reading a request built without appVersion
        /// must handle null.
        /// </summary>
        [JsonProperty(PropertyName = "appVersion", Required = Required.Default)]
        public string appVersion { get; set; }
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }
        [JsonProperty(PropertyName = "loginChannel", Required = Required.Default)]
        public int loginChannel { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class PredefinedMsgResponse : AbstractMessage {
        public PredefinedMsgResponse() : 
        base(MessageConstants.PREDEFINEDMSGRESPONSE,0L,0L){
        }
        /// <summary>
        /// The constructor does not create this list, so a new response, or one whose key was never
        /// assigned, holds null rather than an empty list.
        /// </summary>
        [JsonProperty(PropertyName = "msgDetails", Required = Required.Default)]
        public List<MessageDetails> msgDetails { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class PreferredLanguage : AbstractMessage {
        public PreferredLanguage() : 
        base(MessageConstants.PREFERREDLANGUAGE,0L,0L){
        }
        [JsonProperty(PropertyName = "id", Required = Required.Default)]
        public int id { get; set; }
        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; }
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class PrivateTableCreate : AbstractMessage {
        public PrivateTableCreate() : 
        base(MessageConstants.PRIVATETABLECREATE,0L,0L){
        }
        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; }
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class PrivateTableCreateResponse : AbstractMessage {
        public PrivateTableCreateResponse() : 
        base(MessageConstants.PRIVATETABLECREATERESPONSE,0L,0L){
        }
        /// <summary>
        /// code is a long, so values up to 9,223,372,036,854,775,807 fit; keyValue is a separate
        /// string and is null until set.
        /// </summary>
        [JsonProperty(PropertyName = "code", Required = Required.Default)]
        public long code { get; set; }
        [JsonProperty(PropertyName = "keyValue", Required = Required.Default)]
        public string keyValue { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class PrivateTableStatus : AbstractMessage {
        public PrivateTableStatus() : 
        base(MessageConstants.PRIVATETABLESTATUS,0L,0L){
        }
        /// <summary>
        /// status is a plain int rather than an enum, so any int received is stored without range
        /// checks here.
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }
        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; }
        [JsonProperty(PropertyName = "errMsg", Required = Required.Default)]
        public string errMsg { get; set; }
        [JsonProperty(PropertyName = "shortUrl", Required = Required.Default)]
        public string shortUrl { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class PrizeDetails : AbstractMessage {
        public PrizeDetails() : 
        base(MessageConstants.PRIZEDETAILS,0L,0L){
        }
        /// <summary>
        /// rank is a string, so any ordering by it is textual: "10" sorts before "2" unless the
        /// caller parses it first.
        /// </summary>
        [JsonProperty(PropertyName = "rank", Required = Required.Default)]
        public string rank { get; set; }
        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; }
        [JsonProperty(PropertyName = "imageUrl", Required = Required.Default)]
        public string imageUrl { get; set; }
        /// <summary>
        /// Nothing here keeps chipTypes and chipValues the same length; code that pairs them by
        /// index must check both counts, for example three types against two values.
        /// </summary>
        [JsonProperty(PropertyName = "chipTypes", Required = Required.Default)]
        public List<int> chipTypes { get; set; }
        [JsonProperty(PropertyName = "chipValues", Required = Required.Default)]
        public List<long> chipValues { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ProductDetails : AbstractMessage {
        public ProductDetails() : 
        base(MessageConstants.PRODUCTDETAILS,0L,0L){
        }
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public int productId { get; set; }
        [JsonProperty(PropertyName = "productName", Required = Required.Default)]
        public string productName { get; set; }
        [JsonProperty(PropertyName = "image", Required = Required.Default)]
        public string image { get; set; }
        /// <summary>
        /// image and image1 are separate keys; image1 is not computed from image and may be set on
        /// its own.
        /// </summary>
        [JsonProperty(PropertyName = "image1", Required = Required.Default)]
        public string image1 { get; set; }
        [JsonProperty(PropertyName = "rewardPoint", Required = Required.Default)]
        public long rewardPoint { get; set; }
        [JsonProperty(PropertyName = "tag", Required = Required.Default)]
        public int tag { get; set; }
        /// <summary>
        /// price is an int here, while ProductValue declares price as a float, so values moved
        /// between the two types need an explicit conversion.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public int price { get; set; }
        [JsonProperty(PropertyName = "availableCnt", Required = Required.Default)]
        public int availableCnt { get; set; }
        /// <summary>
        /// priority is a float with about seven significant digits; for example, a priority of
        /// 16777217 would read back as 16777216.
        /// </summary>
        [JsonProperty(PropertyName = "priority", Required = Required.Default)]
        public float priority { get; set; }
        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header { get; set; }
        [JsonProperty(PropertyName = "description", Required = Required.Default)]
        public string description { get; set; }
        /// <summary>
        /// The key termsconditions is written all in lowercase and must be matched exactly as
        /// written.
        /// </summary>
        [JsonProperty(PropertyName = "termsconditions", Required = Required.Default)]
        public string termsconditions { get; set; }
        [JsonProperty(PropertyName = "productImageLink", Required = Required.Default)]
        public string productImageLink { get; set; }
        [JsonProperty(PropertyName = "categoryId", Required = Required.Default)]
        public int categoryId { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ProductDetailsPopup : AbstractMessage {
        public ProductDetailsPopup() : 
        base(MessageConstants.PRODUCTDETAILSPOPUP,0L,0L){
        }
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public int productId { get; set; }
        [JsonProperty(PropertyName = "productName", Required = Required.Default)]
        public string productName { get; set; }
        [JsonProperty(PropertyName = "productImage", Required = Required.Default)]
        public string productImage { get; set; }
        /// <summary>
        /// fbuid is a long, wide enough for values above int's limit of 2,147,483,647.
        /// </summary>
        [JsonProperty(PropertyName = "fbuid", Required = Required.Default)]
        public long fbuid { get; set; }
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public int price { get; set; }
        [JsonProperty(PropertyName = "fbname", Required = Required.Default)]
        public string fbname { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ProductValue : AbstractMessage {
        public ProductValue() : 
        base(MessageConstants.PRODUCTVALUE,0L,0L){
        }
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public int productId { get; set; }
        /// <summary>
        /// price and priceToStrike are floats, so a value such as 0.1 is held as the nearest binary
        /// fraction; comparing the two should allow for rounding rather than rely on exact
        /// equality.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public float price { get; set; }
        [JsonProperty(PropertyName = "priceToStrike", Required = Required.Default)]
        public float priceToStrike { get; set; }
        /// <summary>
        /// bestBuy defaults to false, so an unset message reads as not flagged.
        /// </summary>
        [JsonProperty(PropertyName = "bestBuy", Required = Required.Default)]
        public bool bestBuy { get; set; }
        [JsonProperty(PropertyName = "quantity", Required = Required.Default)]
        public int quantity { get; set; }
        [JsonProperty(PropertyName = "url", Required = Required.Default)]
        public string url { get; set; }
        [JsonProperty(PropertyName = "powerChipQuantity", Required = Required.Default)]
        public int powerChipQuantity { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class PromotionalStoreMessage : AbstractMessage {
        public PromotionalStoreMessage() : 
        base(MessageConstants.PROMOTIONALSTOREMESSAGE,0L,0L){
        }
        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header { get; set; }
        [JsonProperty(PropertyName = "message", Required = Required.Default)]
        public string message { get; set; }
        /// <summary>
        /// autoClose and duration are both longs with no unit stated in this code; nothing checks
        /// that either is non-negative.
        /// </summary>
        [JsonProperty(PropertyName = "autoClose", Required = Required.Default)]
        public long autoClose { get; set; }
        [JsonProperty(PropertyName = "duration", Required = Required.Default)]
        public long duration { get; set; }
        [JsonProperty(PropertyName = "graphicId", Required = Required.Default)]
        public int graphicId { get; set; }
        [JsonProperty(PropertyName = "leftMessage", Required = Required.Default)]
        public string leftMessage { get; set; }
        /// <summary>
        /// The JSON key is rightessage, spelled exactly as the property is; the key string must
        /// stay as written for JSON to map onto this property.
        /// </summary>
        [JsonProperty(PropertyName = "rightessage", Required = Required.Default)]
        public string rightessage { get; set; }
        /// <summary>
        /// enablePopup is an int rather than a bool, so any int value, not just 0 or 1, is stored
        /// as received.
        /// </summary>
        [JsonProperty(PropertyName = "enablePopup", Required = Required.Default)]
        public int enablePopup { get; set; }
        [JsonProperty(PropertyName = "fullMessage", Required = Required.Default)]
        public string fullMessage { get; set; }
        [JsonProperty(PropertyName = "sticker", Required = Required.Default)]
        public string sticker { get; set; }
        [JsonProperty(PropertyName = "dealName", Required = Required.Default)]
        public string dealName { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizAutoPopup : AbstractPopup {
        public QuizAutoPopup() : 
        base(MessageConstants.QUIZAUTOPOPUP,0L,0L){
        }
        [JsonProperty(PropertyName = "rateUs", Required = Required.Default)]
        public string rateUs { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizFeatureInfo : AbstractMessage {
        public QuizFeatureInfo() : 
        base(MessageConstants.QUIZFEATUREINFO,0L,0L){
        }
        [JsonProperty(PropertyName = "isFirstTimeQuiz", Required = Required.Default)]
        public bool isFirstTimeQuiz { get; set; }
        [JsonProperty(PropertyName = "maxWinningAmount", Required = Required.Default)]
        public long maxWinningAmount { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizFeatureProperties : AbstractMessage {
        public QuizFeatureProperties() : 
        base(MessageConstants.QUIZFEATUREPROPERTIES,0L,0L){
        }
        /// <summary>
        /// No check ties questionCount or selectedOption to maxQuestionNumber; a questionCount of
        /// 12 against a maximum of 10 is stored as given.
        /// </summary>
        [JsonProperty(PropertyName = "questionCount", Required = Required.Default)]
        public int questionCount { get; set; }
        [JsonProperty(PropertyName = "maxQuestionNumber", Required = Required.Default)]
        public int maxQuestionNumber { get; set; }
        [JsonProperty(PropertyName = "selectedOption", Required = Required.Default)]
        public int selectedOption { get; set; }
        [JsonProperty(PropertyName = "questionUrl", Required = Required.Default)]
        public string questionUrl { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizFeatureRequest : AbstractMessage {
        public QuizFeatureRequest() : 
        base(MessageConstants.QUIZFEATUREREQUEST,0L,0L){
        }
        /// <summary>
        /// The key quizFeatureprops has a lowercase p and must match the JSON letter for letter;
        /// the property is null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "quizFeatureprops", Required = Required.Default)]
        public QuizFeatureProperties quizFeatureprops { get; set; }
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizFeatureResponse : AbstractMessage {
        public QuizFeatureResponse() : 
        base(MessageConstants.QUIZFEATURERESPONSE,0L,0L){
        }
        /// <summary>
        /// Same key and type as in QuizFeatureRequest, so one QuizFeatureProperties instance can be
        /// placed in either message.
        /// </summary>
        [JsonProperty(PropertyName = "quizFeatureprops", Required = Required.Default)]
        public QuizFeatureProperties quizFeatureprops { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizResult : AbstractMessage {
        public QuizResult() : 
        base(MessageConstants.QUIZRESULT,0L,0L){
        }
        [JsonProperty(PropertyName = "imageName", Required = Required.Default)]
        public string imageName { get; set; }
        [JsonProperty(PropertyName = "content", Required = Required.Default)]
        public string content { get; set; }
        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header { get; set; }
        [JsonProperty(PropertyName = "url", Required = Required.Default)]
        public string url { get; set; }
        /// <summary>
        /// earnChips and timer are longs; timer carries no unit in this code.
        /// </summary>
        [JsonProperty(PropertyName = "earnChips", Required = Required.Default)]
        public long earnChips { get; set; }
        [JsonProperty(PropertyName = "timer", Required = Required.Default)]
        public long timer { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizResultRequest : AbstractMessage {
        public QuizResultRequest() : 
        base(MessageConstants.QUIZRESULTREQUEST,0L,0L){
        }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class QuizResultResponse : AbstractMessage {
        public QuizResultResponse() : 
        base(MessageConstants.QUIZRESULTRESPONSE,0L,0L){
        }
        /// <summary>
        /// Nests a QuizResult, itself an AbstractMessage with its own converter attribute; it is
        /// null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "quizResult", Required = Required.Default)]
        public QuizResult quizResult { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RatePopup : AbstractPopup {
        public RatePopup() : 
        base(MessageConstants.RATEPOPUP,0L,0L){
        }
        [JsonProperty(PropertyName = "image", Required = Required.Default)]
        public string image { get; set; }
        [JsonProperty(PropertyName = "newRates", Required = Required.Default)]
        public bool newRates { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ReBuyRequest : AbstractMessage {
        public ReBuyRequest() : 
        base(MessageConstants.REBUYREQUEST,0L,0L){
        }
        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; }
        /// <summary>
        /// chipBal and entryFee are not compared here; a request whose entryFee exceeds chipBal is
        /// still built as given.
        /// </summary>
        [JsonProperty(PropertyName = "chipBal", Required = Required.Default)]
        public long chipBal { get; set; }
        [JsonProperty(PropertyName = "entryFee", Required = Required.Default)]
        public long entryFee { get; set; }
        [JsonProperty(PropertyName = "rebuyChipType", Required = Required.Default)]
        public int rebuyChipType { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ReBuyResponse : AbstractMessage {
        public ReBuyResponse() : 
        base(MessageConstants.REBUYRESPONSE,0L,0L){
        }
        /// <summary>
        /// status is a bool here but an int in RedeemCouponRes and PrivateTableStatus, so code that
        /// handles status across these types has to convert between them.
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public bool status { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RedeemCouponReq : AbstractMessage {
        public RedeemCouponReq() : 
        base(MessageConstants.REDEEMCOUPONREQ,0L,0L){
        }
        /// <summary>
        /// couponCode is null until set; no format or length is enforced by this class.
        /// </summary>
        [JsonProperty(PropertyName = "couponCode", Required = Required.Default)]
        public string couponCode { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RedeemCouponRes : AbstractMessage {
        public RedeemCouponRes() : 
        base(MessageConstants.REDEEMCOUPONRES,0L,0L){
        }
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public long chips { get; set; }
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RegKeyUpdateRequest : AbstractMessage {
        public RegKeyUpdateRequest() : 
        base(MessageConstants.REGKEYUPDATEREQUEST,0L,0L){
        }
        /// <summary>
        /// Pairs a gid with a regKey string; gid defaults to 0 and regKey to null.
        /// </summary>
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }
        [JsonProperty(PropertyName = "regKey", Required = Required.Default)]
        public string regKey { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RequestInboxDetails : AbstractMessage {
        public RequestInboxDetails() : 
        base(MessageConstants.REQUESTINBOXDETAILS,0L,0L){
        }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RequestPlayerInboxCnt : AbstractMessage {
        public RequestPlayerInboxCnt() : 
        base(MessageConstants.REQUESTPLAYERINBOXCNT,0L,0L){
        }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ReturningBonusClaimRequest : AbstractMessage {
        public ReturningBonusClaimRequest() : 
        base(MessageConstants.RETURNINGBONUSCLAIMREQUEST,0L,0L){
        }
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }
        [JsonProperty(PropertyName = "appType", Required = Required.Default)]
        public int appType { get; set; }
        /// <summary>
        /// dayCounter is a long here, while ReturningBonusInfo and ReturningBonusResponse declare
        /// it as int; copying a claim value into them needs an explicit cast, which wraps for
        /// values above 2,147,483,647.
        /// </summary>
        [JsonProperty(PropertyName = "dayCounter", Required = Required.Default)]
        public long dayCounter { get; set; }
        [JsonProperty(PropertyName = "bonusChips", Required = Required.Default)]
        public long bonusChips { get; set; }
        [JsonProperty(PropertyName = "bonusHammers", Required = Required.Default)]
        public int bonusHammers { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ReturningBonusInfo : AbstractMessage {
        public ReturningBonusInfo() : 
        base(MessageConstants.RETURNINGBONUSINFO,0L,0L){
        }
        /// <summary>
        /// dayCounter, bonusChips and bonusHammers repeat the claim request's keys, so the same
        /// JSON key names appear across all three returning-bonus classes.
        /// </summary>
        [JsonProperty(PropertyName = "dayCounter", Required = Required.Default)]
        public int dayCounter { get; set; }
        [JsonProperty(PropertyName = "bonusChips", Required = Required.Default)]
        public long bonusChips { get; set; }
        [JsonProperty(PropertyName = "bonusHammers", Required = Required.Default)]
        public int bonusHammers { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class ReturningBonusResponse : AbstractMessage {
        public ReturningBonusResponse() : 
        base(MessageConstants.RETURNINGBONUSRESPONSE,0L,0L){
        }
        [JsonProperty(PropertyName = "dayCounter", Required = Required.Default)]
        public int dayCounter { get; set; }
        /// <summary>
        /// Holds a list of ReturningBonusInfo, each element handled by JavaWrapper; the list is
        /// null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "returningBonusInfo", Required = Required.Default)]
        public List<ReturningBonusInfo> returningBonusInfo { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardStoreDetails : AbstractMessage {
        public RewardStoreDetails() : 
        base(MessageConstants.REWARDSTOREDETAILS,0L,0L){
        }
        /// <summary>
        /// Holds a list of ProductDetails; it is null rather than empty when never set.
        /// </summary>
        [JsonProperty(PropertyName = "productDetails", Required = Required.Default)]
        public List<ProductDetails> productDetails { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardWinnerBroadCastPopup : AbstractPopup {
        public RewardWinnerBroadCastPopup() : 
        base(MessageConstants.REWARDWINNERBROADCASTPOPUP,0L,0L){
        }
        [JsonProperty(PropertyName = "otherWon", Required = Required.Default)]
        public int otherWon { get; set; }
        /// <summary>
        /// rewardStore is a float, while otherWon is an int; productIdList holds
        /// ProductDetailsPopup values despite its name, not plain ids.
        /// </summary>
        [JsonProperty(PropertyName = "rewardStore", Required = Required.Default)]
        public float rewardStore { get; set; }
        [JsonProperty(PropertyName = "productIdList", Required = Required.Default)]
        public List<ProductDetailsPopup> productIdList { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RummyHSCondDet : AbstractMessage {
        public RummyHSCondDet() : 
        base(MessageConstants.RUMMYHSCONDDET,0L,0L){
        }
        [JsonProperty(PropertyName = "tableType", Required = Required.Default)]
        public int tableType { get; set; }
        /// <summary>
        /// path is an int whose values are not restricted by this class.
        /// </summary>
        [JsonProperty(PropertyName = "path", Required = Required.Default)]
        public int path { get; set; }
        /// <summary>
        /// No check keeps minChips at or below maxChips, or minGamePlayed at or below
        /// maxGamePlayed; all four values are stored as sent.
        /// </summary>
        [JsonProperty(PropertyName = "minChips", Required = Required.Default)]
        public long minChips { get; set; }
        [JsonProperty(PropertyName = "maxChips", Required = Required.Default)]
        public long maxChips { get; set; }
        [JsonProperty(PropertyName = "minGamePlayed", Required = Required.Default)]
        public int minGamePlayed { get; set; }
        [JsonProperty(PropertyName = "maxGamePlayed", Required = Required.Default)]
        public int maxGamePlayed { get; set; }
        /// <summary>
        /// override is a C# keyword, so the property is named overrideValue while PropertyName
        /// keeps the JSON key as override; renaming the property leaves the JSON unchanged, but
        /// changing PropertyName does not.
        /// </summary>
        [JsonProperty(PropertyName = "override", Required = Required.Default)]
        public bool overrideValue { get; set; }
        [JsonProperty(PropertyName = "isStakeShown", Required = Required.Default)]
        public bool isStakeShown { get; set; }
        [JsonProperty(PropertyName = "noOfGames", Required = Required.Default)]
        public int noOfGames { get; set; }
        [JsonProperty(PropertyName = "gamesPlayed", Required = Required.Default)]
        public int gamesPlayed { get; set; }
        [JsonProperty(PropertyName = "bonus", Required = Required.Default)]
        public long bonus { get; set; }
        [JsonProperty(PropertyName = "chipIcon", Required = Required.Default)]
        public string chipIcon { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RummyHSCondList : AbstractMessage {
        public RummyHSCondList() : 
        base(MessageConstants.RUMMYHSCONDLIST,0L,0L){
        }
        /// <summary>
        /// Each RummyHSCondDet element in getAllTemplate goes through JavaWrapper, because that
        /// class carries its own converter attribute.
        /// </summary>
        [JsonProperty(PropertyName = "getAllTemplate", Required = Required.Default)]
        public List<RummyHSCondDet> getAllTemplate { get; set; }
        /// <summary>
        /// totalTime and timeLeft are separate lists with no enforced length match; pairing
        /// totalTime[2] with timeLeft[2] needs both lists to hold at least three entries.
        /// </summary>
        [JsonProperty(PropertyName = "totalTime", Required = Required.Default)]
        public List<long> totalTime { get; set; }
        [JsonProperty(PropertyName = "timeLeft", Required = Required.Default)]
        public List<long> timeLeft { get; set; }
        [JsonProperty(PropertyName = "rewardButton", Required = Required.Default)]
        public int rewardButton { get; set; }
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class RummyHSNextTemplateIdRequest : AbstractMessage {
        public RummyHSNextTemplateIdRequest() : 
        base(MessageConstants.RUMMYHSNEXTTEMPLATEIDREQUEST,0L,0L){
        }
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }
        /// <summary>
        /// currentPointValue and nextPointValue are independent longs; nothing here requires
        /// nextPointValue to differ from or exceed currentPointValue.
        /// </summary>
        [JsonProperty(PropertyName = "currentPointValue", Required = Required.Default)]
        public long currentPointValue { get; set; }
        [JsonProperty(PropertyName = "nextPointValue", Required = Required.Default)]
        public long nextPointValue { get; set; }
        [JsonProperty(PropertyName = "isMultipleTable", Required = Required.Default)]
        public bool isMultipleTable { get; set; }
    }
}
