/*
 * Pauses the battle while enabled and resumes it when disabled; a click on the full-screen button
 * asks this object and its parents to run Exit.
 */
using UnityEngine;

public class UIGuide_BattlefieldCam : MonoBehaviour 
{
    public GameObject m_kFullScreenBtn;

    void OnEnable()
    {
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, true);
    }

    void OnDisable()
    {
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        UIEventListener.Get(m_kFullScreenBtn).onClick += OnClick;
    }

    void ShowFirstFinger()
    {
        gameObject.SetActive(true);
    }

    void OnClick(GameObject kGo)
    {
        // SendMessageUpwards calls Exit on every script of this object and of each parent.
        SendMessageUpwards("Exit");
    }
}
