// Stand-in for the UniWebView plugin's web view component: no browser here, so Load reports a failed load and nothing is shown.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);

    public event ReceivedMessageDelegate OnReceivedMessage;
    public event LoadCompleteDelegate OnLoadComplete;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;
    public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;

    public string url;

    public void Load()
    {
        if (OnLoadComplete != null)
            OnLoadComplete(this, false, "no web view on this machine: " + url);
    }

    public void Show() { }

    public void Hide() { }

    public void CleanCache() { }
}
