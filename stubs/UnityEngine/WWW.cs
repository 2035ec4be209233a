// Stand-in for UnityEngine's WWW: reads file:// and http:// addresses for real, at once; textures are blank placeholders.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		byte[] data = new byte[0];

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://")) data = File.ReadAllBytes(url.Substring(7));
				else if (postData == null) data = client.GetByteArrayAsync(url).Result;
				else
				{
					HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
					request.Content = new ByteArrayContent(postData);
					if (headers != null)
						foreach (DictionaryEntry h in headers) request.Content.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString());
					data = client.SendAsync(request).Result.Content.ReadAsByteArrayAsync().Result;
				}
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		/// <summary>
		/// Always true here, as the constructor blocks until the fetch ends; Unity's WWW downloads
		/// in the background and reports false until finished.
		/// </summary>
		public bool isDone { get { return true; } }
		public string url { get; private set; }
		public string error { get; private set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
		public Texture2D texture { get { return new Texture2D(); } }
		public AssetBundle assetBundle { get { return error == null ? new AssetBundle() : null; } }
	}
}
