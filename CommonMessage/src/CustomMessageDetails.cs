/// <summary>
/// Plain holder for a server-configured message, with every value kept as a string and every
/// property a direct get and set. The lf_ fields are the login-failure counterparts of the plain
/// ones, and CustomMessagePopupScript chooses between them by popup type. Flags are text: the popup
/// treats Is_img_msg as set only when it equals "true" ignoring case. It expects a button action of
/// NA, SUPPORT, PLAYSTORE or GENERICLINK, and any other non-null action gets the OK button.
/// Show_custom_msg starts as "false", both version bounds as "0", and the other fields as empty
/// strings.
/// </summary>
public class CustomMessageDetails
{
	private string show_custom_msg = "false";
	private string app_id = "UR";
	private string app_version_min = "0";
	private string app_version_max = "0";
	private string message_str = string.Empty;
	private string is_img_msg = string.Empty;
	private string msg_img_url = string.Empty;
	private string button_label = string.Empty;
	private string button_action = string.Empty;
	private string redirect_url = string.Empty;
	private string lf_msg_img_url = string.Empty;
	private string lf_button_label = string.Empty;
	private string lf_button_action = string.Empty;
	private string lf_redirect_url = string.Empty;

	public string Show_custom_msg
	{
		get{return show_custom_msg;}
		set{show_custom_msg = value;}
	}

	public string App_id
	{
		get{return app_id;}
		set{app_id = value;}
	}

	public string App_version_min
	{
		get{return app_version_min;}
		set{app_version_min = value;}
	}

	public string App_version_max
	{
		get{return app_version_max;}
		set{app_version_max = value;}
	}

	public string Message_str
	{
		get{return message_str;}
		set{message_str = value;}
	}

	public string Is_img_msg
	{
		get{return is_img_msg;}
		set{is_img_msg = value;}
	}

	public string Msg_img_url
	{
		get{return msg_img_url;}
		set{msg_img_url = value;}
	}

	public string Button_label
	{
		get{return button_label;}
		set{button_label = value;}
	}

	public string Button_action
	{
		get{return button_action;}
		set{button_action = value;}
	}

	public string Redirect_url
	{
		get{return redirect_url;}
		set{redirect_url = value;}
	}

	public string Lf_msg_img_url
	{
		get{return lf_msg_img_url;}
		set{lf_msg_img_url = value;}
	}

	public string Lf_button_label
	{
		get{return lf_button_label;}
		set{lf_button_label = value;}
	}

	public string Lf_button_action
	{
		get{return lf_button_action;}
		set{lf_button_action = value;}
	}

	public string Lf_redirect_url
	{
		get{return lf_redirect_url;}
		set{lf_redirect_url = value;}
	}
}
