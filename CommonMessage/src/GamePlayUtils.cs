/*
 * Provides one shared helper object for game screens: moving and fading UI objects, tracking open
 * popups, sending the account handshake, and formatting times and shortened amounts. Popups join
 * through setNewPopup and leave through removePopupEntry. Which popup is on top is decided by the
 * sibling index of each popup's parent layer, and then by the popup's own index; this drives
 * back-key closing. sendAccountDetails gathers data from the user, device and game singletons into
 * one message for the message handler. The enums hold numeric codes for actions, notifications,
 * game states and results.
 */
using UnityEngine;
using System.Collections.Generic;
using CommonLibrary;
using System;
using System.Net.Sockets;
using CommonMessage;
using TeenpattiMessage;
using RummyMessage;
using System.Text.RegularExpressions;
using Facebook.Unity;
using DG.Tweening;

public sealed class GamePlayUtils {
	public enum ActionType {
		BET=1,
		RAISE=2,
		PACK=3,
		SHOW=4,
		SIDE_SHOW=5,
		FORCE_SIDESHOW=6,
		FORCE_SHOW=7,
	}

	public enum NotificationTypes
	{
		FORCE_SHOW = 1,
		BLIND = 2,
		CHAAL =3,
		PACK = 4,
		SHOW =5,
		SIDE_SHOW_REQ=6,
		SIDE_SHOW_ACCETPTED=7,
		SIDE_SHOW_REJECTED=8,
		CARD_SEEN=9,
		PLAYER_TURN=10,
		PLAY_TIMEOUT=11,
		PLAYER_LEFT=12,
		BOOT_OUT = 13,
		SIDE_SHOW_TIMEOUT = 14,
		SIDE_SHOW_WON = 15,
		TOUR_REBUY = 16,
		TOUR_TOPUP = 17,
		FORCE_SIDESHOW = 18,
		VARIANT_SELECT = 19,
		FORCE_SHOW_REFUND = 20,
		FORCE_SHOW_CHAAL = 21
	}
	public enum GameState  {		
		NOTSTARTED = 1,
		DEALING = 2,
		INPROGRESS = 3,
		NEAR_COMPLETION = 4,
		COMPLETED = 5,
		CRASH=100,
	}
	public enum GameResultTypes {
		PLAYER_DROP = 2,
		LOST = 0,
		WON = 1,
		PLAYER_DECLARING = 3,
    }
	/// <summary>
	/// Built once when the type is first used, and the private constructor blocks any other
	/// instance. As a result the popup list and the connection flag are shared by the whole app.
	/// </summary>
	static readonly GamePlayUtils instance = new GamePlayUtils ();
		
	private GamePlayUtils() {
	}


	public static GamePlayUtils Instance {
		get {
			return instance;
		}
	}
	public bool hasChildren(GameObject gameObject){
		if(gameObject.transform.childCount>0)
			return true;
		return false;
	}
	public List<GameObject> getChildren(GameObject gameObject){
		List <GameObject> gameObjectList=new List<GameObject>();
		foreach(Transform child in gameObject.transform)
			gameObjectList.Add(child.gameObject);
		return gameObjectList;
	}
	/// <summary>
	/// Every position setter assigns a Vector2 to localPosition, and Unity converts it to a Vector3
	/// with z set to 0, so these setters reset z.
	/// </summary>
	public void setXPos(GameObject gameObject, float xPos){
		Vector2 position=gameObject.transform.localPosition;
		position.x=xPos;
		setPosition(gameObject,position);
	}
	public void setYPos(GameObject gameObject, float yPos){
		Vector2 position=gameObject.transform.localPosition;
		position.y=yPos;
		setPosition(gameObject,position);
	}
	public void setPosition(GameObject gameObject, float xPos,float yPos){
		Vector2 position=gameObject.transform.localPosition;
		position.x=xPos;
		position.y=yPos;
		setPosition(gameObject,position);
	}
	public void setPosition(GameObject gameObject, Vector2 position){
		gameObject.transform.localPosition=position;
	}
	public void setAlpha(UnityEngine.UI.Image image, float alpha){
		Color initialColor = image.color;
		initialColor.a = alpha;
		image.color = initialColor;
	}
	/// <summary>
	/// Popups currently open, in registration order. Sibling indexes, not list order, decide which
	/// one is on top.
	/// </summary>
	List<BasePopup> openedPopups= new List<BasePopup> ();
	/// <summary>
	/// A popup already in the list is ignored. A new popup is added before the callback runs, so
	/// newPopupAdded also reaches that popup itself.
	/// </summary>
	public void setNewPopup(BasePopup popup){
		if(!openedPopups.Contains(popup)){
			openedPopups.Add(popup);
			newPopupAddedCallback(popup);
		}
	}
	
