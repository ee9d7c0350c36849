/*
 * Runs a repeating heartbeat on a System.Timers timer. On each tick it shifts whether the server
 * answered since the last tick into a sliding window of booleans. SignalStrengthLogic rates that
 * window, and the rating is passed to SocketConnection, which either gets the heartbeat frame or
 * is told the connection is lost (which stops this checker again). Callers call initialize, then
 * startInternetChecker, and report each reply through gotResponse.
 */
using System.Timers;

namespace CommonLibrary
{
	public class ConnectionChecker
	{
		private static ConnectionChecker instance;
		
		private short responseCount = 5;
		private bool runningDisconnectionCheker = false;
		private bool[] pingList;
		private Frame heartbeatRequest = null;
		private bool gotResponseFromServer = false;
		private Timer checkTimer = null;
		
		static ConnectionChecker() {
			instance = new ConnectionChecker();
		}
		
		/// <summary>
		/// Property to access the Singleton object.
		/// </summary>
		public static ConnectionChecker Instance {
			get {
				return instance;
			}
		}
		
		private ConnectionChecker() {
			instance = this;
			pingList = new bool[responseCount];
			
			checkTimer = new Timer();
			checkTimer.Elapsed += new ElapsedEventHandler((sender, e) =>{
				setPingList();
				// Cleared right after it is recorded, so the next tick counts only replies that
				// arrive during the coming interval.
				gotResponseFromServer = false;
				checkConnectionType();
			});
			checkTimer.Stop();
		}
		
		public static void clearInstance(){
			instance.stopInternetChecker();
			instance = null;
		}
		
		/// <summary>
		/// Ignored while running, so the window size, interval and frame change only between stop
		/// and start. responseCount must be at least 1, because setPingList writes index
		/// responseCount-1.
		/// </summary>
		public void initialize(short intervalInMiliSeconds, short responseCount, Frame heartBeatData)
		{
			if(runningDisconnectionCheker)
			{
				return;
			}
			
			this.responseCount = responseCount;
			pingList = new bool[responseCount];
			resetHeartbeat();
			checkTimer.Interval = intervalInMiliSeconds;
			heartbeatRequest = heartBeatData;
		}
		
		public void startInternetChecker()
		{
			if(runningDisconnectionCheker == false)
			{
				runningDisconnectionCheker = true;
				checkTimer.Start();
			}
		}
		
		public void stopInternetChecker()
		{
			resetHeartbeat();
			runningDisconnectionCheker = false;
			if(checkTimer != null){
				checkTimer.Stop();
			}

		}
		
		public void gotResponse()
		{
			gotResponseFromServer = true;
		}
		
		/// <summary>
		/// Example with responseCount 5: the window [T,T,T,T,T] with no reply since the last tick
		/// becomes [T,T,T,T,F], and a CHECK_CONNECTION status is sent.
		/// </summary>
		private void setPingList()
		{
			int lastIndex = responseCount-1;
			for(int i=0;i<lastIndex;i++)
				pingList[i]=pingList[i+1];
			pingList[lastIndex] = gotResponseFromServer;
			
			if(gotResponseFromServer == false)
			{
				SocketConnection.Instance.sendSocketConnectionStatus(SocketData.SocketStatus.CHECK_CONNECTION);
			}
		}
		
		//Method to Check the SignalStrength
		private void checkConnectionType()
		{
			SignalStrengthLogic.SignalStrengthStates state = SignalStrengthLogic.getSignalStrength(pingList);
			SocketConnection.Instance.setSignalStrength(state);
			
			if (state == SignalStrengthLogic.SignalStrengthStates.DISCONNECTED)
			{
				SocketConnection.Instance.connectionLost();
			}
			else
			{
				SocketConnection.Instance.sendMessage(heartbeatRequest);
			}
		}
		
		/// <summary>
		/// Filling the window with true makes a fresh start rate as fully answered until real
		/// misses shift in.
		/// </summary>
		private void resetHeartbeat()
		{
			gotResponseFromServer = false;
			
			if(pingList != null){
				for(int i=0;i<pingList.Length;i++)
					pingList[i]=true;
			}
		}
		
	}
}
