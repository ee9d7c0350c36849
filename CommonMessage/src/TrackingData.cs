/*
 * Holds five tracking strings (three st fields, an event name and a value) and renders them as a
 * URL query fragment through getData. Callers fill an object either with the public constructor or
 * with the shared Instance and its setters. TrackingUtility.trackData sends the fragment and then
 * calls reset, so a reused object starts empty for the next event.
 */
using System;


public class TrackingData
{
	/// <summary>
	/// Created eagerly with the private constructor, so every field starts as the empty string.
	/// </summary>
	private static readonly TrackingData instance = new TrackingData ();

	private string st1 = string.Empty;
	
	private string st2 = string.Empty;

	private string st3 = string.Empty;

	private string eventName = string.Empty;

	private string value = string.Empty;

	private TrackingData ()
	{
	}
	
	public TrackingData (string st1, string st2, string st3, string eventName, string value, string path)
	{
		setSt1 (st1);
		setSt2 (st2);
		setSt3 (st3);
		setName (eventName);
		setValue (value);

	}

	public static TrackingData Instance {  
		get {
			return instance;
		}  
	}  

	/// <summary>
	/// Null is treated as empty, so a null field renders as st1= instead of making
	/// Uri.EscapeDataString throw.
	/// </summary>
	private string getSt1 ()
	{
		return "st1=" + Uri.EscapeDataString (st1 ?? string.Empty);
	}
	
	/// <summary>
	/// Stores the argument as given, null included; null only becomes empty when getData formats
	/// it.
	/// </summary>
	public void setSt1 (string st1)
	{
		try {
			this.st1 = st1;
		} catch (Exception e) {
			Console.WriteLine ("setSt1 Exception : " + e);
		}
	}
    
	private string getSt2 ()
	{
		return "st2=" + Uri.EscapeDataString (st2 ?? string.Empty);
	}
	
	public void setSt2 (string st2)
	{
		try {
			this.st2 = st2;
		} catch (Exception e) {
			Console.WriteLine ("setSt2 Exception : " + e);
		}
	}
	
	private string getSt3 ()
	{
		return "st3=" + Uri.EscapeDataString (st3 ?? string.Empty);
	}
	
	public void setSt3 (string st3)
	{
		try {
			this.st3 = st3;
		} catch (Exception e) {
			Console.WriteLine ("setSt3 Exception : " + e);
		}
	}
	
	private string getName ()
	{
		return "n=" + Uri.EscapeDataString (eventName ?? string.Empty);
	}
	
	public void setName (string eventName)
	{
		try {
			this.eventName = eventName;
		} catch (Exception e) {
			Console.WriteLine ("setName Exception : " + e);
		}
	}
	
	private string getValue ()
	{
		return "v=" + Uri.EscapeDataString (value ?? string.Empty);
	}
	
	public void setValue (string value)
	{
		try {
			this.value = value;
		} catch (Exception e) {
			Console.WriteLine ("setValue Exception : " + e);
		}
	}

	public string getData ()
	{
		// Each getter URL-encodes its value, so '&' or '=' inside a value stays in it.
		// Example: st1 "a" and eventName "b" give "st1=a&st2=&st3=&n=b&v=".
		string str = getSt1 () + "&" + getSt2 () + "&" + getSt3 () + "&" + getName () + "&" + getValue ();
		return str;
	}


	/// <summary>
	/// Clears every field; calling getData right afterwards gives
	/// st1=&amp;st2=&amp;st3=&amp;n=&amp;v=.
	/// </summary>
	public void reset ()
	{
		st1 = string.Empty;
		st2 = string.Empty;
		st3 = string.Empty;
		eventName = string.Empty;
		value = string.Empty;

	}
}
