/*
 * Shows an activity reward picture, loaded from UI/Activity by name at its native pixel size, and
 * destroys the popup when the close button is clicked.
 */
using UnityEngine;

public class UIRewardTex : MonoBehaviour
{
    public UITexture m_kTexReward;
    public GameObject m_kBtnClose;

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
    }

    public void SetData(string strName)
    {
        string strTexPath = System.IO.Path.Combine("UI/Activity", strName);
        RenderUtility.LoadUITexture(m_kTexReward, strTexPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "UI/Activity/DescAllT_Tex");
        m_kTexReward.MakePixelPerfect();
        m_kTexReward.MarkAsChanged();
    }

    // 关闭界面
    private void OnClose(GameObject go)
    {
        GameObject.Destroy(this.gameObject);
    }
}
