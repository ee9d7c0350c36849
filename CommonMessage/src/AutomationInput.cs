/*
 * Lets an Android activity drive and query the game for automation. On Android, Start reads the
 * automation flag from NativeCall, passes it to MessageBank and, when set, registers a proxy
 * callback on the current activity. The proxy queues incoming strings in the static messageList,
 * and Update hands one per frame to processMessages. Strings marked with @@ ask MessageBank for
 * stored socket messages; other strings are JSON actions that find a GameObject by path and click
 * it, read its text or visibility, tap a rummy hand card or run a named command. Replies go back
 * through MessageBank.sendDataToAndroid.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TeenpattiMessage;
using UnityEngine;
using UnityEngine.UI;

public class AutomationInput : MonoBehaviour
{
    /// <summary>
    /// Set only on Android from NativeCall in Start; while false, Update never drains messageList.
    /// </summary>
    bool AUTOMATION = false;
    /// <summary>
    /// Static queue filled by AndroidAutomationCallback and emptied from the front by Update; Start
    /// clears it on Android so commands queued earlier are dropped.
    /// </summary>
    public static List<string> messageList = new List<string>();

    /// <summary>
    /// Values of the JSON action field, compared in turn in perfromJsonActions; any other value
    /// does nothing.
    /// </summary>
    public static readonly int COMPONENT_BUTTON = 0; //for button click
    public static readonly int COMPONENT_TEXT = 1;  //to get text
    public static readonly int COMPONENT_VISIBLE = 2; //to get visibilty
    public static readonly int COMPONENT_RUMMYCARD = 3;//for rummyCard
    public static readonly int COMPONENT_MULTIHOOKS = 4;//for MULTIHOOK
    public static readonly int COMPONENT_RUMMYHANDCARDINDEX = 5;//for Select Rummy hand card index
    public static readonly int COMPONENT_COMMAND = 6;//for different command

    //general
    public static readonly string KEY_ACTION = "action";
    /// <summary>
    /// path names the GameObject to find, or carries a card name, hand index or command name;
    /// playerid picks a seat view whose name prefixes the path.
    /// </summary>
    public static readonly string KEY_PATH = "path";
    public static readonly string KEY_PLAYERID = "playerid";
    public static readonly string KEY_LIST = "list";

    //optional for path
    public static readonly string KEY_CHILD = "child";
    //optional for command
    public static readonly string KEY_SERVER = "server";
    // Use this for initialization
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //clear all the previous messages at startup
            if (messageList != null)
            {
               messageList.Clear();
            }
            // MessageBank gets the same flag, so socket messages are stored only while automation
            // is on.
            AUTOMATION = NativeCall.Instance.getAutomationVariable();
            MessageBank.Instance.init(AUTOMATION);
            
            //if automation value is true
            if (AUTOMATION)
            {
                AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call("setAutomationCallback", new AndroidAutomationCallback());
            }

        }
        startTesting();
    }

    void startTestingRotate()
    {
        List<TableSeat> list = new List<TableSeat>();
        TableSeat ts1 = new TableSeat();
        ts1.playerID = 1001;
        TableSeat ts2 = new TableSeat();
        ts2.playerID = 1002;
        TableSeat ts3 = new TableSeat();
        ts3.playerID = 1003;
        TableSeat ts4 = new TableSeat();
        ts4.playerID = 1004;
        TableSeat ts5 = new TableSeat();
        ts5.playerID = 1005;
        list.Add(ts1);
        list.Add(ts2);
        list.Add(ts3);
        list.Add(ts4);
        list.Add(ts5);
        // Rotates five seats with IDs 1001 to 1005 by -2, keeping the result only when RotateList
        // returns non-null.
        List<TableSeat> newlist = GamePlayConstants.RotateList(list, -2);
        if (newlist != null)
        {
            list = newlist;
        }
    }

    void startTesting()
    {
        string jsonstring = "{\"videoAdsCount\":1,\"classID\":2097308,\"receiverID\":0,\"advBonusAmt\":12800,\"maxVideoAdsCount\":-1,\"addToDisplay\":true,\"playerID\":125840}";
        CommonMessage.AdvVideoCompleteResponse response = JsonConvert.DeserializeObject<CommonMessage.AdvVideoCompleteResponse>(jsonstring, new JavaWrapper());

        
    }

    void startTestingLists()
    {
        PlayerImageData p1 = new PlayerImageData(107, 9, string.Empty);
        PlayerImageData p2 = new PlayerImageData(107, 9, string.Empty);
        List<PlayerImageData> list = new List<PlayerImageData>();
        list.Add(p1);
    }
    // Update is called once per frame
    void Update()
    {
        // The head message is processed before it is removed.
        if (AUTOMATION && messageList.Count>0)
        {
            processMessages(messageList[0]);
            messageList.RemoveAt(0);
        }
    }

    private void processMessages(string message)
    {
        if (message.Contains("@@"))
        {
            // Tested before the dash, so @@#-3 still takes this branch; @@-3 falls into the dash
            // branch, where the empty first part fails to parse and nothing is sent.
            if(message.Contains("@@#"))
            {
                //for next message
                try
                {
                    int nextMessage = int.Parse(message.Replace("@@#", string.Empty));
                    MessageBank.Instance.sendDataToAndroid(nextMessage,true);
                }
                catch (Exception e)
                {

                }
            }
            else if(message.Contains("-"))
            {
                //for gameplay notif
                try
                {
                    message = message.Replace("@@", string.Empty);
                    // For @@C-1 with C equal to GAMEPLAYNOTIF, index 1 asks MessageBank for the
                    // second newest saved notification.
                    string[] split = message.Split('-');
                    int classID = int.Parse(split[0]);
                    int index = int.Parse(split[1]);
                    if (classID == PokerMessage.MessageConstants.GAMEPLAYNOTIF)
                    {
                        MessageBank.Instance.sendDataToAndroid(classID, false, index);
                    }
                }
                catch (Exception e)
                {

                }
            }
            else
            {
                try
                {
                    int messageID = int.Parse(message.Replace("@@", string.Empty));
                    MessageBank.Instance.sendDataToAndroid(messageID,false);
                }
                catch (Exception e)
                {

                }
            }
        }
        else if (message != null)
        {
            if (message.Equals("currentSceneIndex"))
            {
                MessageBank.Instance.sendDataToAndroid(string.Empty + BaseController.Instance.currentSceneIndex);
            }
            else
            {
                try
                {
                    perfromJsonActions(message);
                }
                catch (Exception e)
                {

                }
            }
        }
    }

    /// <summary>
    /// Button, text and visibility actions prefix the path with the seat view name, resolve it with
    /// GameObject.Find, which only returns active objects, and then apply the optional child index.
    /// A missing action field makes the int cast throw; processMessages catches that.
    /// </summary>
    public static void perfromJsonActions(string jsonstring)
    {
         JObject o = JObject.Parse(jsonstring);
        if ((int)o[KEY_ACTION] == COMPONENT_BUTTON)
        {
            string gameviewname = getJsonAnyGamePlayerView(o);
            string path = (string)o[KEY_PATH];
            path = gameviewname + string.Empty + path;
            GameObject gobj = GameObject.Find(path);
            gobj = getChildren(gobj, o);
            // Clicks only an active object that has a Button, by invoking its onClick listeners
            // directly.
            if (gobj != null && gobj.activeSelf)
            {
                Button bt = gobj.GetComponent<Button>();
                if (bt != null)
                {
                    bt.onClick.Invoke();
                }
            }
        }
        else if ((int)o[KEY_ACTION] == COMPONENT_TEXT)
        {
            MessageBank.Instance.sendDataToAndroid(string.Empty + getText(o));
        }
        else if ((int)o[KEY_ACTION] == COMPONENT_VISIBLE)
        {
            MessageBank.Instance.sendDataToAndroid(string.Empty + getVisibility(o));
        }
        else if((int)o[KEY_ACTION] == COMPONENT_RUMMYCARD)
        {
            string cardname= (string)o[KEY_PATH];
            GetCardOnMouseUpEvent(cardname);
        }
        else if ((int)o[KEY_ACTION] == COMPONENT_MULTIHOOKS)
        {
            // Each list entry is resolved like a single text query with visibility as fallback,
            // and the reply is the array's JSON text.
            JArray l = (JArray)o[KEY_LIST];
            JArray arr = new JArray();
            for (int count = 0; count < l.Count; count++)
            {
                JObject k = (JObject)l[count];
                arr.Add(getTextOrVisibility(k));
            }
            MessageBank.Instance.sendDataToAndroid(string.Empty + arr);
        }

        else if((int)o[KEY_ACTION] == COMPONENT_RUMMYHANDCARDINDEX)
        {
            string index = (string)o[KEY_PATH];
            // The hand index arrives as a string in path; a non-number makes int.Parse throw.
            int number  = int.Parse( index);
            SelectHandCardFromIndex(number);
        }
        else if ((int)o[KEY_ACTION] == COMPONENT_COMMAND)
        {
            string command = (string)o[KEY_PATH];
            // Only removeAllPopups and serverconfig are recognised; serverconfig reads the server
            // name from the server field.
            if (command.Equals("removeAllPopups"))
            {
                GamePlayUtils.Instance.removeAllPopups();
                
            }
            else if (command.Equals("serverconfig"))
            {
                string servername = (string)o[KEY_SERVER];
                BaseController.Instance.setupServer(servername);
            }
        }
    }

    /// <summary>
    /// Sets touchAllowedForAutomation on the card at this child position of cardsMovement, then
    /// calls mouseDown and mouseUp; an index out of range makes GetChild throw.
    /// </summary>
    public static void SelectHandCardFromIndex(int index)
    {
        GameObject go = RummyHandCards.Instance.cardsMovement.transform.GetChild(index).gameObject;
        RummySingleCard cardData = go.GetComponent<RummySingleCard>();
        cardData.touchAllowedForAutomation = true;
        cardData.mouseDown();
        cardData.mouseUp();
    }

    /// <summary>
    /// Empty text falls back to visibility, so an object without readable text, or one not found,
    /// yields True or False.
    /// </summary>
    public static string getTextOrVisibility(JObject o)
    {
        string s = getText(o);
        if (s == null || s.Length == 0)
        {
            s = string.Empty + getVisibility(o);
        }
        return s;
    }
    /// <summary>
    /// Tries a Text component first and only then RummySingleCard data; a missing or inactive
    /// object gives an empty string, with separate Debug.Log tags for not found and inactive.
    /// </summary>
    public static string getText(JObject o)
    {
        string gameviewname = getJsonAnyGamePlayerView(o);
        string path = (string)o[KEY_PATH];
        path = gameviewname + string.Empty + path;
        Debug.Log("Alex1>>" + path);
        GameObject gobj = GameObject.Find(path);
        gobj = getChildren(gobj,o);
        if (gobj != null)
        {
            if (gobj.activeSelf)
            {
                Text t = gobj.GetComponent<Text>();
                if (t != null)
                {
                    return string.Empty + t.text;
                }
                else
                {
                    RummySingleCard cardData = gobj.GetComponent<RummySingleCard>();
                    if (cardData != null)
                    {
                        return string.Empty + cardData.getCardData();
                    }
                }
            }
            else
            {
                Debug.Log("Alex3>>" + path);
            }
        }
        else
        {
            Debug.Log("Alex2>>" + path);
        }
        return string.Empty;
    }

    /// <summary>
    /// Checks activeSelf, so an object under an inactive parent still counts as visible.
    /// </summary>
    public static bool getVisibility(JObject o)
    {
        string gameviewname = getJsonAnyGamePlayerView(o);
        string path = (string)o[KEY_PATH];
        path = gameviewname + string.Empty + path;
        GameObject gobj = GameObject.Find(path);
        gobj = getChildren(gobj, o);
        if (gobj != null && gobj.activeSelf)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Taps the first active child of cardsMovement whose card data equals cardName; no match does
    /// nothing, and any exception, such as a child without RummySingleCard, is swallowed.
    /// </summary>
    public static void GetCardOnMouseUpEvent(string cardName)
    {
        try
        {
            int count = RummyHandCards.Instance.cardsMovement.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                GameObject cardGameObject = RummyHandCards.Instance.cardsMovement.transform.GetChild(i).gameObject;
                if (cardGameObject != null && cardGameObject.activeSelf)
                {
                    RummySingleCard cardData = cardGameObject.GetComponent<RummySingleCard>();
                    if (cardData.getCardData().Equals(cardName))
                    {
                        cardData.touchAllowedForAutomation = true;
                        cardData.mouseDown();
                        cardData.mouseUp();
                        return;
                    }
                }
            }
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Picks the seat lookup for the Teenpatti, Rummy or Poker game scene and returns that view's
    /// GameObject name; other scenes, an unknown player or a missing playerid give an empty prefix,
    /// so the path is used as given.
    /// </summary>
    public static string getJsonAnyGamePlayerView(JObject o)
    {
        string name = string.Empty;
        try
        {
            int playerID = (int)o[KEY_PLAYERID];
            if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE)
            {
                PlayerView playerView = TeenpattiGameController.Instance.gameSeats.getPlayerViewFromPlayerID(playerID);
                if (playerView != null)
                {
                    name = string.Empty + playerView.gameObject.name;
                }
            }
            else if (BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE)
            {
                RummyPlayerView playerView = RummyGameController.Instance.getRummyPlayerProfiles().getPlayerFromUserID(playerID);
                if (playerView != null)
                {
                    name = string.Empty + playerView.gameObject.name;
                }
            }
            else if (BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE)
            {
                PokerPlayerView playerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(playerID);
                if (playerView != null)
                {
                    name = string.Empty + playerView.gameObject.name;
                }
            }
        }
        catch (Exception e)
        {
            name = string.Empty;
        }
        return name;
    }

    //get children of a gameobject using json data
    static GameObject getChildren(GameObject gobj,JObject o)
    {
        try
        {
            // With no child field the cast throws and the found object is returned unchanged; an
            // out-of-range index or a null object also falls back to gobj.
            int childrenCount = (int)o[KEY_CHILD];
            return gobj.transform.GetChild(childrenCount).gameObject;
        }
        catch(Exception e)
        {

        }
        return gobj;
    }

    public static void seeButtonClick()
    {
        try
        {
            Button button = TeenpattiGameController.Instance.teenpattiPlayerViews.playerviews[2].see.GetComponent<Button>();
            button.onClick.Invoke();
        }
        catch(Exception e)
        {
        }
    }

    /// <summary>
    /// Returns an empty string if any link in the chain is missing or the chair index is out of
    /// range.
    /// </summary>
    public static string chattext(int chairNumber)
    {
        try
        {
            return TeenpattiGameController.Instance.teenpattiPlayerViews.playerviews[chairNumber].chatText.text;
        }
        catch(Exception e)
        {
        }
        return string.Empty;
    }

    public static string playerid(int chairNumber)
    {
        try
        {
            return string.Empty + TeenpattiGameController.Instance.teenpattiPlayerViews.playerviews[chairNumber].getPlayerID();
        }
        catch (Exception e)
        {
        }
        return string.Empty;
    }

    private class AndroidAutomationCallback : AndroidJavaProxy
    {
        /// <summary>
        /// Implements the activity's AutomationCallback Java interface; onAutomationEvent is called
        /// from Java by name and only queues the string for Update.
        /// </summary>
        public AndroidAutomationCallback() : base("com.evsanor.MainGameActivity$AutomationCallback") { }

        public void onAutomationEvent(string message)
        {
            messageList.Add(message);
        }
    }
}
