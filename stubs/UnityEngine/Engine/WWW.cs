// Stands in for UnityEngine.WWW and WWWForm: file:// and http(s):// URLs fetched with .NET on a background task; a coroutine waits on it until done.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// WWWForm collects fields, and the WWW constructor copies them at once, so fields added later
	/// are not sent. The fetch runs on the thread pool, and error, bytes and text read as null or
	/// empty until it completes.
	/// </summary>
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
	}

	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient s_http = new HttpClient();
		readonly Task m_task;
		byte[] m_bytes;
		string m_error;

		public WWW(string url) : this(url, null) { }

		// A form turns the request into a url-encoded POST.
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			List<KeyValuePair<string, string>> fields = form == null ? null : new List<KeyValuePair<string, string>>(form.m_fields);
			m_task = Task.Run(() => Fetch(fields));
		}

		public string url { get; }
		public override bool keepWaiting => !m_task.IsCompleted;
		// Null on success; read once the request is done.
		public string error => m_task.IsCompleted ? m_error : null;
		public byte[] bytes => m_task.IsCompleted ? m_bytes : null;
		public string text => m_task.IsCompleted && m_bytes != null ? new StreamReader(new MemoryStream(m_bytes), Encoding.UTF8, true).ReadToEnd() : "";
		public Texture2D texture => Texture2D.FromImage(m_task.IsCompleted ? m_bytes : null);

		async Task Fetch(List<KeyValuePair<string, string>> fields)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					m_bytes = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
					return;
				}
				using HttpResponseMessage resp = fields == null
					? await s_http.GetAsync(url)
					: await s_http.PostAsync(url, new FormUrlEncodedContent(fields));
				m_bytes = await resp.Content.ReadAsByteArrayAsync();
				if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			}
			catch (Exception e)
			{
				m_error = e.Message;
				m_bytes = null;
			}
		}
	}
}
