/*
 * Holds client-wide state in one eagerly created instance reached through Instance: session and
 * login flags, the current table and game, bonus data, URL query parameters, the active server
 * configuration and the latest socket message of each type. Most members are plain flags that
 * other code reads and writes. A few have side effects: setting currTableID can show the id off
 * production, and minBuyIn reads and writes local storage instead of a field. getProductionConfig
 * builds a server configuration that setCurrentConfig can hold for getCurrentConfig lookups, and
 * getUcMainLobbyRequest assembles a lobby request from this state and DeviceData.
 */
using System.Collections.Generic;

using CommonLibrary;

using CommonMessage;

using UnityEngine;

public sealed class GameData
{
    /// <summary>
    /// Created by the static initializer before any member is used, and the private constructor
    /// stops other instances, so every caller shares this one object.
    /// </summary>
    private static readonly GameData instance = new GameData();
    /// <summary>
    /// These are plain static fields, not constants. The four edge values below are computed once,
    /// in declaration order, from the width and height as they are at type initialization, giving
    /// -640, 640, 360 and -360. Changing the width or height later does not move them.
    /// </summary>
    public static int TOTAL_SCREEN_WIDTH = 1280;
    public static int TOTAL_SCREEN_HEIGHT = 720;
    public static int LEFT_END = -TOTAL_SCREEN_WIDTH / 2;
    public static int RIGHT_END = TOTAL_SCREEN_WIDTH / 2;
    public static int TOP_END = TOTAL_SCREEN_HEIGHT / 2;
    public static int BOTTOM_END = -TOTAL_SCREEN_HEIGHT / 2;
    /// <summary>
    /// Ends a player name cut two characters short of its limit.
    /// </summary>
    public const string PLAYER_NAME_TRIM_CHARS = "..";
    /// <summary>
    /// Starts true, so every lobby request built by getUcMainLobbyRequest reports a new session
    /// until other code sets this to false.
    /// </summary>
    private bool _firstTimeLogin = true;
    private bool _isGamePaused;
    private bool _isShowPromoSale = true;
    private bool _isAdhocShow;
    private int _gameId;
    private string _sessionId = string.Empty;
    /// <summary>
    /// Holds at most one message per key type, and a later message stored under the same key
    /// replaces the earlier one.
    /// </summary>
    private Dictionary<System.Type, AbstractMessage> socketMessages = new Dictionary<System.Type, AbstractMessage>();
    private long _currTableID;
    private int _currTemplateID;
    private List<BonusInfo> _bonusInfo;
    private bool _isTestingDevice;
    private Dictionary<string, string> _urlQueries = new Dictionary<string, string>();
    private Dictionary<string, string> _currentConfig;
    /// <summary>
    /// Defaults to true, which keeps the currTableID setter from showing the table id until other
    /// code marks the server as non-production.
    /// </summary>
    private bool _isProductionServer = true;
    private bool _isStorePrefChanged = false;
    private bool _isContextuaDealBuy = false;
    private int _selectedGameId;
    private bool _isDropDownEnabled;
    private bool _isSwitchGame;
    private bool _isMegaBonus = false;
    private int _switchGameItem;
    private bool _isNewStoreSkin = false;
    private bool _isNewUser;
    private bool _isComingFromGS = false;
    private bool _isMegaBonusEnabled = false;
    private long _megaBonusOriginalTimeLeft = 0;
    private ReturningBonusResponse _returningBonusResponse;

    private int _bundleVersionCode;
    private bool _isChangeSessionID;

    private GameData()
    {

    }

    public static GameData Instance
    {
        get
        {
            return instance;
        }
    }

    public bool isGamePaused
    {
        get
        {
            return _isGamePaused;
        }
        set
        {
            _isGamePaused = value;
        }
    }


    public bool firstTimeLogin
    {
        get
        {
            return _firstTimeLogin;
        }
        set
        {
            _firstTimeLogin = value;
        }
    }


    public int gameId
    {
        get
        {
            return _gameId;
        }
        set
        {
            _gameId = value;
        }
    }

    public string sessionId
    {
        get
        {
            return _sessionId;
        }
        set
        {
            _sessionId = value;
        }
    }


    public bool isAdhocShow
    {
        get
        {
            return _isAdhocShow;
        }
        set
        {
            _isAdhocShow = value;
        }
    }

    public bool isShowPromoSale
    {
        get
        {
            return _isShowPromoSale;
        }
        set
        {
            _isShowPromoSale = value;
        }
    }

    /// <summary>
    /// The key is the runtime type, so a message of a derived type is found only by
    /// getSocketMessage of that exact type, not of its base type. A null message throws when
    /// GetType is called on it.
    /// </summary>
    public void setSocketMessage(AbstractMessage message)
    {
        // message type is used to retrieve the message
        socketMessages[message.GetType()] = message;
    }

