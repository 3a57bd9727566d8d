/*
 * Hides the first-recharge activity once the player has claimed it and otherwise defers to the
 * base open check; joining opens the shop screen.
 */
using UnityEngine;

public class SYSAcivityFirstRecharge : SYSAcivityBase
{
	private bool m_bGot = false;
	
    public SYSAcivityFirstRecharge()
    {

    }
	
	public override bool IsOpen()
	{
		m_bGot = SYSInfoSystem.Instance().GetFirstRecharge();
		
		if(m_bGot)
		{
			return false;
		}
		
		return base.IsOpen();
	}
	
	public override bool JoinIn()
	{
		Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, 0, 0);
		
		return true;
	}
}
