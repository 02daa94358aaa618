/// <summary>
/// Login platforms; NULL (0) until the player picks one.
/// </summary>
public enum PLATFORM
{
	NULL,
	YOUKE,
	QQ,
	WECHAT,
}

/// <summary>
/// GetUserPlatform is the platform value of a player not logged in yet.
/// </summary>
public enum eUserPlatform
{
	GetUserPlatform = 0,
}

/// <summary>
/// The server's isSignIn: 0 for a day not yet signed, 1 once signed.
/// </summary>
public enum eSingInStatus
{
	SignedNotTaked = 0,
	SignedTaked = 1,
}

public enum TOOLKIND
{
	TIME,
	BOMB,
	CUTCOLOR,
	FINGER,
}

public delegate void UpdateTaskScreenDel();
public delegate void UpdateMoneyDel();
public delegate void UpdateToolDel();
public delegate void UpdateSignInDayDel();
public delegate void TouchDel();

/// <summary>
/// Game Center account; this Android build has none.
/// </summary>
public class GameCenter
{
}
