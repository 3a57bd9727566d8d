using UnityEngine;

/// <summary>
/// Marks the dispatch screen, which stays visible under a screen opened over it.
/// </summary>
public class UIDispatch : UIScriptBase
{
}
