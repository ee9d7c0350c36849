using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

public class ConversionUtility
{
	/* _____________________________________________________ STATIC VARIABLES ________________________________________________________*/
	private static string ZEROS = "0000000000";

	// Format currency based on - value will be sent under INDIAN FORMAT (isIndianFormat == true) or INTERNATIONAL FORMAT (isIndianFormat == false)
	//*************** isIndianFormat SHOULD ALWAYS BE SET TO TRUE NOW ***********************
	private static bool isIndianFormat = true;
	/* _____________________________________________________ STATIC VARIABLES ________________________________________________________*/

	/* _________________________________________ Localization based NUMBER FORMATION _________________________________________*/
	public static string getLocalizedNumber(double value)
	{
		return getLocalizedNumber(value, true);
	}

	/// <summary>
	/// Negative values are formatted as a leading minus plus the absolute value's digits.
	/// </summary>
	public static string getLocalizedNumber(double value, bool isIndianFormat)
	{
		if(isIndianFormat)
		{
			// rupee flow
			string sign = (value < 0) ? "-" : string.Empty;
			// Groups the last three digits, then pairs: 9232234343 becomes "9,23,22,34,343".
			return sign + recursivelyGetIndianNumber(System.Math.Abs(value), 3);
		}
		else
		{
			return Convert.ToDecimal(value).ToString("#,##0.00");
		}
	}
	/* _________________________________________ Localization based NUMBER FORMATION _________________________________________*/

	/* _________________________________________ Indian NUMBER FORMATION _________________________________________*/
	//  getNormalizedNumber(long number, int decimalPlaces), Ex 9,232,234,343 is 9.23B
	public static string getNormalizedNumber(long number, int decimalPlaces = 2, int valueLength = 4)
	{
		return getNormalizedNumber(number, decimalPlaces, valueLength, true);
	}

	public static string getNormalizedNumber(long number, int decimalPlaces, int valueLength, bool doRounding)
	{
		return getNormalizedNumber(number, decimalPlaces, valueLength, doRounding, false);
	}

