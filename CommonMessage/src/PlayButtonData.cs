/*
 * Mutable settings for one lobby play button, filled in by callers and read by
 * PlayButton.setButton and its stake controls. Defaults are font size 35 and white text.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayButtonData
{
	private string _buttonName;
	private string _superBonusText;
	private bool _isNew;
	private int _selectedStake;
	private bool _showRaiseArrow;
	private bool _showMegaBonusTag;

	private int _fontSize = 35;
	private Color _fontColor = Color.white;
	/// <summary>
	/// Starts as an empty list rather than null, so a Count check works before any stakes arrive.
	/// PlayButton.setStakesList replaces it with the list it receives.
	/// </summary>
	private List<CommonMessage.TemplateDetailResponse> _playStakes = new List<CommonMessage.TemplateDetailResponse>();
	private bool _showTimeLeft;
	private int _gameLeft;
	private int _totalGame;
	private long _timeLeft = 90000000;

	public string buttonName
	{
		get{ return _buttonName; }
		set{ _buttonName = value; }
	}

	public string superBonusText
	{
		get { return _superBonusText; }
		set { _superBonusText = value; }
	}

	/// <summary>
	/// Derived rather than stored: true only for non-null, non-empty superBonusText. Setting the
	/// text to null or "" therefore turns the super bonus off.
	/// </summary>
	public bool hasSuperBonus
	{
		get { return (_superBonusText != null && _superBonusText.Length > 0); }
	}

	public bool isNew
	{
		get { return _isNew; }
		set { _isNew = value; }
	}

	public int fontSize
	{
		get { return _fontSize; }
		set { _fontSize = value; }
	}

	public Color fontColor
	{
		get { return _fontColor; }
		set { _fontColor = value; }
	}

	public List<CommonMessage.TemplateDetailResponse> playStakes
	{
		get { return _playStakes; }
		set { _playStakes = value; }
	}

	public int selectedStake
	{
		get { return _selectedStake; }
		set { _selectedStake = value; }
	}

	public bool showRaiseArrow
	{
		get { return _showRaiseArrow; }
		set { _showRaiseArrow = value; }
	}

	public bool showMegaBonusTag
	{
		get { return _showMegaBonusTag; }
		set { _showMegaBonusTag = value; }
	}
}
