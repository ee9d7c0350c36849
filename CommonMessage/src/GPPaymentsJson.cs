/*
 * Four plain data holders whose properties are all get/set strings with no logic. Even time, state
 * and flag values such as is_free_trial are kept as text, so turning them into numbers or booleans
 * is left to the code that reads them.
 */
using UnityEngine;

public class GPDeveloperPayload
{
	public string developerPayload
	{
		get;
		set;
	}
	/// <summary>
	/// This flag is a string, not a bool, so a reader compares its text rather than testing it for
	/// truth.
	/// </summary>
	public string is_free_trial
	{
		get;
		set;
	}
	public string has_introductory_price_trial
	{
		get;
		set;
	}
	public string is_updated
	{
		get;
		set;
	}
}

public class GPPayloadJson
{
	public string orderId
	{
		get;
		set;
	}
	public string packageName
	{
		get;
		set;
	}
	public string productId
	{
		get;
		set;
	}
	public string purchaseTime
	{
		get;
		set;
	}
	public string purchaseState
	{
		get;
		set;
	}
	public string purchaseToken
	{
		get;
		set;
	}
	public string developerPayload
	{
		get;
		set;
	}
}

public class GPPaymentResultObj
{
	public string Store
	{
		get;
		set;
	}
	public string TransactionID
	{
		get;
		set;
	}
	public string Payload
	{
		get;
		set;
	}
}

public class GPPaymentResultPayload
{
	public string json
	{
		get;
		set;
	}
	public string signature
	{
		get;
		set;
	}
}
