// Stand-in for the ShareSDK for Unity (cn.sharesdk.unity3d): QQ/WeChat login and the share menu,
// answering on a later frame as the SDK does, and its MiniJSON, handing the parsing on to System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType { QQ, WeChat }
	public enum ResponseState { Begin, Success, Fail, Cancel }
	public delegate void AuthResultEvent(ResponseState state, PlatformType type, Hashtable error);
	public delegate void GetUserInfoResultEvent(ResponseState state, PlatformType type, Hashtable user);
	public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo);

	public class ShareSDK : MonoBehaviour
	{
		public AuthResultEvent authHandler;
		public GetUserInfoResultEvent showUserHandler;
		public ShareResultEvent shareHandler;
		List<PlatformType> authorized = new List<PlatformType>();

		IEnumerator Later(System.Action a)
		{
			yield return null;
			a();
		}
		/// The user's id on a platform, derived from the device.
		string UserId(PlatformType type) { return type + SystemInfo.deviceUniqueIdentifier.Substring(0, 12); }

		/// <summary>
		/// Authorize records the platform and reports Success on the next frame with no login step,
		/// unlike the SDK, which opens the platform's own authorization.
		/// </summary>
		public void Authorize(PlatformType type)
		{
			authorized.Add(type);
			StartCoroutine(Later(() => authHandler(ResponseState.Success, type, new Hashtable())));
		}
		public bool HasAuthorized(PlatformType type) { return authorized.Contains(type); }
		public Hashtable GetAuthInfo(PlatformType type)
		{
			Hashtable h = new Hashtable();
			h["userID"] = UserId(type);
			return h;
		}
		public void GetUserInfo(PlatformType type)
		{
			Hashtable user = new Hashtable();
			string id = UserId(type), picture = "http://game-server.example/head/" + id + ".png";
			user["nickname"] = type + "玩家" + id.Substring(id.Length - 4);
			if (type == PlatformType.QQ) user["figureurl_qq_2"] = picture;
			else { user["unionid"] = id; user["headimgurl"] = picture; }
			StartCoroutine(Later(() => showUserHandler(ResponseState.Success, type, user)));
		}
		/// <summary>
		/// Every share reports Success for WeChat on the next frame and shows no menu, unlike the
		/// SDK, which shows one and reports the platform chosen.
		/// </summary>
		public void ShowShareMenu(Hashtable content)
		{
			StartCoroutine(Later(() => shareHandler(ResponseState.Success, PlatformType.WeChat, content)));
		}
	}

	/// JSON text to Hashtable, ArrayList, string, double and bool, and back.
	public static class MiniJSON
	{
		public static object jsonDecode(string json)
		{
			try { return Convert(JsonDocument.Parse(json).RootElement); }
			catch (JsonException) { return null; }
		}
		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Hashtable h = new Hashtable();
					foreach (JsonProperty p in e.EnumerateObject()) h[p.Name] = Convert(p.Value);
					return h;
				case JsonValueKind.Array: return new ArrayList(e.EnumerateArray().Select(Convert).ToList());
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
		public static string jsonEncode(object json)
		{
			return JsonSerializer.Serialize(json, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}
	}
}
