/*
 * Carries a flat set of flags, counts, amounts and two strings as one message with a fixed class
 * ID. JavaWrapper writes every readable property under its C# name. As a result, bool, int, long
 * and double members always appear, as false or 0 when unset, while null strings are left out.
 * Reading goes through JavaWrapper.ReadJson, which builds the object with the parameterless
 * constructor and lets Json.NET fill it by the JsonProperty names. Keys absent from the JSON keep
 * their CLR defaults.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// The attribute sends both writing and reading through JavaWrapper. No property here is a
	/// List, so ReadJson's list unwrapping changes nothing and Populate sees the JSON as received.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper ))]
    public class ABFeatures : AbstractMessage
	{
		/// <summary>
		/// ReadJson calls this constructor first, so classID starts at 2097283 and changes only if
		/// the incoming JSON has its own classID key. receiverID and playerID start at 0 in the
		/// same way.
		/// </summary>
		public ABFeatures() : base(2097283, 0, 0) {}

        /// <summary>
        /// Each PropertyName matches the C# name exactly. WriteJson uses pi.Name while Populate
        /// uses PropertyName, so renaming one without the other would make a written key unreadable
        /// on the way back in.
        /// </summary>
        [JsonProperty(PropertyName = "showHelpPopup", Required = Required.Default)]
        public bool showHelpPopup { get; set; }

        [JsonProperty(PropertyName = "isToggleOption", Required = Required.Default)]
        public bool isToggleOption { get; set; }

        /// <summary>
        /// Int members are written even when 0, so the receiver cannot tell an unset value from an
        /// explicit zero.
        /// </summary>
        [JsonProperty(PropertyName = "defaultOption", Required = Required.Default)]
        public int defaultOption { get; set; }

        [JsonProperty(PropertyName = "isTournament", Required = Required.Default)]
        public bool isTournament { get; set; }

        [JsonProperty(PropertyName = "nlVariableBoot", Required = Required.Default)]
        public bool nlVariableBoot { get; set; }

        [JsonProperty(PropertyName = "isBigStoreButton", Required = Required.Default)]
        public bool isBigStoreButton { get; set; }

        [JsonProperty(PropertyName = "isFormatedValue", Required = Required.Default)]
        public bool isFormatedValue { get; set; }

        [JsonProperty(PropertyName = "isMergeStake", Required = Required.Default)]
        public bool isMergeStake { get; set; }

        [JsonProperty(PropertyName = "isExtreamStake", Required = Required.Default)]
        public bool isExtreamStake { get; set; }

        [JsonProperty(PropertyName = "extreamStakePopup", Required = Required.Default)]
        public int extreamStakePopup { get; set; }

        [JsonProperty(PropertyName = "rummyNUJPopup", Required = Required.Default)]
        public int rummyNUJPopup { get; set; }

        [JsonProperty(PropertyName = "saleAnimation", Required = Required.Default)]
        public bool saleAnimation { get; set; }

        /// <summary>
        /// One of the two string members. When null, WriteJson leaves the key out entirely rather
        /// than writing null, and a missing key on read leaves it null again.
        /// </summary>
        [JsonProperty(PropertyName = "feedBackURL", Required = Required.Default)]
        public string feedBackURL { get; set; }

        [JsonProperty(PropertyName = "trnAnimation", Required = Required.Default)]
        public bool trnAnimation { get; set; }

        /// <summary>
        /// JToken.FromObject writes long members as plain JSON integers. Values beyond Int32 range
        /// survive the round trip because Populate reads them back into a long.
        /// </summary>
        [JsonProperty(PropertyName = "salePrize", Required = Required.Default)]
        public long salePrize { get; set; }

        [JsonProperty(PropertyName = "vipdeal", Required = Required.Default)]
        public bool vipdeal { get; set; }

        /// <summary>
        /// Like salePrize, this is a long, so it is never skipped on write; an unset value goes out
        /// as 0.
        /// </summary>
        [JsonProperty(PropertyName = "vipDuration", Required = Required.Default)]
        public long vipDuration { get; set; }

        [JsonProperty(PropertyName = "vipDealEndTime", Required = Required.Default)]
        public long vipDealEndTime { get; set; }

        [JsonProperty(PropertyName = "adsBonusAmt", Required = Required.Default)]
        public long adsBonusAmt { get; set; }

        [JsonProperty(PropertyName = "bootoutPopupType", Required = Required.Default)]
        public int bootoutPopupType { get; set; }

        [JsonProperty(PropertyName = "showGoldChip", Required = Required.Default)]
        public bool showGoldChip { get; set; }

        [JsonProperty(PropertyName = "showForceToken", Required = Required.Default)]
        public bool showForceToken { get; set; }

        [JsonProperty(PropertyName = "loobyAdsDisplay", Required = Required.Default)]
        public int loobyAdsDisplay { get; set; }

        [JsonProperty(PropertyName = "playerType", Required = Required.Default)]
        public int playerType { get; set; }

        [JsonProperty(PropertyName = "videoAdsButton", Required = Required.Default)]
        public int videoAdsButton { get; set; }

        [JsonProperty(PropertyName = "isQuizEnable", Required = Required.Default)]
        public bool isQuizEnable { get; set; }

        [JsonProperty(PropertyName = "isInviteFeatureEnable", Required = Required.Default)]
        public bool isInviteFeatureEnable { get; set; }

        [JsonProperty(PropertyName = "maxNewRateFeedback", Required = Required.Default)]
        public int maxNewRateFeedback { get; set; }

        [JsonProperty(PropertyName = "newRates", Required = Required.Default)]
        public bool newRates { get; set; }

        /// <summary>
        /// The second string member follows the same null rule as feedBackURL. An empty string is
        /// not null, so it is written as "".
        /// </summary>
        [JsonProperty(PropertyName = "storeDealLayout", Required = Required.Default)]
        public string storeDealLayout { get; set; }

        [JsonProperty(PropertyName = "isBRBootSelector", Required = Required.Default)]
        public bool isBRBootSelector { get; set; }

        [JsonProperty(PropertyName = "maxBetsEnabled", Required = Required.Default)]
        public bool maxBetsEnabled { get; set; }

        [JsonProperty(PropertyName = "nlgCountThreshold", Required = Required.Default)]
        public int nlgCountThreshold { get; set; }

        [JsonProperty(PropertyName = "firstPaymentThresholdTime", Required = Required.Default)]
        public long firstPaymentThresholdTime { get; set; }

        [JsonProperty(PropertyName = "totalPurchaseThreshold", Required = Required.Default)]
        public long totalPurchaseThreshold { get; set; }

        [JsonProperty(PropertyName = "loyaltyEnable", Required = Required.Default)]
        public bool loyaltyEnable { get; set; }

        [JsonProperty(PropertyName = "dealsRummyEnable", Required = Required.Default)]
        public bool dealsRummyEnable { get; set; }

        [JsonProperty(PropertyName = "knockoutEnable", Required = Required.Default)]
        public bool knockoutEnable { get; set; }

        [JsonProperty(PropertyName = "forceTokenNUJ", Required = Required.Default)]
        public bool forceTokenNUJ { get; set; }

        [JsonProperty(PropertyName = "forceTokenSale", Required = Required.Default)]
        public bool forceTokenSale { get; set; }

        [JsonProperty(PropertyName = "avatarEnable", Required = Required.Default)]
        public bool avatarEnable { get; set; }

        [JsonProperty(PropertyName = "blogsEnable", Required = Required.Default)]
        public bool blogsEnable { get; set; }

        /// <summary>
        /// Json.NET fills this int from the matching key. If the key is missing, it stays 0 and is
        /// sent back as 0 on the next write.
        /// </summary>
        [JsonProperty(PropertyName = "forceTokenCnt", Required = Required.Default)]
        public int forceTokenCnt { get; set; }

        [JsonProperty(PropertyName = "askToShareLoc", Required = Required.Default)]
        public bool askToShareLoc { get; set; }

        [JsonProperty(PropertyName = "emoticonEnable", Required = Required.Default)]
        public bool emoticonEnable { get; set; }

        [JsonProperty(PropertyName = "isMultiTableEnable", Required = Required.Default)]
        public bool isMultiTableEnable { get; set; }

        [JsonProperty(PropertyName = "forceShowEnable", Required = Required.Default)]
        public bool forceShowEnable { get; set; }

        [JsonProperty(PropertyName = "forceShowPopUp", Required = Required.Default)]
        public bool forceShowPopUp { get; set; }

        [JsonProperty(PropertyName = "isHSPopupEnable", Required = Required.Default)]
        public bool isHSPopupEnable { get; set; }

        [JsonProperty(PropertyName = "isHSBonusEnable", Required = Required.Default)]
        public bool isHSBonusEnable { get; set; }

        [JsonProperty(PropertyName = "sellerChipsEnable", Required = Required.Default)]
        public bool sellerChipsEnable { get; set; }

        [JsonProperty(PropertyName = "rummyHSBonusPopUp", Required = Required.Default)]
        public int rummyHSBonusPopUp { get; set; }

        [JsonProperty(PropertyName = "bankChipAddChips", Required = Required.Default)]
        public bool bankChipAddChips { get; set; }

        [JsonProperty(PropertyName = "bankChipsDisable", Required = Required.Default)]
        public bool bankChipsDisable { get; set; }

        [JsonProperty(PropertyName = "autoRaiseEnabled", Required = Required.Default)]
        public bool autoRaiseEnabled { get; set; }

        [JsonProperty(PropertyName = "autoRaiseMaxSteps", Required = Required.Default)]
        public int autoRaiseMaxSteps { get; set; }

        [JsonProperty(PropertyName = "autoRaiseDialogCount", Required = Required.Default)]
        public int autoRaiseDialogCount { get; set; }

        /// <summary>
        /// Two long members that are written as whole numbers like the other longs; no conversion
        /// happens in this class or in JavaWrapper.
        /// </summary>
        [JsonProperty(PropertyName = "autoRaiseDialogCloseTime", Required = Required.Default)]
        public long autoRaiseDialogCloseTime { get; set; }

        [JsonProperty(PropertyName = "autoRaiseSpeechBubbleCloseTime", Required = Required.Default)]
        public long autoRaiseSpeechBubbleCloseTime { get; set; }

        [JsonProperty(PropertyName = "currencyLocalize", Required = Required.Default)]
        public bool currencyLocalize { get; set; }

        [JsonProperty(PropertyName = "srEnabled", Required = Required.Default)]
        public bool srEnabled { get; set; }

        [JsonProperty(PropertyName = "isChatMute", Required = Required.Default)]
        public bool isChatMute { get; set; }

        [JsonProperty(PropertyName = "subscriptionEnable", Required = Required.Default)]
        public bool subscriptionEnable { get; set; }

        [JsonProperty(PropertyName = "isLinkReferalEnable", Required = Required.Default)]
        public bool isLinkReferalEnable { get; set; }

        /// <summary>
        /// Double members go through Json.NET's default formatting, which keeps a decimal point for
        /// whole numbers, so 2 is written as 2.0.
        /// </summary>
        [JsonProperty(PropertyName = "dollerValue", Required = Required.Default)]
        public double dollerValue { get; set; }

        /// <summary>
        /// A missing key leaves 0.0 here, and WriteJson still sends that 0.0 on the next write,
        /// since value types are never skipped.
        /// </summary>
        [JsonProperty(PropertyName = "exchangeRate", Required = Required.Default)]
        public double exchangeRate { get; set; }

        [JsonProperty(PropertyName = "loyaltyClubEnable", Required = Required.Default)]
        public bool loyaltyClubEnable { get; set; }

        [JsonProperty(PropertyName = "bestWinBonusEnable", Required = Required.Default)]
        public bool bestWinBonusEnable { get; set; }

        [JsonProperty(PropertyName = "srAppsflyer", Required = Required.Default)]
        public bool srAppsflyer { get; set; }

        [JsonProperty(PropertyName = "tax", Required = Required.Default)]
        public bool tax { get; set; }

        [JsonProperty(PropertyName = "battleEnabled", Required = Required.Default)]
        public bool battleEnabled { get; set; }

        [JsonProperty(PropertyName = "returningBonus", Required = Required.Default)]
        public bool returningBonus { get; set; }

        /// <summary>
        /// This name starts with a capital letter, and PropertyName repeats it exactly, so the key
        /// written and the key expected on read both use that casing.
        /// </summary>
        [JsonProperty(PropertyName = "ZaprEnabled", Required = Required.Default)]
        public bool ZaprEnabled { get; set; }

        [JsonProperty(PropertyName = "showDownBonusEnabled", Required = Required.Default)]
        public bool showDownBonusEnabled { get; set; }

        [JsonProperty(PropertyName = "switchGameEnabled", Required = Required.Default)]
        public bool switchGameEnabled { get; set; }

        [JsonProperty(PropertyName = "endGameCount", Required = Required.Default)]
        public int endGameCount { get; set; }

        [JsonProperty(PropertyName = "nlButtonLook", Required = Required.Default)]
        public bool nlButtonLook { get; set; }

        /// <summary>
        /// Like every bool here, it is written even when false, so the receiver always sees an
        /// explicit value for it.
        /// </summary>
        [JsonProperty(PropertyName = "mobileVerificationEnabled", Required = Required.Default)]
        public bool mobileVerificationEnabled { get; set; }
	}
}
