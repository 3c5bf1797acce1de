// Stand-in for the Unity engine (UnityEngine.WWW): a real HTTP GET through .NET's HttpClient, which
// honours the environment's proxy settings; error is null on success.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
		readonly Task request;
		string failure;
		string body;

		public WWW(string url)
		{
			request = Fetch(url);
		}

		async Task Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		public bool isDone
		{
			get { return request.IsCompleted; }
		}

		public string error
		{
			get { return isDone ? failure : null; }
		}

		public string text
		{
			get { return isDone ? body : ""; }
		}

	}
}