    /// <summary>
    /// Lets a message be stored under another type, such as a base type. The stored object must be
    /// castable to that type, or getSocketMessage for it throws InvalidCastException.
    /// </summary>
    public void setSocketMessage(System.Type msgType, AbstractMessage message)
    {
        // msgType specified is used to retrieve the message
        socketMessages[msgType] = message;
    }

    /// <summary>
    /// Returns null when nothing is stored under T.
    /// </summary>
    public T getSocketMessage<T>() where T : AbstractMessage
    {
        if (socketMessages.ContainsKey(typeof(T)))
        {
            return (T) socketMessages[typeof(T)];
        }
        return null;
    }

    /// <summary>
    /// Does nothing when no message is stored under T.
    /// </summary>
    public void removeSocketMessage<T>() where T : AbstractMessage
    {
        if (socketMessages.ContainsKey(typeof(T)))
        {
            socketMessages.Remove(typeof(T));
        }
    }

    public void clearAllSocketMessages()
    {
        socketMessages.Clear();
    }

    /// <summary>
    /// Clears only the socket messages; flags, ids, configuration and URL queries keep their
    /// values.
    /// </summary>
    public void clearData()
    {
        clearAllSocketMessages();
    }

    public long currTableID
    {
        get
        {
            return _currTableID;
        }
        set
        {
            // The value is stored before the check, so it changes in every case. Only positive ids
            // on a non-production server are passed to GameParentController for display.
            _currTableID = value;
            if (!Instance.isProductionServer && value > 0)
            {
                GameParentController.Instance.showTableId(value);
            }

        }
    }

    public int currTemplateID
    {
        get
        {
            return _currTemplateID;
        }
        set
        {
            _currTemplateID = value;
        }
    }

    public List<BonusInfo> bonusInfo
    {
        get
        {
            return _bonusInfo;
        }
        set
        {
            _bonusInfo = value;
        }
    }

    /// <summary>
    /// Has no backing field: each get and set goes to local storage under NameConstants.MIN_BUY_IN,
    /// so the value outlives this object.
    /// </summary>
    public int minBuyIn
    {
        get
        {
            return LocalStorageUtility.getIntValue(NameConstants.MIN_BUY_IN);
        }
        set
        {
            LocalStorageUtility.storeLocally(NameConstants.MIN_BUY_IN, value);
        }
    }

    /// <summary>
    /// Parses "key=value" pairs joined by '&amp;' and merges them into the existing queries. For
    /// example, "a=1&amp;b&amp;c=2=3" gives a="1", b="" and c="2": a pair with no '=' gets an empty
    /// value, and text after a second '=' is dropped. A repeated key keeps its last value, an empty
    /// input adds an empty key, and a null input throws.
    /// </summary>
    public void setUrlQueries(string urlQueries)
    {
        string[] queries = urlQueries.Split(new char[] { '&' });
        for (int i = 0, l = queries.Length; i < l; i++)
        {
            string query = queries[i];
            string[] keyValue = query.Split(new char[] { '=' });
            string value = keyValue.Length > 1 && keyValue[1] != null ? keyValue[1] : string.Empty;
            _urlQueries[keyValue[0]] = value;
        }
    }

    /// <summary>
    /// Returns the live dictionary, so a caller's changes alter the stored queries.
    /// </summary>
    public Dictionary<string, string> urlQueries
    {
        get
        {
            return _urlQueries;
        }
    }

    public bool isTestingDevice
    {
        get
        {
            return _isTestingDevice;
        }
        set
        {
            _isTestingDevice = value;
        }
    }

    public bool isProductionServer
    {
        get
        {
            return _isProductionServer;
        }
        set
        {
            _isProductionServer = value;
        }
    }

