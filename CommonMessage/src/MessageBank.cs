/*
 * Process-wide singleton that keeps socket messages for automation and hands them to the Android
 * activity. When init has enabled automation, setSocketMessage keeps the latest message per class
 * ID and the five newest gameplay notifications; sendDataToAndroid looks one up, or takes a ready
 * string, and passes it to the activity's bankData method. Missing entries come back as the
 * literal string null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public sealed class MessageBank
{
    /// <summary>
    /// Static, so init on the single instance turns storing and sending on or off for the whole
    /// process; while false nothing is stored and lookups answer null.
    /// </summary>
    private static bool AUTOMATION = false;
    private static readonly MessageBank instance = new MessageBank();
    Dictionary<int, string> socketMessages = new Dictionary<int, string>();
    LinkedList<string> gameplayNotifList = new LinkedList<string>();
    AndroidJavaClass unityPlayer;
    AndroidJavaObject activity;
    private MessageBank()
    {
    }

    public static MessageBank Instance
    {
        get
        {
            return instance;
        }
    }

    public void init(bool value)
    {
        AUTOMATION = value;
    }

    /// <summary>
    /// Newest first, capped at five: after saving A to F the list reads F, E, D, C, B.
    /// </summary>
    private void saveGamePlayNotif(string gameplayNotif)
    {
        gameplayNotifList.AddFirst(gameplayNotif);
        if (gameplayNotifList.Count > 5)
        {
            gameplayNotifList.RemoveLast();
        }
    }

    /// <summary>
    /// Walks from the newest node; index 0 is the newest, and a negative or too-large index returns
    /// the string null.
    /// </summary>
    private string getGamePlayNotif(int index)
    {
        LinkedListNode<string> node = gameplayNotifList.First;
        for (int i = 0; i < gameplayNotifList.Count; i++)
        {
            if (node != null)
            {
                if (i == index)
                {
                    return node.Value;
                }
                else
                {
                    node = node.Next;
                }
            }
        }
        return "null";
    }

    public void setSocketMessage(int classID, string message)
    {
        if (AUTOMATION)
        {
            // Overwrites any earlier message for the same class ID.
            socketMessages[classID] = message;
            if (classID == PokerMessage.MessageConstants.GAMEPLAYNOTIF)
            {
                saveGamePlayNotif(message);
            }
        }
    }

    public string getSocketMessage(int classID)
    {
        if (AUTOMATION && socketMessages.ContainsKey(classID))
        {
            return socketMessages[classID];
        }
        return "null";
    }

    public void printWhole()
    {
        if (AUTOMATION)
        {
            
        }
    }

    public void sendDataToAndroid(int classID, bool toRemove, int index = -1)
    {
        try
        {
            if (MessageBank.AUTOMATION)
            {
                // The UnityPlayer class and current activity are created on first use and cached;
                // any exception, such as one from the Java call, is swallowed and nothing is sent.
                if (unityPlayer == null)
                {
                    unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                }
                if (activity == null)
                {
                    activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                }
                if (activity != null)
                {
                    // An index other than -1 takes priority over toRemove.
                    if (index != -1)
                    {
                        activity.Call("bankData", getGamePlayNotif(index));
                    }
                    else if (toRemove)
                    {
                        activity.Call("bankData", removeSocketMessage(classID));
                    }
                    else
                    {
                        activity.Call("bankData", getSocketMessage(classID));
                    }
                }
            }
        }
        catch (Exception e)
        {
        }
    }
    
    public void sendDataToAndroid(string text)
    {
        try
        {
            if (MessageBank.AUTOMATION)
            {
                if (unityPlayer == null)
                {
                    unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                }
                if (activity == null)
                {
                    activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                }
                if (activity != null)
                {
                    activity.Call("bankData", text);
                }
            }
        }
        catch (Exception e)
        {
        }
    }

    public string removeSocketMessage(int classID)
    {
        // Returns the stored message and forgets it, so a second call for the same class gives
        // null until a new message is stored.
        if (socketMessages.ContainsKey(classID))
        {
            string strmessage = getSocketMessage(classID);
            socketMessages.Remove(classID);
            return strmessage;
        }
        return "null";
    }
   
}
