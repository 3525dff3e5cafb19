/// <summary>
/// How the client logs in; Visitors (the device id) is the default.
/// </summary>
public enum eLoginType
{
	Visitors,
	Account,
	Sdk,
	TestSdkLogin,
	TestSSO,
}
