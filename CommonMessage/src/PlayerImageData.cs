/*
 * Builds download descriptors for player pictures but fetches nothing itself. PlayerImageData
 * holds a player's ids and bot image name, and startDownload turns them into a source URL wrapped
 * in a PlayerImageDataSmall. That small object starts with a null sprite, which the caller fills
 * after downloading via setPixmap. Sources are tried in this order: avatar, the OTHERIMAGE id,
 * Facebook id, then bot image name.
 */
using System;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.Networking;

public class PlayerImageData {
	private static readonly String IMAGE_PATH = "com.evsanor.teenpatti.playstore/";
	/// <summary>
	/// Sentinel player id: when playerID equals it, startDownload uses botimage unchanged as the
	/// download URL.
	/// </summary>
	public static long OTHERIMAGE = -10000L;

	private long myTourneID = -1;

	private bool isTournament;
	private bool isAvatarImg;

	private string bannerpath = IMAGE_PATH + "banner/";

	private ImageDownLoad imageDownLoad;

	private long playerFBID;
	private string imageFolderPath;

	private long playerID;
	private string botimage;

	private bool killandClear;

	private bool cache = false;

	public String imageName;

	public PlayerImageData (long playerID, long playerFBID, string botimage)
	{
		isTournament = false;
		this.playerFBID = playerFBID;
		this.playerID = playerID;
		this.botimage = botimage;
	}

	public PlayerImageData (long playerID, long playerFBID, string botimage, bool isAvatarImg)
	{
		isTournament = false;
		this.playerFBID = playerFBID;
		this.playerID = playerID;
		this.botimage = botimage;
		this.isAvatarImg = true;
	}

	public PlayerImageData (long playerID, long playerFBID, string botimage, string path)
	{
		isTournament = false;
		this.playerFBID = playerFBID;
		this.playerID = playerID;
		this.botimage = botimage;
		this.imageFolderPath = path;
	}

	public PlayerImageData (long playerID, long playerFBID, string botimage, string path, bool isTournament)
	{
		this.isTournament = isTournament;
		this.playerFBID = playerFBID;
		this.playerID = playerID;
		this.botimage = botimage;
		this.imageFolderPath = path;
	}


	public long getMyTourneID ()
	{
		return myTourneID;
	}

	public void setMyTourneID (long myTourneID)
	{
		this.myTourneID = myTourneID;
	}

	/// <summary>
	/// Builds a 100x100 Graph API picture request for the Facebook id, adding the current access
	/// token only while one exists.
	/// </summary>
	private static string createURL (long playerFBID)
	{
		if (AccessToken.CurrentAccessToken != null) {
			return "https://graph.facebook.com/" + playerFBID + "/picture?height=100&width=100&access_token=" + AccessToken.CurrentAccessToken.TokenString;
		} else {
			return "https://graph.facebook.com/" + playerFBID + "/picture?height=100&width=100";
		}
	}

	/// <summary>
	/// Builds a bot picture URL from the name, e.g. "b7" gives BOT_IMAGE_URL + "b7.jpg".
	/// </summary>
	private static string createURL (String playerFBID)
	{
		return GamePlayConstants.BOT_IMAGE_URL + playerFBID + ".jpg";
	}

	public void setImageDownLoad (ImageDownLoad imageDownLoad)
	{
		this.imageDownLoad = imageDownLoad;
	}

	public long getPlayerFBID ()
	{
		return playerFBID;
	}

	public string getBotimage ()
	{
		return botimage;
	}

	public void setBotimage (string botimage)
	{
		this.botimage = botimage;
	}

	public long getPlayerID ()
	{
		return playerID;
	}

	public void killandClearFn ()
	{
		killandClear = true;
	}

	/// <summary>
	/// Returns a descriptor carrying the URL, or null when there is neither a positive Facebook id
	/// nor a bot image, or when any exception is thrown. The avatar flag is cleared on first use,
	/// so a second call falls through to the other cases.
	/// </summary>
	public PlayerImageDataSmall startDownload ()
	{
		try {
			if (isAvatarImg) {
				string avatarUrl = "https://assets.game-assets.example/images/avatar/" + botimage + ".png";
				isAvatarImg = false;
				return new PlayerImageDataSmall (null, playerID, playerFBID, avatarUrl);
			}
			if (playerID == OTHERIMAGE) {
				return new PlayerImageDataSmall (null, playerID, playerFBID, botimage);
			}
			if (playerFBID <= 0 && botimage == null) {
				return null;
			}

			String downURL = string.Empty;

			// A positive Facebook id takes priority over botimage even when both are set.
			if (playerFBID > 0) {
				downURL = createURL (playerFBID);
			} else {
				downURL = createURL (botimage);
			}

			return new PlayerImageDataSmall (null, playerID, playerFBID, downURL);
		
		} catch (System.Exception) {
		}
		return null;
	}

	public bool isCache ()
	{
		return cache;
	}

	/// <summary>
	/// Equality depends only on playerID, so instances with different Facebook ids or images but
	/// the same playerID compare equal.
	/// </summary>
	public override bool Equals (object obj)
	{
		if (obj == null) {
			return false;
		}

		PlayerImageData piD = obj as PlayerImageData;
		if (piD == null) {
			return false;
		}
		if (piD.playerID == this.playerID) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Callback through which a finished picture is handed back as a PlayerImageDataSmall.
	/// </summary>
	public interface ImageDownLoad
	{

		void imageComplete (PlayerImageDataSmall playerImageDataSmall);
	}

}

/// <summary>
/// myTourneID starts at -1 and is not copied from PlayerImageData, so callers must set it
/// separately.
/// </summary>
public class PlayerImageDataSmall {
	private long myTourneID = -1;
	private long playerFBID;
	private long playerID;
	private Sprite pixmap;
	private string botImageURL;

	/// <summary>
	/// startDownload always passes a null sprite here.
	/// </summary>
	public PlayerImageDataSmall (Sprite pixmap, long playerID, long playerFBID, string downloadURL)
	{
		this.pixmap = pixmap;
		this.playerID = playerID;
		this.playerFBID = playerFBID;
		this.downloadURL = downloadURL;
	}

	public long getMyTourneID ()
	{
		return myTourneID;
	}

	public void setMyTourneID (long myTourneID)
	{
		this.myTourneID = myTourneID;
	}

	public long getPlayerID ()
	{
		return playerID;
	}

	public Sprite getPixmap ()
	{
		return pixmap;
	}

	public void setPixmap (Sprite pixmap)
	{
		this.pixmap = pixmap;
	}

	private string downloadURL;

	public string getDownloadURL ()
	{
		return downloadURL;
	}

	public long getPlayerFBID ()
	{
		return playerFBID;
	}
}
