// Stand-in for the Unity engine's WWW and WWWForm: real HTTP(S) through HttpClient, and file:// URLs read from disk.
// The request runs in the background; a coroutine that yields the WWW resumes once isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient ms_kClient = new HttpClient();
		readonly string m_strUrl;
		volatile bool m_bDone;
		byte[] m_kBytes;
		string m_strError;

		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form.data) { }
		public WWW(string url, byte[] postData)
		{
			m_strUrl = url;
			Task.Run(() => Fetch(postData));
		}

		async Task Fetch(byte[] kPost)
		{
			try
			{
				Uri uri = new Uri(m_strUrl);
				if (uri.IsFile)
				{
					m_kBytes = File.ReadAllBytes(uri.LocalPath);
					return;
				}
				HttpResponseMessage r;
				if (kPost == null) r = await ms_kClient.GetAsync(uri);
				else
				{
					ByteArrayContent c = new ByteArrayContent(kPost);
					c.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					r = await ms_kClient.PostAsync(uri, c);
				}
				m_kBytes = await r.Content.ReadAsByteArrayAsync();
				if (!r.IsSuccessStatusCode) m_strError = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				m_strError = e is HttpRequestException && e.InnerException != null ? e.InnerException.Message : e.Message;
				m_kBytes = m_kBytes ?? new byte[0];
			}
			finally
			{
				m_bDone = true;
			}
		}

		/// <summary>
		/// The version argument is ignored and nothing is cached, so every call downloads again,
		/// unlike Unity, which keeps the file in its cache under that version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		public string url { get { return m_strUrl; } }
		public bool isDone { get { return m_bDone; } }
		/// <summary>
		/// Progress jumps straight from 0 to 1 in this stub, unlike Unity, which reports partial
		/// progress during a download.
		/// </summary>
		public float progress { get { return m_bDone ? 1f : 0f; } }
		public string error { get { return m_bDone ? m_strError : null; } }
		public byte[] bytes { get { return m_bDone ? m_kBytes : new byte[0]; } }
		public string text { get { return m_bDone ? new UTF8Encoding(false).GetString(m_kBytes).TrimStart('\uFEFF') : ""; } }
		public Texture2D texture
		{
			get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
		}
		// A file:// bundle is read from its own path; any other URL's file is looked for under the asset root.
		public AssetBundle assetBundle
		{
			get
			{
				if (!m_bDone || m_strError != null) return null;
				Uri kUri = new Uri(m_strUrl);
				string strPath = Uri.UnescapeDataString(kUri.AbsolutePath);
				return new AssetBundle(kUri.IsFile ? kUri.LocalPath : Path.Combine(EngineLoop.AssetRoot, Path.GetFileName(strPath)));
			}
		}
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly StringBuilder m_kData = new StringBuilder();
		public void AddField(string fieldName, string value)
		{
			if (m_kData.Length > 0) m_kData.Append('&');
			m_kData.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value));
		}
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(m_kData.ToString()); } }
	}
}
