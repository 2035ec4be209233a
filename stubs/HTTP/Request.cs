// Stand-in for UnityHTTP's HTTP.Request / HTTP.Response: a real HTTP request on a background thread.
using System;
using System.Net.Http;
using System.Threading;

namespace HTTP
{
	public class Request
	{
		static readonly HttpClient client = new HttpClient();
		readonly string method;
		readonly string uri;
		volatile bool done;

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		public bool isDone { get { return done; } }
		public Exception exception { get; private set; }
		public Response response { get; private set; }

		public void Send()
		{
			done = false;
			new Thread(() =>
			{
				try
				{
					HttpResponseMessage answer = client.Send(new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), uri));
					response = new Response(answer.Content.ReadAsStringAsync().Result);
				}
				catch (Exception e) { exception = e; }
				done = true;
			}) { IsBackground = true }.Start();
		}
	}

	public class Response
	{
		internal Response(string text) { Text = text; }
		public string Text { get; private set; }
	}
}
