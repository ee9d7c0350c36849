/*
 * Turns a list of recent ping results into a signal strength level. The pings are packed into a
 * bit mask with the last entry as the lowest bit. The mask then indexes a fixed 32-entry table of
 * states. The chosen state can also be written to CommonUtility's debug log.
 */
using System;

namespace CommonLibrary
{
	public class SignalStrengthLogic
	{
		public enum SignalStrengthStates
		{
			DISCONNECTED = 0,
			POOR,
			MODERATE,
			GOOD
		}
		
		/// <summary>
		/// Indexed by mask values 0 to 31, so it covers lists of up to five pings.
		/// </summary>
		private static readonly SignalStrengthStates[] STRENGTH_LOGIC = 
							{
						    	/* 0x00 */ SignalStrengthStates.DISCONNECTED,
								/* 0x01 */ SignalStrengthStates.POOR,
								/* 0x02 */ SignalStrengthStates.POOR,
								/* 0x03 */ SignalStrengthStates.MODERATE,
								/* 0x04 */ SignalStrengthStates.POOR,
								/* 0x05 */ SignalStrengthStates.MODERATE,
								/* 0x06 */ SignalStrengthStates.POOR,
								/* 0x07 */ SignalStrengthStates.MODERATE,
								/* 0x08 */ SignalStrengthStates.POOR,
								/* 0x09 */ SignalStrengthStates.MODERATE,
								/* 0x0A */ SignalStrengthStates.POOR,
								/* 0x0B */ SignalStrengthStates.MODERATE,
								/* 0x0C */ SignalStrengthStates.POOR,
								/* 0x0D */ SignalStrengthStates.MODERATE,
								/* 0x0E */ SignalStrengthStates.MODERATE,
								/* 0x0F */ SignalStrengthStates.GOOD,
								/* 0x10 */ SignalStrengthStates.POOR,
								/* 0x11 */ SignalStrengthStates.POOR,
								/* 0x12 */ SignalStrengthStates.POOR,
								/* 0x13 */ SignalStrengthStates.MODERATE,
								/* 0x14 */ SignalStrengthStates.POOR,
								/* 0x15 */ SignalStrengthStates.MODERATE,
								/* 0x16 */ SignalStrengthStates.MODERATE,
								/* 0x17 */ SignalStrengthStates.GOOD,
								/* 0x18 */ SignalStrengthStates.POOR,
								/* 0x19 */ SignalStrengthStates.MODERATE,
								/* 0x1A */ SignalStrengthStates.MODERATE,
								/* 0x1B */ SignalStrengthStates.GOOD,
								/* 0x1C */ SignalStrengthStates.MODERATE,
								/* 0x1D */ SignalStrengthStates.GOOD,
								/* 0x1E */ SignalStrengthStates.MODERATE,
								/* 0x1F */ SignalStrengthStates.GOOD
							};

		public static SignalStrengthLogic.SignalStrengthStates getSignalStrength(bool[] pingList)
		{
			int mask = 0;
			string pingData = "";
			// Walks backwards so the last ping is bit 0. For [true,false,true], index 2 adds 1 and
			// index 0 adds 4, giving mask 5, which maps to MODERATE.
			for (int index = pingList.Length - 1, shift = 0; index >= 0; index -- , shift++)
			{
				if (pingList[index])
					mask += (int)Math.Pow(2,shift);
				// The bits are recorded in the same reversed order and are used only in the log
				// line.
				pingData += " " + (pingList[index] ? 1:0);
			}
			
			// Masks of 32 or more, which can come from longer lists, fall back to DISCONNECTED, as
			// does an empty list.
			if (mask >= STRENGTH_LOGIC.Length)
				mask = 0;
			
			SignalStrengthStates currentState = STRENGTH_LOGIC[mask];
			if (CommonUtility.SHOW_SIGNAL_LOGS)
				CommonUtility.debugLog = "SignalStrengthLogic : Current State = "+ currentState.ToString() +" :"+pingData;
			return currentState;
		}

	}
}
