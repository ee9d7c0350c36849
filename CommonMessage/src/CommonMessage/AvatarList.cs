/*
 * Carries two lists of avatar strings together with playerName and the current avatar's name and
 * image, under code 0x2000B6.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AvatarList : AbstractMessage{
	public AvatarList():base(0x2000B6, 0L, 0L){}
	/// <summary>
	/// Neither list is allocated at construction, and nothing ties the count of AvatarNameList to
	/// that of AvatarImageList, so pairing by index is not enforced here.
	/// </summary>
	[JsonProperty(PropertyName = "AvatarNameList", Required = Required.Default)]
//1
	public List<string> AvatarNameList{get;set;}

	[JsonProperty(PropertyName = "AvatarImageList", Required = Required.Default)]
//2
	public List<string> AvatarImageList{get;set;}

	[JsonProperty(PropertyName = "playerName", Required = Required.Default)]//3
	public string playerName{get;set;}

	[JsonProperty(PropertyName = "curAvatarName", Required = Required.Default)]//4
	public string curAvatarName{get;set;}

	[JsonProperty(PropertyName = "curAvatarImg", Required = Required.Default)]//5
	public string curAvatarImg{get;set;}
}
}
