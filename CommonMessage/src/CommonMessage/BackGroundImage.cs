/*
 * Holds three image strings, lobbyImage, TrnlobbyImage and gameTableImage, under code 0x20008C;
 * each is null until set.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BackGroundImage : AbstractMessage{
	public BackGroundImage():base(0x20008C, 0L, 0L){}
	[JsonProperty(PropertyName = "lobbyImage", Required = Required.Default)]//1
	public string lobbyImage{get;set;}

	/// <summary>
	/// The key TrnlobbyImage keeps its leading capital, unlike the keys around it.
	/// </summary>
	[JsonProperty(PropertyName = "TrnlobbyImage", Required = Required.Default)]
//2
	public string TrnlobbyImage{get;set;}

	[JsonProperty(PropertyName = "gameTableImage", Required = Required.Default)]
//3
	public string gameTableImage{get;set;}
}
}
