/*
 * Holds two process-wide flags, the network connection state and the game pause state, as static
 * properties any code can read or set; both start false.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;
using CommonLibrary;
using TeenpattiMessage;

public sealed class ViewUtils
{
    private static bool _netConnected = false;
	private static bool _gamePaused;
    
	public static bool netConnected
        {
            get {return _netConnected;}
            set{_netConnected = value;}
        }
    
	public static bool gamePaused
    {
        get {return _gamePaused;}
        set{_gamePaused = value;}
    }
}
