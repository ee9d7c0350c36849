/*
 * Scales the EventSystem's pixel drag threshold with screen DPI, for example 6*420/210 = 12 pixels
 * at 420 dpi.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DPIUtil : MonoBehaviour {
	
	public int dragTH;
	public int baseTH = 6;
	public int basePPI = 210;
	
	void Start(){
		
		// Only dpi is cast, and integer division happens last. When Screen.dpi reports 0 the
		// threshold becomes 0.
		dragTH = baseTH * (int) Screen.dpi / basePPI;
		EventSystem ev = GetComponent<EventSystem>();
		if(ev){
			ev.pixelDragThreshold = dragTH;
		}
	}
}
