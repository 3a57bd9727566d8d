/*
 * Holds three inspector-set widgets, two textures and a morale label, with no logic.
 */
using UnityEngine;

public class UIBattlefieldEncourage : MonoBehaviour
{
    public UITexture m_kTextureEncourageWarrior;
    public UILabel m_kAddMoraleNum;
    public UITexture m_kSuccess;
}