	public void OnResumeOpenedPopUps(){
		for(int i=0;i<openedPopups.Count;i++){
			BasePopup popup=openedPopups[i];
			popup.onAppResume();
		}
	}
	
	/// <summary>
	/// Returns true when some open popup would draw above the given one. That means its parent
	/// layer has a higher sibling index, or, within the same layer, its own sibling index is
	/// higher. The given popup never counts against itself, because equal indexes fail both tests.
	/// </summary>
	public bool isAnyoneTop(BasePopup popup){
		for(int i=0;i<openedPopups.Count;i++){
			BasePopup currentPopup=openedPopups[i];
			if(popup.transform.parent.GetSiblingIndex()== currentPopup.transform.parent.GetSiblingIndex()){
				if(popup.transform.GetSiblingIndex()<currentPopup.transform.GetSiblingIndex()){
					return true;
				}
			}else{
				if(popup.transform.parent.GetSiblingIndex()<currentPopup.transform.parent.GetSiblingIndex()){
					return true;
				}
			}
		}
		return false;
	}
	public void newPopupAddedCallback(BasePopup popup){
		for(int i=0;i<openedPopups.Count;i++)
			openedPopups[i].newPopupAdded(popup);
	}	
	public bool hasClosedAllPopups(){
		return openedPopups.Count<=0;
	}
	/// <summary>
	/// Each popup counted at the start gets removeFromOutside, and the list is emptied afterwards
	/// whatever those calls do.
	/// </summary>
	public void removeAllPopups(){
		int	iLen =openedPopups.Count;
		for(int i=0;i<iLen;i++)
		{
			openedPopups[i].removeFromOutside();
		}
		openedPopups.Clear();
	}
	/// <summary>
	/// Finds the highest parent layer among open popups, then walks the list from the end and
	/// closes the last popup found in that layer. With fromBackButton, popups that refuse the back
	/// key are left out of the layer search, except the first entry, which seeds it; those popups
	/// are never closed. In that case the method returns false if nothing in the top layer may
	/// close. It also returns false when no popup is open.
	/// </summary>
	public bool removeTopPopup(bool fromBackButton = false){
		if(!hasClosedAllPopups()){
			int topLayer=openedPopups[0].transform.parent.GetSiblingIndex();
			for(int i=1;i<openedPopups.Count;i++){
				if(!fromBackButton || openedPopups[i].canCloseWithBackButton){
					int layer=openedPopups[i].transform.parent.GetSiblingIndex();
					if(layer>topLayer){
						topLayer=layer;
					}
				}
			}
			Debug.LogError ("topLayer"+topLayer);
			for(int i = openedPopups.Count -1;i>=0;i--){
				BasePopup currentPopup=openedPopups[i];
				Debug.LogError("currentPopup.transform.parent.GetSiblingIndex()"+currentPopup.transform.parent.GetSiblingIndex());
				if(currentPopup.transform.parent.GetSiblingIndex()==topLayer){
					if(!fromBackButton){
						currentPopup.removeFromOutside();
						Debug.LogError("currentPopup.removeFromOutside ()");
						return true;
					}else if(currentPopup.canCloseWithBackButton){
						currentPopup.removingFromBackKey();
						Debug.LogError ("currentPopup.removingFromBackKey ()");
						return true;
					}
				}
				
			}
		}
		return false;
	}
	public void removePopupEntry(BasePopup popup){
		if(openedPopups.Contains(popup))
			openedPopups.Remove(popup);
	}
	bool netConnected=true;
	public bool isNetConnected{
		get{ return netConnected;}
		set{ netConnected=value;}
	}
	/// <summary>
	/// Converts Input.mousePosition from screen pixels into design units centred on the screen. The
	/// screen centre maps to (0,0), and the left and bottom edges map to minus half of
	/// TOTAL_SCREEN_WIDTH and TOTAL_SCREEN_HEIGHT.
	/// </summary>
	public Vector2 mousePosition {
		get{
			Vector2 position=Input.mousePosition;
			position.x=position.x * GameData.TOTAL_SCREEN_WIDTH * 1.0f/Screen.width - GameData.TOTAL_SCREEN_WIDTH*0.5f;
			position.y=position.y * GameData.TOTAL_SCREEN_HEIGHT * 1.0f/Screen.height - GameData.TOTAL_SCREEN_HEIGHT*0.5f;
			return position;
		}
	}
	public void clearData(){
		
	}
	
#region audio functions

	public static void playButtonClickSound ()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);		
	}

#endregion
	
