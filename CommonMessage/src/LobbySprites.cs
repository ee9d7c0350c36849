/*
 * Maps lobby button names to sprites held in the serialized playNowButtons list. The name-to-index
 * table is filled in the constructor, and getSprite looks a name up and returns the sprite at that
 * index. Instance points to the latest awakened object and is cleared only by that object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LobbySprites : MonoBehaviour
{
	[SerializeField]
	private List<Sprite> playNowButtons;

	private static LobbySprites instance;

	/// <summary>
	/// Keys are case-sensitive, and some carry a game prefix, so "Rummy:PLAY NOW" gives 4 while
	/// "PLAY NOW" gives 0. Indices go up to 11, so the list needs at least 12 sprites. Adding the
	/// same key twice would throw.
	/// </summary>
	private readonly Dictionary<String, int> PLAY_NOW_BTN_SPRITES;

	public LobbySprites ()
	{
		PLAY_NOW_BTN_SPRITES = new Dictionary<String, int> ();
		PLAY_NOW_BTN_SPRITES.Add ("TEEN PATTI", 5);
		PLAY_NOW_BTN_SPRITES.Add ("RUMMY", 6);
		PLAY_NOW_BTN_SPRITES.Add ("POKER", 7);
		PLAY_NOW_BTN_SPRITES.Add ("PLAY NOW", 0);
		PLAY_NOW_BTN_SPRITES.Add ("Rummy:PLAY NOW", 4);
		PLAY_NOW_BTN_SPRITES.Add ("NO LIMIT", 1);
		PLAY_NOW_BTN_SPRITES.Add ("PRIVATE TABLE", 2);
		PLAY_NOW_BTN_SPRITES.Add ("VARIATIONS", 3);
		PLAY_NOW_BTN_SPRITES.Add ("HIGH STAKES", 1);
		PLAY_NOW_BTN_SPRITES.Add ("BET RUMMY", 2);
		PLAY_NOW_BTN_SPRITES.Add ("DEALS RUMMY", 11);
		PLAY_NOW_BTN_SPRITES.Add ("Rummy:HOW TO PLAY", 8);
		PLAY_NOW_BTN_SPRITES.Add ("Poker:PLAY NOW", 9);
		PLAY_NOW_BTN_SPRITES.Add ("Poker:HIGH STAKES", 10);
	}

	void Awake ()
	{
		instance = this;
	}

	public static LobbySprites Instance {
		get {
			return instance;
		}
	}

	void OnDestroy ()
	{
		if (instance == this) instance = null;
	}

	public Sprite getSprite (string buttonName)
	{
		// A name that is not in the table falls back to sprite 0.
		int buttonSpriteIdx = 0;
		if (PLAY_NOW_BTN_SPRITES.ContainsKey (buttonName)) {
			buttonSpriteIdx = PLAY_NOW_BTN_SPRITES [buttonName];
		}
		return playNowButtons [buttonSpriteIdx];
	}
}
