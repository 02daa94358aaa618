/// <summary>
/// URL encoding of UTF-8 text, as nicknames travel to and from the server.
/// </summary>
public class UrlCode
{
	public static string UrlEncode2(string str)
	{
		return System.Uri.EscapeDataString(str);
	}

	public static string UrlDecode(string str)
	{
		return System.Uri.UnescapeDataString(str.Replace('+', ' '));
	}
}