    /// <summary>
    /// Keeps a reference to the caller's dictionary, so later changes to it show through
    /// getCurrentConfig.
    /// </summary>
    public void setCurrentConfig(Dictionary<string, string> config)
    {
        _currentConfig = config;
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown name, and NullReferenceException if no
    /// configuration has been set.
    /// </summary>
    public string getCurrentConfig(string configName)
    {
        return _currentConfig[configName];
    }

    /// <summary>
    /// Returns a new dictionary on each call. The two exact application identifiers select the UR_
    /// GameConstants values for server, port, invite URL and web collector URL, and any other
    /// identifier gets the default set.
    /// </summary>
    public Dictionary<string, string> getProductionConfig()
    {
        Dictionary<string, string> config = new Dictionary<string, string>();
        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {
            config["server"] = GameConstants.UR_SOCKET_SERVER_URL;
            config["port"] = GameConstants.UR_SOCKET_SERVER_PORT;
            config["inviteURL"] = GameConstants.UR_INVITE_URL_VALUE;
            config["webCollectorURL"] = GameConstants.UR_WEBCOLLECTOR_URL;
        }
        else
        {
            config["server"] = GameConstants.SOCKET_SERVER_URL;
            config["port"] = GameConstants.SOCKET_SERVER_PORT;
            config["inviteURL"] = GameConstants.INVITE_URL_VALUE;
            config["webCollectorURL"] = GameConstants.WEBCOLLECTOR_URL;
        }
        // Production always turns automation off, with no JSON file and a repeat count of 0, and
        // keeps the loader's own asset bundle address (none given).
        config["automation"] = "0";
        config["JSONFileName"] = string.Empty;
        config["atmtnrepeatCnt"] = "0";
        config["assetBundleURL"] = string.Empty;
        return config;
    }

    /// <summary>
    /// Builds a fresh request on each call without changing any state; gid is passed through as
    /// given.
    /// </summary>
    public UCMainLobbyRequest getUcMainLobbyRequest(int gid)
    {
        UCMainLobbyRequest mainLobbyRequest = new UCMainLobbyRequest();

        DeviceData deviceData = DeviceData.Instance;
        double latitude;
        // A missing or unparsable coordinate leaves 0, because TryParse writes 0 on failure and
        // its result is not checked.
        double.TryParse(deviceData.latitude, out latitude);
        double longitude;
        double.TryParse(deviceData.longitude, out longitude);
        mainLobbyRequest.sessionId = sessionId;
        mainLobbyRequest.googleAdsId = deviceData.adID;
        mainLobbyRequest.cityName = deviceData.cityName;
        mainLobbyRequest.connectionType = deviceData.connectionType;
        mainLobbyRequest.deviceMake = deviceData.manufacturer;
        mainLobbyRequest.deviceModel = deviceData.model;
        mainLobbyRequest.installerPackage = Application.identifier;
        mainLobbyRequest.isNewSession = _firstTimeLogin;
        mainLobbyRequest.latitude = latitude;
        mainLobbyRequest.longitude = longitude;
        mainLobbyRequest.operatorName = deviceData.networkOperator;
        mainLobbyRequest.platForm = deviceData.platform;
        // Screen size in pixels, width then height, for example "1920x1080".
        mainLobbyRequest.resolution = Screen.width + "x" + Screen.height;
        // version carries the device OS version, while appVersion below carries the application
        // version.
        mainLobbyRequest.version = deviceData.osVersion;
        mainLobbyRequest.appVersion = Application.version;
        mainLobbyRequest.gid = gid;

        return mainLobbyRequest;
    }

    public bool isStorePrefChanged
    {
        get
        {
            return _isStorePrefChanged;
        }
        set
        {
            _isStorePrefChanged = value;
        }
    }

    public bool isContextuaDealBuy
    {
        get
        {
            return _isContextuaDealBuy;
        }
        set
        {
            _isContextuaDealBuy = value;
        }
    }

    public int selectedGameId
    {
        get
        {
            return _selectedGameId;
        }
        set
        {
            _selectedGameId = value;
        }
    }
    public bool isDropDownEnabled
    {
        get
        {
            return _isDropDownEnabled;
        }
        set
        {
            _isDropDownEnabled = value;
        }
    }
    public bool isSwitchGame
    {
        get
        {
            return _isSwitchGame;
        }
        set
        {
            _isSwitchGame = value;
        }
    }

    public bool isMegaBonus
    {
        get
        {
            return _isMegaBonus;
        }
        set
        {
            _isMegaBonus = value;
        }
    }
    public int switchGameItem
    {
        get
        {
            return _switchGameItem;
        }
        set
        {
            _switchGameItem = value;
        }
    }

    public bool isNewStoreSkin
    {
        get
        {
            return _isNewStoreSkin;
        }
        set
        {
            _isNewStoreSkin = value;
        }
    }

    public bool isNewUser
    {
        get
        {
            return _isNewUser;
        }
        set
        {
            _isNewUser = value;
        }
    }

    public bool isComingFromGS
    {
        get
        {
            return _isComingFromGS;
        }
        set
        {
            _isComingFromGS = value;
        }
    }

    public bool isMegaBonusEnabled
    {
        get
        {
            return _isMegaBonusEnabled;
        }
        set
        {
            _isMegaBonusEnabled = value;
        }
    }

    public long megaBonusOriginalTimeLeft
    {
        get
        {
            return _megaBonusOriginalTimeLeft;
        }
        set
        {
            _megaBonusOriginalTimeLeft = value;
        }
    }

    public ReturningBonusResponse returningBonusResponse
    {
        get
        {
            return _returningBonusResponse;
        }
        set
        {
            _returningBonusResponse = value;
        }
    }

    //Version code
    public int bundleVersionCode
    {
        get
        {
            return _bundleVersionCode;
        }
        set
        {
            _bundleVersionCode = value;
        }
    }

    //Session ID
    public bool isChangeSessionID
    {
        get
        {
            return _isChangeSessionID;
        }
        set
        {
            _isChangeSessionID = value;
        }
    }
}
