// Stand-in for the UniWebView plugin's message from a page ("uniwebview://path?args"); the web view stand-in sends none.
public struct UniWebViewMessage
{
    public string rawMessage;
    public string path;
}
