// Stand-in for the game's server: answers the /Cross/ paths the game calls with the JSON that
// NetController reads, from state kept in memory per user (user id and platform). Listens where
// --urls says; its DES key is the setting DesKey (--DesKey=...), by default the key the game sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public class ServerUser
{
	public string Id, Platform, Nick = "", Picture = "";
	/// money, time, bomb, cutcolor, finger, as userProps lists them
	public int[] Props;
	public int HighScore, Days;
	public string SignDate = "", MissionDate = "";
	public List<string> Missions = new List<string>();
}

public static class GameServer
{
	static readonly string[] SignInConf = { "1,10", "2,1", "3,1", "4,1", "5,1", "1,20", "1,50" };
	// id,rmb,buy,diamond,time,bomb,color,hand: the order of ShopData's constructor
	const string ShopConf = "1,2,30,0,0,0,0,0;2,4,60,8,0,0,0,0;3,6,90,28,0,0,0,0;4,10,150,78,0,0,0,0;"
		+ "5,20,300,200,0,0,0,0;6,30,450,450,0,0,0,0;7,6,60,30,3,3,3,3";
	// infor, type, task_number, reward (1 money .. 5 finger), reward_number
	static readonly object[][] Missions = {
		new object[] { "消除20个", "12", 20, 1, 10 },
		new object[] { "使用3次道具", "31", 3, 3, 1 },
		new object[] { "重新开始1次关卡", "32", 1, 2, 1 } };

	public static WebApplication Build(string[] args)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		WebApplication app = builder.Build();
		string key = app.Configuration["DesKey"] ?? "Cr0ssKey";
		Dictionary<string, ServerUser> users = new Dictionary<string, ServerUser>();
		string today() => DateTime.Now.ToString("yyyy-MM-dd");

		ServerUser user(string id, string platform)
		{
			ServerUser u;
			if (!users.TryGetValue(id + "|" + platform, out u))
				users[id + "|" + platform] = u = new ServerUser { Id = id, Platform = platform };
			return u;
		}
		ServerUser asker(HttpRequest r) => user(r.Query["userID"], r.Query["platform"]);
		IResult answer(string info, object data = null) => Results.Json(new { info, data = data ?? new { } });
		void map(string path, Func<HttpRequest, IResult> f) =>
			app.MapMethods("/Cross/" + path, new[] { "GET", "POST" }, (HttpRequest r) => { lock (users) return f(r); });

		map("loginEncrypt", r =>
		{
			// A wrong key fails to decrypt, or gives text that is not the game's login record.
			string[] info = null;
			try { info = Decrypt(r.Form["userInfo"], key).Split("##"); }
			catch (CryptographicException) { }
			if (info == null || info.Length != 10) return answer("1", new { isSignIn = 0, highScore = 0 });
			ServerUser u = user(info[0], info[1]);
			if (info[3] != "None") { u.Nick = info[3]; u.Picture = info[4]; }
			return answer("0", new { isSignIn = u.SignDate == today() ? 1 : 0, highScore = u.HighScore });
		});
		map("getConfData", r =>
		{
			ServerUser u = asker(r);
			if (u.Props == null) u.Props = r.Query["userProps"].ToString().Split(';').Select(int.Parse).ToArray();
			if (u.Days == 7 && u.SignDate != today()) u.Days = 0;
			return answer("1", new { signInConf = string.Join(";", SignInConf), daysToUpdate = 7 - u.Days,
				userProps = string.Join(";", u.Props), shopConf = ShopConf, signInNum = u.Days });
		});
		map("signIn", r =>
		{
			ServerUser u = asker(r);
			if (u.SignDate == today() || u.Props == null) return answer("0");
			if (u.Days == 7) u.Days = 0;
			int[] reward = SignInConf[u.Days].Split(',').Select(int.Parse).ToArray();
			u.Props[reward[0] - 1] += reward[1];
			u.Days++;
			u.SignDate = today();
			return answer("1");
		});
		map("getDailyMission", r =>
		{
			Dictionary<string, object> conf = new Dictionary<string, object>();
			for (int i = 0; i < Missions.Length; i++)
				conf[(i + 1).ToString()] = new { infor = Missions[i][0], type = Missions[i][1], task_number = Missions[i][2],
					reward = Missions[i][3], reward_number = Missions[i][4] };
			return answer("1", new { missionDate = today(), missionConf = conf });
		});
		map("missionComplete", r =>
		{
			ServerUser u = asker(r);
			object[] m = Missions.FirstOrDefault(x => (string)x[1] == r.Query["missionType"]);
			if (u.MissionDate != today()) { u.MissionDate = today(); u.Missions.Clear(); }
			if (m == null || u.Props == null || u.Missions.Contains((string)m[1])) return answer("0");
			u.Missions.Add((string)m[1]);
			u.Props[(int)m[3] - 1] += (int)m[4];
			return answer("1");
		});
		map("propsExpend", r =>
		{
			ServerUser u = asker(r);
			if (u.Props != null) u.Props[int.Parse(r.Query["propsID"]) - 1] -= int.Parse(r.Query["propsNum"]);
			return answer("1");
		});
		map("buyDiamond", r =>
		{
			ServerUser u = asker(r);
			Console.WriteLine("buyDiamond " + r.QueryString);
			if (u.Props != null)
			{
				string[] names = { "diamond", "time", "bomb", "color", "hand" };
				for (int i = 0; i < names.Length; i++) u.Props[i] += int.Parse(r.Query[names[i]]);
			}
			return answer("1");
		});
		map("transactionRecord", r =>
		{
			Console.WriteLine("transactionRecord " + r.QueryString);
			return answer("1");
		});
		map("updateHighScore", r =>
		{
			ServerUser u = user(r.Form["userID"], r.Form["platform"]);
			u.HighScore = Math.Max(u.HighScore, int.Parse(r.Form["highScore"]));
			return answer("1");
		});
		map("getRankList", r =>
		{
			ServerUser me = asker(r);
			List<ServerUser> ranked = users.Values.Where(u => u.Platform == me.Platform && u.Nick != "")
				.OrderByDescending(u => u.HighScore).ToList();
			Dictionary<string, object> data = new Dictionary<string, object>();
			data["curUserInfo"] = ranked.Contains(me) ? (object)Line(me, ranked.IndexOf(me) + 1) : new { };
			for (int i = 0; i < ranked.Count; i++) data[(i + 1).ToString()] = Line(ranked[i], i + 1);
			return answer("1", data);
		});
		return app;
	}

	static object Line(ServerUser u, int rank)
	{
		return new { highScore = u.HighScore, nickName = u.Nick, rankNum = rank, picUrl = u.Picture };
	}

	/// DES (CBC, the key also as IV, PKCS7) from Base64, as the game's Security encrypts.
	public static string Decrypt(string data, string key)
	{
		byte[] k = Encoding.UTF8.GetBytes(key.Substring(0, 8));
		using (DES des = DES.Create())
		{
			byte[] input = Convert.FromBase64String(data);
			return Encoding.UTF8.GetString(des.CreateDecryptor(k, k).TransformFinalBlock(input, 0, input.Length));
		}
	}

	public static void Main(string[] args)
	{
		Build(args).Run();
	}
}