#region accountHandShake
	/// <summary>
	/// Stores gameID as the current game, then sends one AccountDetail built from the user, device
	/// and session singletons.
	/// </summary>
	public void sendAccountDetails(int gameID) {
		
		GameData.Instance.gameId = gameID;
		UserData userData=UserData.Instance;
		DeviceData deviceData=DeviceData.Instance;
		string sessionId=GameData.Instance.sessionId;

		int deviceIDType=1;
		int deviceIDType1=7;
		// TryParse writes 0 to its out value when parsing fails, so unreadable id types, latitude
		// or longitude are sent as 0.
		int.TryParse(deviceData.deviceIDType,out deviceIDType);
		int.TryParse(deviceData.deviceIDType1,out deviceIDType1);
		double longitude,latitude;
		double.TryParse(deviceData.latitude,out latitude);
		double.TryParse(deviceData.longitude,out longitude);
		
		DeviceDetails deviceDetail=new DeviceDetails{
			connectionType=deviceData.connectionType,
			blocked=-1L,
			deviceId=deviceData.deviceID,
			idType=deviceIDType,
			deviceId1=deviceData.deviceID1,
			idType1=deviceIDType1,
			googleAdsId=deviceData.adID,
			latitude=latitude,
			longitude=longitude,
			platForm=deviceData.platform,
			regKey=NativeCall.Instance.getGCMID(),
			deviceMake=deviceData.manufacturer,
			version=deviceData.osVersion,
			resolution=Screen.width+"x"+Screen.height,
			deviceModel=deviceData.model,
			operatorName=deviceData.networkOperator,
		};
		
		FacebookDetails facebookDetail=new FacebookDetails{
			fbUid=userData.appScopedFbUserID,
			link=userData.link,
			gender=userData.gender,
			fName=userData.firstName,
			lName=userData.lastName,
			education=new List<Education>(),
			work=new List<Work>(),
			fbBusinessToken = userData.fbBusinessToken,
		};
		AccountDetail accountDetail=new AccountDetail{
			sessionId=sessionId,
			acqGame=gameID,
			email=userData.email,
			skinId=1,
			name=userData.firstName,
			timeZone=userData.timezone,
			locale=userData.locale,
			loginChannel=userData.loginChannel,
			appVersion=Application.version,
			isNewSession=GameData.Instance.firstTimeLogin,
			installerPackage=Application.identifier,
			cityName=deviceData.cityName,
			deviceDetails=deviceDetail,
			facebookDetails=facebookDetail,
		};

		MessageHandler.Instance.sendMessage (accountDetail);
		// Cleared after sending, so only the first handshake of the run reports isNewSession from
		// a true flag.
		GameData.Instance.firstTimeLogin = false;


	}
