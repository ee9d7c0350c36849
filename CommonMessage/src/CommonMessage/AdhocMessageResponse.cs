/*
 * Holds display strings for an image, two buttons, two labels, an action and a redirect, plus an
 * int priority, an int minimize and a showClose flag. It sits under code 0x200087, next to
 * AdhocMessageRequest, and does no validation.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AdhocMessageResponse : AbstractMessage{
	public AdhocMessageResponse():base(0x200087, 0L, 0L){}
	[JsonProperty(PropertyName = "image", Required = Required.Default)]//1
	public string image{get;set;}

	[JsonProperty(PropertyName = "button1", Required = Required.Default)]//2
	public string button1{get;set;}

	[JsonProperty(PropertyName = "button2", Required = Required.Default)]//3
	public string button2{get;set;}

	[JsonProperty(PropertyName = "action", Required = Required.Default)]//4
	public string action{get;set;}

	/// <summary>
	/// minimize is an int, not a bool, so values other than 0 and 1 pass through unchanged.
	/// </summary>
	[JsonProperty(PropertyName = "minimize", Required = Required.Default)]//5
	public int minimize{get;set;}

	[JsonProperty(PropertyName = "priority", Required = Required.Default)]//6
	public int priority{get;set;}

	[JsonProperty(PropertyName = "strRedirect", Required = Required.Default)]//7
	public string strRedirect{get;set;}

	[JsonProperty(PropertyName = "label1", Required = Required.Default)]//8
	public string label1{get;set;}

	[JsonProperty(PropertyName = "label2", Required = Required.Default)]//9
	public string label2{get;set;}

	/// <summary>
	/// showClose reads false on a new instance until it is set.
	/// </summary>
	[JsonProperty(PropertyName = "showClose", Required = Required.Default)]//10
	public bool showClose{get;set;}
}
}
