/*
 * Unity component that holds text fields and Android Java handles for the player class, activity
 * and context.
 */
using UnityEngine;
public class ToastMessageScript : MonoBehaviour {
	private string toastString;
	
	private string input;
	
	private AndroidJavaClass UnityPlayer;
	private AndroidJavaObject currentActivity;
	private AndroidJavaObject context;

}