#endregion

	/// <summary>
	/// Treats path as a bit mask of four routes valued 8, 4, 2 and 1, and tells whether the route
	/// chosen by id%4 is set. Example: id 6 gives 6%4 = 2, which is route 4; with path 5 the loop
	/// skips 8, takes 4 (leaving 1) and returns true. A negative id gives a negative remainder and
	/// route 0, which never matches.
	/// </summary>
	public bool doesIDFallInPath(long id, int path){
		int currentPath = (int)System.Math.Pow(2,id%4);
		for (int i=3;i>=0;i--) {
			int newPath = (int)System.Math.Pow(2,i);
			if(newPath <=path)
			{
				path = path - newPath;
				if(newPath == currentPath)
				{
					return true;
				}
			}
		}
		return false;
	}
	#region delay execution
	/// <summary>
	/// Schedules the callback on a DOTween sequence after delayInSeconds. With a null callback the
	/// scheduled step does nothing.
	/// </summary>
	public void executeAfterTime(float delayInSeconds, CommonData.GenericCallback callback) {
		Sequence s=DOTween.Sequence();
		s.InsertCallback(delayInSeconds,()=>{
			if (callback!=null)
				callback ();
		});
	}
    #endregion
    public void showExitGamePopup ()
	{
		// Nothing is shown when the confirmation popup prefab is not loaded.
		if(!GameLoader.Instance.checkIfObjPresent("ConfirmationPopup"))
			return;
		ConfirmationPopup popup=PrefabInstantiator.Instance.getLoadedPrefab<ConfirmationPopup>(PopupLayer.Instance.layer3,false);
		popup.setHeaderText="Game Exit";
		string message="Are you sure you want to exit Ultimate Card Club?";
		// Two specific package identifiers get a different app name in the message.
		if(Application.identifier.Equals("com.evsanor.ultimaterummy.playstore")||
		   Application.identifier.Equals("com.evsanor.ultimaterummy.ios")){
			message="Are you sure you want to exit Ultimate Rummy?";
		}
    	// Yes quits the application; No runs an empty action.
    	popup.initNormalPopup(message,()=>{
			Application.Quit();
		},()=>{

		},null,"Yes","No");
	}

	/// <summary>
	/// Maps the current game and screen to a tracking label. Game 0 gives the main lobby label.
	/// Game 1 refines its label from the saved table info, and "TP_FL" needs both chaalLimit and
	/// potLimit above 0; for example, chaalLimit 100 with potLimit 0 gives "TP_NL". Games 2 and 3
	/// depend on the scene index, and any other id returns an empty string.
	/// </summary>
	public string getTrackGameID(){
		string trackGameID = string.Empty;
		if (GameData.Instance.gameId == 0) {
			trackGameID = "Main_Lobby";
		}
		if (GameData.Instance.gameId == 1) {
			trackGameID = "TP_Lobby";
			var playerTableMsg = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
			if (playerTableMsg != null) {
				if (playerTableMsg.isVariant) {
					trackGameID = "TP_Var";
				} else if (playerTableMsg.chaalLimit > 0 && playerTableMsg.potLimit > 0) {
					trackGameID = "TP_FL";
				} else {
					trackGameID = "TP_NL";
				}
			}
		} else if (GameData.Instance.gameId == 2) {
			trackGameID = "R_PR";
			if (BaseController.Instance.currentSceneIndex == 6) {
				trackGameID = "R_Lobby";
			}else if(RummyGameData.Instance.isBetsRummy()){
				trackGameID = "R_BR";
			}
		} else if (GameData.Instance.gameId == 3) {
			trackGameID = "P_Lobby";
			if (BaseController.Instance.currentSceneIndex == 9) {
				trackGameID = "P_GT";
			}
		}
		return trackGameID;
	}

	/// <summary>
	/// Shortens a formatted amount by dropping zeros after its point while keeping its unit suffix.
	/// A six-character string is taken to end in the two-letter "Cr", and any other string in a
	/// one-character suffix. Examples: "2.00Cr" gives "2Cr", and "1.50K" gives "1.5K". An empty
	/// string fails in Substring.
	/// </summary>
	public string getZeroTrimmedValue(string str){
		string number;
		string suffix=string.Empty;
		if(str.Length==6){
			number= str.Substring(0, (str.Length - 2));
			suffix="Cr";
		}else{
			number= str.Substring(0, (str.Length - 1));
			suffix=str.Substring(str.Length-1,1);
		}
		return removeZerosAfterDecimal(number)+ string.Empty+suffix;
	}
	/// <summary>
	/// Splits at the point, strips trailing zeros and points from the fraction, and joins the parts
	/// again: "1.50" gives "1.5" and "3.00" gives "3". Without a point the input comes back
	/// unchanged, and the whole part must parse as an int.
	/// </summary>
	private string removeZerosAfterDecimal(string str){
		string result = str;
		string returnValue = string.Empty;
		if( result.EndsWith(".") ){
			result = result.Substring(0, result.Length - 1);
		}
		int pointIndex = result.IndexOf('.');
		int len = result.Length;
		if( pointIndex < 0 ){
			return str;
		}
		int startPart = int.Parse(result.Substring(0, pointIndex));
		result = result.Substring(pointIndex + 1, len - pointIndex - 1);
		result=Regex.Replace(result,"[.0]*$",string.Empty);
		if(result.Equals(string.Empty)){
			returnValue=startPart +string.Empty;
		}else{
			// A zero whole part keeps its leading zero and point, e.g. "0.5" gives
			// "0.5".
			if(startPart==0){
				return "0."+result;
			}else{
				return startPart+"."+result;
			}
		}
		return returnValue;
	}


	/// <summary>
	/// Splits milliseconds into hours, minutes and seconds, each padded to two digits. Example:
	/// 3725000 ms is 3725 s, giving "01:02:05". With noHours it gives "02:05", dropping the hours
	/// rather than adding them to the minutes.
	/// </summary>
	public string createTimeString(long miliSeconds,bool noHours=false){
		long time = miliSeconds/1000;
		int hour = (int)(time/3600);
		int diff = (int)(time%3600);
		int min = diff/60;
		int second = diff%60;
		string strHour = (hour<10?"0":string.Empty)+hour;
		string strMin = (min<10?"0":string.Empty)+min;	
		string strSec = (second<10?"0":string.Empty)+second;
		if(noHours){
			return strMin+":"+strSec+string.Empty;
		}else{
			return strHour+":"+strMin+":"+strSec+string.Empty;
		}

	}
	private CustomMessageDetails customMessageDetails;
	public CustomMessageDetails CustomMessageDetails{
		get{ return customMessageDetails;}
		set{ customMessageDetails=value;}
	}
}
