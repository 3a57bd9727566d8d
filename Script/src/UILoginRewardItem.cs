/*
 * Holds the title label for one login-reward entry.
 */
using UnityEngine;

public class UILoginRewardItem : MonoBehaviour
{
	public UILabel m_kLabTitle;
}
