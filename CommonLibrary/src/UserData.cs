/*
 * Holds the signed-in player's profile as one shared object reached through Instance. Login state
 * is not stored but derived: isFBLogin comes from the app-scoped Facebook id, and isLoggedIn from
 * email, player id and that flag. clearData writes the values "na", 0 and -1, which make every
 * test in isLoggedIn fail afterwards.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace CommonLibrary
{
	public class UserData
	{
		private static readonly UserData instance = new UserData();
		
		private long _playerID = 0;
		private long _appScopedFbUserID = 0;
		private string _fbBusinessToken = "";
		private string _firstName = "";
		private string _lastName = "";
		private string _email = "";
		private double _timezone = 0;
		private string _gender = "";
		private string _link = "";
		private string _locale = "";
		private int _loginChannel = 0;
		private int _loginCount = 0;
		/// <summary>
		/// Starts as an empty list, so clearData can call Clear unless the setter has stored null.
		/// </summary>
		private List<long> _requestedUsers = new List<long>();
		
		private UserData() {}
		
		public static UserData Instance {
			get {
				return instance;
			}
		}
		
		public long playerID
		{
			get
			{
				return _playerID;
			}
			set
			{
				_playerID = value;
			}
		}
		
		// if appScopedFbUserID is > 1000, the account is logged in with Facebook
		public long appScopedFbUserID
		{
			get
			{
				return _appScopedFbUserID;
			}
			set
			{
				_appScopedFbUserID = value;
			}
		}

		/// <summary>
		/// The threshold is strict: 1000 gives false and 1001 gives true. The initial 0 and the -1
		/// written by clearData both give false.
		/// </summary>
		public bool isFBLogin
		{
			get
			{
				return appScopedFbUserID > 1000;
			}
		}

		/// <summary>
		/// email must not be null, since CompareTo is called on it. Example: email "na", playerID 0
		/// and fb id -1 give false, while playerID 5 alone gives true.
		/// </summary>
		public bool isLoggedIn
		{
			get
			{
				// user is logged in if he has an email address, a player id or is fb logged in
				return ((email.CompareTo("na")!=0 && email.Length>0) || playerID>0 || isFBLogin);
			}
		}
		

		public string fbBusinessToken
		{
			get
			{
				return _fbBusinessToken;
			}
			set
			{
				_fbBusinessToken = value;
			}
		}
		
		public string firstName
		{
			get
			{
				return _firstName;
			}
			set
			{
				_firstName = value;
			}
		}
		
		public string lastName
		{
			get
			{
				return _lastName;
			}
			set
			{
				_lastName = value;
			}
		}
		
		public string email
		{
			get
			{
				return _email;
			}
			set
			{
				_email = value;
			}
		}
		
		public double timezone
		{
			get
			{
				return _timezone;
			}
			set
			{
				_timezone = value;
			}
		}
		
		public string gender
		{
			get
			{
				return _gender;
			}
			set
			{
				_gender = value;
			}
		}
		
		public string link
		{
			get
			{
				return _link;
			}
			set
			{
				_link = value;
			}
		}
		
		public string locale
		{
			get
			{
				return _locale;
			}
			set
			{
				_locale = value;
			}
		}
		
		public int loginChannel
		{
			get
			{
				return _loginChannel;
			}
			set
			{
				_loginChannel = value;
			}
		}
		
		/// <summary>
		/// The setter replaces the list reference, so clearData empties whichever list was last
		/// assigned, including one a caller still holds.
		/// </summary>
		public List<long> requestedUsers
		{
			get
			{
				return _requestedUsers;
			}
			set
			{
				_requestedUsers = value;
			}
		}
		
		public int loginCount
		{
			get
			{
				return _loginCount;
			}
			set
			{
				_loginCount = value;
			}
		}

		public void clearData()
		{
			playerID = 0;
			appScopedFbUserID = -1;
			fbBusinessToken = "na";
			firstName = "na";
			lastName = "na";
			email = "na";
			timezone = 0;
			gender = "na";
			link = "na";
			locale = "na";
			loginChannel = 0;
			loginCount = 0;
			requestedUsers.Clear();
		}

		/// <summary>
		/// Builds one brace-wrapped line of name:value pairs for the profile fields.
		/// </summary>
		public string toString()
		{
			StringBuilder sb = new StringBuilder("{");
			sb.Append("playerID:" + playerID.ToString() + ",");
			sb.Append("appScopedFbUserID:" + appScopedFbUserID.ToString() + ",");
			sb.Append("fbBusinessToken:" + fbBusinessToken + ",");
			sb.Append("firstName:" + firstName + ",");
			sb.Append("lastName:" + lastName + ",");
			sb.Append("email:" + email + ",");
			sb.Append("timezone:" + timezone.ToString() + ",");
			sb.Append("gender:" + gender + ",");
			sb.Append("link:" + link + ",");
			sb.Append("locale:" + locale + ",");
			sb.Append("loginChannel:" + loginChannel.ToString() + ",");
			sb.Append("apprequests:" + requestedUsers.ToString());
			sb.Append("logincong:" + loginCount.ToString() + ",");
			sb.Append("}");
			
			return sb.ToString();
		}
	}
}
