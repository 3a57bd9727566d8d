/*
 * Hosts a page in a UniWebView. Start takes the URL and post arguments from the base string
 * parameters. initWebView then subscribes the handlers, builds the URL and loads it. The view is
 * also kept in a static field so SwitchWebView can show or hide it from elsewhere. The page closes
 * through a "close" message or the should-close callback. Both paths call dropWebView and close
 * the UI_WebView screen.
 */
using System;
using UnityEngine;

public class UIScriptWebBase : UIScriptBase
{
	protected string m_url;

	protected string m_postArgs;

	public UniWebView _webView;

	/// <summary>
	/// Static, so only the first initWebView in the process clears the view's cache.
	/// </summary>
	private static bool isFirstLoad = true;

	/// <summary>
	/// Holds the most recently initialised view. dropWebView clears it.
	/// </summary>
	private static UniWebView _globalWebView;

	private string m_signKey = "YOUR_SIGN_KEY";

	private void Start()
	{
		this.SetUrl(this.m_strParam1, this.m_strParam2);
		this.initWebView();
	}

	public static void SwitchWebView(bool bShow)
	{
		Debug.Log("switch web view:" + bShow);
		if (UIScriptWebBase._globalWebView != null)
		{
			if (bShow)
			{
				UIScriptWebBase._globalWebView.Show();
			}
			else
			{
				UIScriptWebBase._globalWebView.Hide();
			}
		}
	}

	public void SetUrl(string url, string postArgs = null)
	{
		this.m_url = url;
		this.m_postArgs = postArgs;
	}

	/// <summary>
	/// Hides, destroys and unsubscribes all four handlers. It also clears both the instance field
	/// and the static reference, so a later SwitchWebView does nothing.
	/// </summary>
	protected void dropWebView(UniWebView webView)
	{
		webView.Hide();
		UnityEngine.Object.Destroy(webView);
		webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(this.OnReceivedMessage);
		webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(this.OnLoadComplete);
		webView.OnWebViewShouldClose -= new UniWebView.WebViewShouldCloseDelegate(this.OnWebViewShouldClose);
		webView.OnEvalJavaScriptFinished -= new UniWebView.EvalJavaScriptFinishedDelegate(this.OnEvalJavaScriptFinished);
		this._webView = null;
		UIScriptWebBase._globalWebView = null;
	}

	protected void initWebView()
	{
		Debug.Log("initWebView|" + this.m_url);
		if (string.IsNullOrEmpty(this.m_url))
		{
			Debug.LogError("miss url!!!");
			return;
		}
		if (UIScriptWebBase.isFirstLoad)
		{
			UIScriptWebBase.isFirstLoad = false;
			this._webView.CleanCache();
		}
		UIScriptWebBase._globalWebView = this._webView;
		this._webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(this.OnReceivedMessage);
		this._webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(this.OnLoadComplete);
		this._webView.OnWebViewShouldClose += new UniWebView.WebViewShouldCloseDelegate(this.OnWebViewShouldClose);
		this._webView.OnEvalJavaScriptFinished += new UniWebView.EvalJavaScriptFinishedDelegate(this.OnEvalJavaScriptFinished);
		if (string.IsNullOrEmpty(this.m_postArgs))
		{
			this._webView.url = this.m_url;
		}
		else
		{
			// With post arguments, the URL becomes url?json=<escaped args>&sign=<MD5 of args, "|"
			// and the sign key>. For example, args {"a":1} are signed as Md5Sum.Calc of the args
			// followed by "|" and m_signKey.
			string text = WWW.EscapeURL(this.m_postArgs);
			string text2 = Md5Sum.Calc(this.m_postArgs + "|" + this.m_signKey);
			this._webView.url = this.m_url + "?json=" + text + "&sign=" + text2;
		}
		this._webView.Load();
	}

	private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
	{
		if (success)
		{
			webView.Show();
		}
		else
		{
			Debug.Log("Something wrong in webview loading: " + errorMessage);
		}
	}

	private void OnEvalJavaScriptFinished(UniWebView webView, string result)
	{
		Debug.Log("js result: " + result);
	}

	/// <summary>
	/// Closes only the view this script owns and returns true. For any other view it returns false.
	/// </summary>
	protected virtual bool OnWebViewShouldClose(UniWebView webView)
	{
		if (webView == this._webView)
		{
			this.dropWebView(webView);
			Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_WebView);
			this._webView = null;
			return true;
		}
		return false;
	}

	protected virtual void handleMessage(UniWebView webView, UniWebViewMessage message)
	{
	}

	/// <summary>
	/// The message path "close" tears the view down and "refresh" reloads it. Every other path goes
	/// to handleMessage, which is empty here and meant for subclasses to override.
	/// </summary>
	protected virtual void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{
		Debug.Log("OnReceivedMessage|" + message.rawMessage);
		if (string.Equals(message.path, "close"))
		{
			this.dropWebView(webView);
			Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_WebView);
		}
		else if (string.Equals(message.path, "refresh"))
		{
			webView.Load();
		}
		else
		{
			this.handleMessage(webView, message);
		}
	}
}
