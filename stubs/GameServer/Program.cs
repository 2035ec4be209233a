// Stand-in for the game server's web service (Func.asmx): answers ClientController's calls on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using WildShotController;

namespace GameServer
{
	public static class Program
	{
		const string START = "<string xmlns=\"http://gamesv.example/\">";
		const string END = "</string>";
		const string SUCCESS = "31";	// RootController._ResultCode.RESULT_CODE_SUCCESS
		const string FAIL = "9";		// RootController._ResultCode.RESULT_CODE_FAIL
		const string ALREADY = "1";		// RootController._ResultCode.RESULT_CODE_ALREADY_ACTION

		static HttpListener listener;
		static readonly object gate = new object();
		// message records "Idx,FromUserIdx,MessageType,ToKakaoUserId,TypeIdx" (TypeIdx = amount), per KakaoUserId
		static Dictionary<string, List<long[]>> inbox;
		static string lastListed;
		static long nextIdx;
		static List<string> strangers;
		static HashSet<string> hearted;
		static HashSet<string> reviewed;

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 3595;
			Start(port);
			Console.WriteLine("GameServer on http://127.0.0.1:" + port + "/Func.asmx/");
			Thread.Sleep(Timeout.Infinite);
		}

		// Starts (fresh state) on 127.0.0.1:port; the game reaches it with GAME_SERVER_URL=http://127.0.0.1:<port>/Func.asmx/
		public static void Start(int port)
		{
			lock (gate)
			{
				inbox = new Dictionary<string, List<long[]>>();
				lastListed = null;
				nextIdx = 1;
				strangers = new List<string>();
				hearted = new HashSet<string>();
				reviewed = new HashSet<string>();
				for (int i = 0; i < 12; i++)
				{
					strangers.Add((9001 + i) + ",player" + (i + 1).ToString("00") + "," + (1200 - i * 50));
				}
			}
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			HttpListener l = listener;
			new Thread(() => Serve(l)) { IsBackground = true }.Start();
		}

		public static void Stop()
		{
			if (listener != null) listener.Close();
			listener = null;
		}

		static void Serve(HttpListener l)
		{
			while (l.IsListening)
			{
				HttpListenerContext c;
				try { c = l.GetContext(); } catch (Exception) { return; }
				string body;
				try { body = Answer(c.Request.RawUrl); } catch (Exception) { body = FAIL; }
				byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + START + body + END);
				c.Response.ContentType = "text/xml; charset=utf-8";
				c.Response.ContentLength64 = bytes.Length;
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		}

		// rawUrl: /Func.asmx/<method>?parametors=<WATCrypt text, not URL-escaped>
		static string Answer(string rawUrl)
		{
			int q = rawUrl.IndexOf('?');
			string path = q < 0 ? rawUrl : rawUrl.Substring(0, q);
			string method = path.Substring(path.LastIndexOf('/') + 1);
			string query = q < 0 ? "" : rawUrl.Substring(q + 1);
			string[] f = query.StartsWith("parametors=") ? WATCrypt.Decrypt(Uri.UnescapeDataString(query.Substring(11))).Split('}') : new string[0];
			lock (gate)
			{
				switch (method)
				{
					case "userDelete":
					case "characterEquip":
					case "shopChangeFriendlyScoreToRuby":
					case "shopSellItem":
						return SUCCESS;
					case "setReview":
						// the review reward is given once a user: RESULT_CODE_ALREADY_ACTION after that
						return reviewed.Add(f[0]) ? SUCCESS : ALREADY;
					case "messageList":
						return MessageList(f[0], long.Parse(f[1]));
					case "messageReceive":
						foreach (List<long[]> list in inbox.Values)
							list.RemoveAll(m => m[0] == long.Parse(f[1]));
						return SUCCESS;
					case "messageReceiveAll":
						// the call names the user by UserIdx only: it clears the inbox last listed (the client lists before it claims)
						if (lastListed != null) inbox[lastListed].Clear();
						return SUCCESS;
					case "userInvite":
						// ‹UserIdx}inviteIdx› (callWebServiceSendInviteScore): the invited stranger leaves the list
						if (f.Length > 1) strangers.RemoveAll(x => x.StartsWith(f[1] + ","));
						return SUCCESS;
					case "messageSendLife":
						// ‹UserIdx}friendIdx› (callWebServiceSendLifeScore): one heart a user to a friend, RESULT_CODE_ALREADY_ACTION after that
						return hearted.Add(f[0] + "}" + f[1]) ? SUCCESS : ALREADY;
					case "getStrangerList":
						return string.Join("}", strangers);
					default:
						return FAIL;
				}
			}
		}

		static string MessageList(string kakaoUserId, long lastReadIdx)
		{
			if (!inbox.ContainsKey(kakaoUserId))
			{
				// a new user starts with gold, ruby and the four coupon kinds (_ItemType 1, 2, 10, 11, 12, 13; TypeIdx = amount)
				List<long[]> list = new List<long[]>();
				foreach (long[] m in new long[][] { new long[] { 1, 1000 }, new long[] { 1, 500 }, new long[] { 2, 10 }, new long[] { 2, 5 },
					new long[] { 10, 1 }, new long[] { 11, 2 }, new long[] { 12, 1 }, new long[] { 13, 2 } })
					list.Add(new long[] { nextIdx++, 0, m[0], m[1] });
				inbox[kakaoUserId] = list;
			}
			lastListed = kakaoUserId;
			List<string> records = new List<string>();
			foreach (long[] m in inbox[kakaoUserId])
				if (m[0] > lastReadIdx)
					records.Add(m[0] + "," + m[1] + "," + m[2] + "," + kakaoUserId + "," + m[3]);
			return string.Join("}", records);	// empty body = empty list
		}
	}
}
