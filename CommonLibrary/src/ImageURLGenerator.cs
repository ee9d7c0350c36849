/*
 * Builds image URLs: Graph API profile picture links of a given square size, and bot player images
 * on the CommonData host.
 */
using System;

namespace CommonLibrary
{
	public class ImageURLGenerator
	{
	
		public static string getFbProfilePicUrl(long fbUID, string accessToken, int size)
		{
			// A null token leaves out the access_token parameter.
			if (null == accessToken)
			{
				return ("https://graph.facebook.com/" + fbUID + "/picture?height="+size+"&width="+size);
			}
				return ("https://graph.facebook.com/"+ fbUID +"/picture?height="+size+"&width="+size+"&access_token="+accessToken);
		}

		public static string getBotURL(string imageUrl)
		{
			// "na", in any letter case, means no image and gives an empty string.
			if ("na".Equals(imageUrl.ToLower()))
			{
				return "";
			}
			
			return "http://"+CommonData.IMAGE_LOAD_URL+"/images/player/"+imageUrl+".jpg";
				
		} 
	}
}
