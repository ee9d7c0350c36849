/*
 * Fills a jackpot-win banner. init finds the title, amount and picture children by name, then
 * writes a shortened winner name and the chip string. It then starts a coroutine that downloads
 * the winner's picture from the given URL and sets it as the picture sprite. Start caches the
 * object tagged StaticCanvas2 and its CommonCanvas2 component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JackPotBroadCaster : MonoBehaviour
{
	private GameObject tpCanvas2 = null;
	private CommonCanvas2 tpCanvas2Script = null;
	private Image profilePic = null;
	private string pictureUrl = null;
	private readonly string JP_WON_TITLE_NAME = "JP_WonTitle";
	private readonly string JP_WON_AMT_NAME = "JP_WonAmtLabel";
	private readonly string JP_PROFILE_IMG_NAME = "JP_ProfilePic";
    private readonly int nameLength = 8;
    // Use this for initialization
    void Start ()
	{
		tpCanvas2 = GameObject.FindWithTag ("StaticCanvas2").gameObject;  
		tpCanvas2Script = tpCanvas2.GetComponent<CommonCanvas2> ();
	}


	/// <summary>
	/// Init the specified winnerName, chips and pictureUrl.
	/// </summary>
	public void init (string winnerName, string chips, string pictureUrl)
	{
		this.pictureUrl = pictureUrl;
		// i holds the child count and j walks the children. profilePic is set only when a child
		// named JP_ProfilePic exists.
		for (int i= transform.childCount,j=0 ; j < i ; j++)
		{
			GameObject go = transform.GetChild (j).gameObject;
			if (go.name == JP_WON_TITLE_NAME) 
			{
				Text playerName = (Text) go.gameObject.GetComponent<Text>(); 
                playerName.text = getShorterName (winnerName);				
			}
			else if( go.name== JP_WON_AMT_NAME)
			{
				Text amt = (Text) go.gameObject.GetComponent<Text>();
				amt.text = chips ;
			}
			else if( go.name== JP_PROFILE_IMG_NAME)
			{
				profilePic = (Image) gameObject.transform.GetChild (j).GetComponent<Image>();
			}
		}
		StartCoroutine (makeFBPicDownload ());
	}

	/// <summary>
	/// Names shorter than 8 characters are kept whole, so "Ace" gives "Ace Won". Longer names keep
	/// their first 8 characters, so "PlayerOne" gives "PlayerOn... Won". A name of exactly 8 also
	/// takes the Substring path, so "Player12" gives "Player12... Won".
	/// </summary>
	private string getShorterName (string name)
	{
		if (name.Length < nameLength) 
		{
			return name + " Won";
		} 
		else
		{
			return name.Substring (0, nameLength) + "... Won" ;
		}
	}

	/// <summary>
	/// Makes the FB pic download.
	/// </summary>
	private IEnumerator makeFBPicDownload()
	{
		// Waits until the request finishes, then builds a sprite that covers the whole texture
		// with its pivot at the bottom-left corner (0,0).
		WWW www = new WWW(this.pictureUrl);
		yield return www;

		byte[] imgBytes = www.bytes;

		Texture2D tex = www.texture;
		profilePic.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0,0));

	} 

}
