/*
 * Keeps a button's identifying name apart from its displayed label, and sets the label's size and
 * colour with best-fit resizing turned on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Lobby_Button : MonoBehaviour
{
	public string Name;

	[SerializeField]
	public Text ButtonText;

	public void SetName(string name, string label)
	{
		Name = name;
		ButtonText.text = label;
	}

	public void setFontStyle(int fontSize, Color fontColor)
	{
		ButtonText.fontSize = fontSize;
		ButtonText.color = fontColor;
		ButtonText.resizeTextForBestFit = true;
	}
}
