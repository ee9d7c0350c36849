using System;
using System.Text;

namespace CommonLibrary
{
	/// <summary>
	/// This class provides common utility of the application.
	/// </summary>
	public class CommonUtility
	{
		public static bool SHOW_SIGNAL_LOGS = false;
		private static readonly StringBuilder _debugLog = new StringBuilder(); 
		private static readonly StringBuilder _errorLog = new StringBuilder(); 
		private static readonly StringBuilder _warningLog = new StringBuilder(); 
		
		/// <summary>
		/// This property provides function to access the debugLog variabe.
		/// Similarly, there are properties provided to access the errorLog and warningLog variables.
		/// </summary>
		public static string debugLog {
			//Try to clear the buffer each time as there is a continuous flow of logs occurring
			get {
				// Reading returns everything appended since the previous read and empties the
				// buffer in the finally block. Each entry is handed out once, and a second read
				// right after gives an empty string.
				try {
					return _debugLog.ToString();
				} catch (Exception e) {
					e.ToString();
					return "";
				} finally {
					_debugLog.Length = 0;
				}
			}
			//Only append log when new text is supplied
			set {
				// Null or empty text is ignored. Every accepted entry ends with a line break.
				if (value != null && value.Length > 0) {
					_debugLog.AppendLine(value);
				}
			}
		}
		
		/// <summary>
		/// Same read-and-clear rule as debugLog. Entries get an "ERROR : " prefix.
		/// </summary>
		public static string errorLog {
			get {
				try {
					return _errorLog.ToString();
				} catch (Exception e) {
					e.ToString();
					return "";
				} finally {
					_errorLog.Length = 0;
				}
			}
			//Only append log when new text is supplied
			set {
				if (value != null && value.Length > 0) {
					_errorLog.AppendLine("ERROR : " + value);
				}
			}
		}

		/// <summary>
		/// Same read-and-clear rule as debugLog. Entries get a "WARNING : " prefix.
		/// </summary>
		public static string warningLog {
			get {
				try {
					return _warningLog.ToString();
				} catch (Exception e) {
					e.ToString();
					return "";
				} finally {
					_warningLog.Length = 0;
				}
			}
			//Only append log when new text is supplied
			set {
				if (value != null && value.Length > 0) {
					_warningLog.AppendLine("WARNING : " + value);
				}
			}
		}
	}
}
