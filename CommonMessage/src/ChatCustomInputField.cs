/*
 * Strips every character except ASCII letters, digits and spaces from the chat input, and sends
 * through the ChatWindowScript singleton when Return is held or the touch keyboard reports done.
 * Start opens a touch keyboard and then deactivates it, keeping the reference that Update checks.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class ChatCustomInputField : MonoBehaviour
{
    [SerializeField] Text chatInputTxt;
    [SerializeField] ChatWindowScript cws;
    [SerializeField] InputField inputTextField;

    private TouchScreenKeyboard touchScreenKeyboard;
    string textBefore = string.Empty;
    string textAfter = string.Empty;
    readonly string CLASSNAME = "ChatCustomInputField";

    IEnumerator Start()
    {
        // Waits briefly before selecting the field and opening the keyboard.
        yield return new WaitForSeconds(0.1f);
        inputTextField.Select();
        touchScreenKeyboard = TouchScreenKeyboard.Open(ChatWindowScript.instance.inputTextField.text, TouchScreenKeyboardType.Default);

        yield return new WaitForEndOfFrame();
        touchScreenKeyboard.active = false;
    }

    void OnGUI()
    {
        if (chatInputTxt != null)
        {
            textBefore = chatInputTxt.text;
            // For example, "hi! 5" becomes "hi 5".
            textAfter = Regex.Replace(textBefore, @"[^a-zA-Z0-9 ]", string.Empty);
            // Writes back only when something was removed.
            if (textBefore != textAfter)
            {
                updateInputField(textAfter);
            }
        }
        
    }

    void updateInputField(string newText)
    {
        if (inputTextField != null)
        {
            inputTextField.text = newText;
        }
    }

    void Update()
    {
        if (ChatWindowScript.instance.inputTextField.text != string.Empty)
        {
            // GetKey stays true every frame Return is held, so this check repeats while the field
            // stays non-empty.
            if (Input.GetKey(KeyCode.Return) || (touchScreenKeyboard != null && touchScreenKeyboard.done))
            {
                ChatWindowScript.instance.onSendButClick();
            }
        }
    }

    void showLog(string msg)
    {
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
}
