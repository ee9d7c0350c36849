/*
 * Holds Teen Patti session state in one shared instance: flags, the selected template IDs and
 * template details, and the max buy-in, each stored and returned through plain properties by other
 * code. It also provides a chat-phrase lookup built on first use and a no-limit check based on the
 * stored TableInfo socket message. Values stay until another caller overwrites them.
 */
using System.Collections.Generic;
using CommonMessage;

public sealed class TeenPattiGameData
{
	/// <summary>
	/// Values are set explicitly from 1 to 12, so the numbers stay fixed even if entries are
	/// reordered.
	/// </summary>
	public enum GameTableType
	{
		BUT_TYPE_PLAYNOW = 1,
		BUT_TYPE_NOLIMIT = 2,
		BUT_TYPE_VIDEOAD = 3,
		BUT_TYPE_TOURNAMENT = 4,
		BUT_TYPE_VIP = 5,
		BUT_TYPE_PREMIUM = 6,
		BUT_TYPE_LUCKYDRAW = 7,
		BUT_TYPE_PRIVATETABLE = 8,
		BUT_TYPE_VARIATIONS = 9,
		BUT_TYPE_QUIZZ = 10,
		BUT_TYPE_BANKROLL = 11,
		BUT_TYPE_DUTCHAUCTION = 12
	}

	/// <summary>
	/// Only the first and last values are explicit, so REGISTERING to WAITING_FOR_GAME_END take 2
	/// to 7, and 8 and 9 have no name.
	/// </summary>
	public enum TableStatusValues
	{
		TABLE_OPEN = 1,
		REGISTERING,
		STARTING,
		IN_PROGRESS,
		IN_BETWEEN_MATCHES,
		COMPLETED,
		WAITING_FOR_GAME_END,
		TOURNEY_END = 10
	}

	private static readonly TeenPattiGameData instance = new TeenPattiGameData();

	private Dictionary<string, string> chatTempateData;

	private bool switchTableTriggered = false;

	private bool setupTriggered = false;

	private int templateId = 0;

	private string noLimitTemplateValStr;

	private string variationTemplateValStr;

	private TemplateDetailResponse variationTemplateDetailResponse;

	/// <summary>
	/// The private constructor makes the static field the only instance.
	/// </summary>
	private TeenPattiGameData() { }

	public static TeenPattiGameData Instance
	{
		get
		{
			return instance;
		}
	}

	// Get chat template
	public string getChatTemplateData(string key)
	{
		// Built on the first call and reused afterwards. A key found in the table returns its text
		// ("thanks" gives "Thanks!"); any other key returns an empty string rather than throwing.
		if (chatTempateData == null)
		{
			chatTempateData = new Dictionary<string, string>();
			chatTempateData.Add("please_play_blind", "Please play blind");
			chatTempateData.Add("please_play_fast", "Please play fast");
			chatTempateData.Add("thats_how_you_win_itandroid", "That's how you win it");
			chatTempateData.Add("thats_how_you_win_it", "That's how you win it");
			chatTempateData.Add("i_love_ultimate_teenpattiandroid", "I love Ultimate Card Club");
			chatTempateData.Add("i_love_ultimate_teenpatti", "I love this game");
			chatTempateData.Add("thats_abigpot", "That's a big pot!");
			chatTempateData.Add("iam_unlucky", "I am unlucky!");
			chatTempateData.Add("well_played", "Well Played!");
			chatTempateData.Add("better_luck_next_timeandroid", "Better luck next time!");
			chatTempateData.Add("better_luck_next_time", "Better luck next time!");
			chatTempateData.Add("thanks", "Thanks!");
			chatTempateData.Add("you_got_lucky", "You got lucky!");
			chatTempateData.Add("oops_i_shouldnt_have_played", "Oops! wrong move!!");
		}
		string chatMsg = string.Empty;
		if (chatTempateData.ContainsKey(key))
		{
			chatMsg = chatTempateData[key];
		}
		return chatMsg;
	}

	public bool SwitchTableTriggered
	{
		get
		{
			return this.switchTableTriggered;
		}
		set
		{
			this.switchTableTriggered = value;
		}
	}

	public bool SetupTriggered
	{
		get
		{
			return this.setupTriggered;
		}
		set
		{
			this.setupTriggered = value;
		}
	}

	public int TemplateId
	{
		get
		{
			return this.templateId;
		}
		set
		{
			this.templateId = value;
		}
	}

	public string NoLimitTemplateValStr
	{
		get
		{
			return this.noLimitTemplateValStr;
		}
		set
		{
			this.noLimitTemplateValStr = value;
		}
	}

	public string VariationTemplateValStr
	{
		get
		{
			return this.variationTemplateValStr;
		}
		set
		{
			this.variationTemplateValStr = value;
		}
	}

	public TemplateDetailResponse selectedVariationTemplate
	{
		get
		{
			return this.variationTemplateDetailResponse;
		}
		set
		{
			this.variationTemplateDetailResponse = value;
		}
	}

	public bool isNoLimitTable()
	{
		TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
		// A potLimit of zero or below means a no-limit table. With no TableInfo stored, the table
		// counts as limited.
		if (tableInfo != null)
			return tableInfo.potLimit <= 0;
		return false;
	}

	int _teenpattiMaxBuyIn;
  	public int teenpattiMaxBuyIn
	{
		get{ return this._teenpattiMaxBuyIn ; }
		set{ this._teenpattiMaxBuyIn = value ; }
	}


}
