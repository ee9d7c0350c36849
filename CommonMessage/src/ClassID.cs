/// <summary>
/// Services named in HandShake.serviceID. A service is a block of message codes (the bits above
/// the low 20, see CommonMessage.MessageConstants); login is block 2, that of GetUserIDRequest.
/// </summary>
public enum ClassID
{
	LOGIN_SERVICE = 2
}