	/// <summary>
	/// handleLastZero drops ".00", then a trailing ".0" before the unit, so "5.0K" becomes "5K".
	/// </summary>
	public static string getNormalizedNumber(long number, int decimalPlaces, int valueLength, bool doRounding, bool handleLastZero)
	{
		string valString = getIndianNormalizedNumber(System.Math.Abs (number), decimalPlaces, valueLength, doRounding);

		string sign = (number < 0) ? "-" : string.Empty ;

		if(handleLastZero)
		{
			valString = valString.Replace(".00", string.Empty);
			string strPattern = "^[0-9]*.0[ a-zA-Z]*$";
			Regex regex = new Regex(strPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			Match match = regex.Match(valString);
			if(match.Success)
			{
				valString = valString.Replace(".0", string.Empty);
			}
		}

		return sign + valString ;
	}
	/* _________________________________________ Indian NUMBER FORMATION _________________________________________*/

	// get International Normalized Number, Ex: 9,232,234,343 is 9.23B
	private static string getInternationalNormalizedNumber(long number, double decPlaces, int valueLength)
	{
		//two decimal points default
		string valString = string.Empty;
		string[] abbrev = { "K", "M", "B", "T" };
		decPlaces = Math.Pow(10, decPlaces);
		for (int i = abbrev.Length - 1; i >= 0; i--)
		{
			double size = Math.Pow(10, (i + 1) * 3);
			if (size <= number)
			{
				double result = Math.Round((number * decPlaces) / size) / decPlaces;
				number = (long) result;
				if (number == 1000 && i < abbrev.Length - 1)
				{
					number = 1;
					i++;
				}
				valString = number + abbrev[i];
				break;
			}
		}
		return valString;		
	}

	/* _________________________________________ Indian NUMBER FORMATION _________________________________________*/
	// Get India Normalized Number, Ex: 9,232,234,343 is 9.23B
	private static string getIndianNormalizedNumber(long number, int decPlaces, int valueLength, bool doRounding)
	{
		//two decimal points default
		string valString = string.Empty;
		string str = string.Empty;

		int thousand = 1000;
		int lakh = 100000;
		int crores = 10000000;

		// Below 1,00,000 the unit is K, below 1,00,00,000 it is L, otherwise Cr; 250000 becomes
		// "2.5L".
		if (number < lakh)
		{
			str = "K";
			valString =  getIndianFormatedNumber(number, thousand, valueLength, doRounding);
		}
		else if(number < crores)
		{
			str = "L";
			valString = getIndianFormatedNumber(number, lakh, valueLength, doRounding);
		}
		else
		{
			str = "Cr";
			long crore = number / crores;
			int lengthOfCrore = System.Convert.ToString(crore).Length;

			// Crore counts of four or five digits are grouped in full, such as "12,345Cr"; six or
			// more digits recurse, yielding a unit before "Cr".
			if(lengthOfCrore < 6)
			{
				if(lengthOfCrore >= 4)
				{
					valString = getLocalizedNumber(crore, true);
				}
				else
				{
					valString = getIndianFormatedNumber(number, crores, valueLength, doRounding);
				}
			}
			else
			{
				valString = getIndianNormalizedNumber(crore, decPlaces, valueLength, doRounding) + " ";
			}
		}

		return valString + str;
	}

	// Initial call for Recursion - recursivelyGetIndianNumber(long value, 3)
	private static string recursivelyGetIndianNumber(double value, int digits)
	{
		int divider = (int)Math.Pow(10, digits);

		// The remainder is taken as an int, so any fractional part of the input is dropped.
		int units = (int)(value % divider); // get ex: 232 from 1232
		string part = ""+units;    // units will be used to obtain "232" in case of Ex: 1232 or "243" in case of Ex: 92,323,243 
		value /= divider;             // get ex: 1 from 1232  or ex: 92323 from 92,323,243


		if (value >= 1)
		{
			// when value is <= 100K(lakh), ex: 92324 of Ex: 2,92,323 then this block is triggered with part = "92"; and part.length = 2 and digits = 2;
			// when value is > 100K(lakh), ex: 323 in case Ex: 2,92,323 then part.length < digits and digits = 2 triggers 0's to be added for stuffing the values
			if(part.Length < digits)
			{
				//1May2016 - This part is for adding Zeroes before 1000 when the number is above 100000 m(crores ?), ex: 92324 will be 92,324 and not 9,2324
				part = ZEROS.Substring(0, digits - part.Length) + part;
			}

			// After the first three digits every higher group is two digits wide.
			part = recursivelyGetIndianNumber(value, 2) + ","+ part; // call this function to obtain 2,32
		}

		return part;
	}

	// private methods
	private static string getIndianFormatedNumber(long number, double fracVal, int valueLength, bool doRounding)
	{
		// valueLength caps characters including the decimal point; a cut that ends on the point
		// keeps one more character.
		double value = number / fracVal ;
		string valString = System.Convert.ToString(value);
		if(valString.Length > valueLength)
		{
			if(doRounding)
			{
				valString = getRoundedString(valString, valueLength);
			}
			if(valString.Length > valueLength)
			{
				string tString = valString.Substring(0, valueLength);
				if(tString.Substring(tString.Length - 1, 1).Equals("."))
				{
					valString = valString.Substring(0, valueLength + 1);
				}
				else
				{
					valString = valString.Substring(0, valueLength);
				}
			}
		}
		// A trailing point is removed, so "12." becomes "12".
		if(valString.Substring(valString.Length - 1, 1).Equals("."))
		{
			valString = valString.Substring(0, valString.Length - 1);
		}
		return valString;
	}

	private static string getRoundedString(string formatedString, int valueLength)
	{
		string retVal = formatedString;
		string[] arr = formatedString.Split(new char[] {'.'} );
		if(arr != null && arr.Length > 1)
		{
			string decStr = arr[1];
			double fVal = System.Convert.ToDouble(formatedString);
			int len = getDecimalLength(formatedString, valueLength);

			// Rounds to two or one decimals depending on how many decimals fit in the first
			// valueLength characters.
			if(len >= 2)
			{
				if(decStr.Length > 2)
				{
					double tempVal = System.Math.Round(fVal * 100)/100;
					retVal = System.Convert.ToString(tempVal);
				}
			}
			else if(len == 1)
			{
				if(decStr.Length > 1)
				{
					double tempVal = System.Math.Round(fVal * 10)/10;
					retVal = System.Convert.ToString(tempVal);
				}
			}
		}
		return retVal;
	}

	private static int getDecimalLength(string fString, int valueLength)
	{
		int retVal = 0;
		// Throws if valueLength exceeds the string length; the caller only calls this for longer
		// strings.
		fString = fString.Substring(0, valueLength);
		string[] arr = fString.Split(new char[] {'.'});
		if(arr != null && arr.Length > 1)
		{
			string decStr = arr[1];
			if(decStr != null)
			{
				retVal = decStr.Length;
			}
		}
		return retVal;
	}
	/* _________________________________________ Indian NUMBER FORMATION _________________________________________*/

	public static string[] stringListToStringArray(List<string> stringList)
	{
		return stringList.ToArray();
	}


	public static string stringListToString(List<string> stringList)
	{
		string result = string.Empty;
		if(stringList != null)
		{
			result = string.Join(", ", stringList.ToArray());
		}
		return result;
	}


	public static string stringArrayToString(string[] stringArray)
	{
		return string.Join(", ", stringArray);
	}

	/* ------------------------- Greatest common divisor ------------------------ */
	public static long GCD (long a, long b)
	{
		// Euclid's algorithm: GCD(12, 18) is 6; GCD(a, 0) returns a.
		return b == 0 ? a : GCD(b, a % b);
	}
}
