/*
 * Attaches one prompt badge per target GameObject, keeping them in a static dictionary keyed by
 * the target, and forwards the wanted state to the badge's UIPrompt. The first bind for a target
 * loads the prefab, parents it under the target and positions it. Later binds reuse that badge.
 * Because all four methods share the dictionary, a badge created by one kind of bind keeps its
 * first position when another kind is used. The exception is BindPromptForButton, which
 * repositions on every call. Entries are only ever added here.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPromptManager
{
	/// <summary>
	/// Maps each target to the badge instance created for it.
	/// </summary>
	private static Dictionary<GameObject, GameObject> m_dictPrompt = new Dictionary<GameObject, GameObject>();

	// 绑定矩形红点提示
	public static void BindPrompt(GameObject go, bool bShow, bool bReSet = false, 
		float posX = 0, float posY = 0, float scale = 1.0f)
	{
		GameObject goRP = null;
		if(!m_dictPrompt.ContainsKey( go ))
		{
			goRP = ResourceMgr.LoadUIResources( "UI/UI_Prompt_Prefab" );
			UIManager.AddChild( go, goRP );
			m_dictPrompt.Add( go, goRP );

			Vector3 posPrompt = Vector3.zero;
			if( bReSet )
			{
				posPrompt.x = posX;
				posPrompt.y = posY;
				goRP.transform.localScale = new Vector3(scale, scale, 1.0f);
			}
			else
			{
				// The default position is a third of the target's BoxCollider size, so a 90 by 60
				// collider gives (30, 20). The target must have a BoxCollider on this path.
				var boxCollider = go.GetComponent<BoxCollider>();
				Vector3 nodeSize = boxCollider.size;

				posPrompt.x = nodeSize.x/3;
				posPrompt.y = nodeSize.y/3;
			}
			
			// The z is offset by 6 from the target's own local z, while the other bind methods use
			// 5.
			posPrompt.z = go.transform.localPosition.z - 6f;
			goRP.transform.localPosition = posPrompt;
		}
		else
		{
			// This branch runs only when ContainsKey is true, so the lookup finds the badge.
			if( !m_dictPrompt.TryGetValue( go, out goRP ) )
				return;
		}
		UIPrompt kRP = goRP.GetComponent<UIPrompt>();
		if( null == kRP )
			return;

		kRP.SetData( bShow );

	}

	// 绑定矩形红点 个数提示
	public static void BindPrompt(GameObject go, int nCount, bool bTranspose = false)
	{
		GameObject goRP = null;
		if( !m_dictPrompt.ContainsKey( go ) )
		{
			goRP = ResourceMgr.LoadUIResources( "UI/UI_Prompt_Prefab" );
			UIManager.AddChild( go, goRP );
			m_dictPrompt.Add( go, goRP );

			Vector3 posPrompt = Vector3.zero;

			var boxCollider = go.GetComponent<BoxCollider>();
			Vector3 size = boxCollider.size;
			// bTranspose mirrors x to the left edge. A 100 by 40 collider gives (-50, 20) instead
			// of (50, 20).
			if (bTranspose)
			{
				posPrompt.x = -size.x / 2;
				posPrompt.y =  size.y / 2;
			}
			else
			{
				posPrompt.x =  size.x / 2;
				posPrompt.y =  size.y / 2;
			}
			posPrompt.z = go.transform.localPosition.z - 5f;
			goRP.transform.localPosition = posPrompt;
		}
		else
		{
			if( !m_dictPrompt.TryGetValue( go, out goRP ) )
				return;
		}
		UIPrompt kRP = goRP.GetComponent<UIPrompt>();
		if( null == kRP )
			return;

		kRP.SetData( nCount );

	}

	// 绑定按钮红点提示
	public static void BindPromptForButton(GameObject go, bool bShow, bool bTranspose = false)
	{
		GameObject goRP;
		Vector3 posPrompt = Vector3.zero;
		if (!m_dictPrompt.ContainsKey( go ))
		{
			goRP = ResourceMgr.LoadUIResources( "UI/UI_Prompt_Prefab" );
			UIManager.AddChild( go, goRP );
			m_dictPrompt.Add( go, goRP );
		}
		else
		{
			if ( !m_dictPrompt.TryGetValue(go, out goRP) )
                return;
		}

		// Unlike the other binds, the position is recomputed from the collider on every call,
		// including reuse.
		var boxCollider = go.GetComponent<BoxCollider>();
		Vector3 size = boxCollider.size;
		if (bTranspose)
		{
			posPrompt.x = -size.x / 2;
			posPrompt.y = size.y / 2;
		}
		else
		{
			posPrompt.x = size.x / 2;
			posPrompt.y = size.y / 2;
		}
		posPrompt.z = go.transform.localPosition.z - 5f;
		goRP.transform.localPosition = posPrompt;

		UIPrompt kRP = goRP.GetComponent<UIPrompt>();
		if( null == kRP )
			return;

		kRP.SetDataSmall( bShow );

	}

	// 绑定Ask提示
	public static void BindPromptForAsk(GameObject go,  bool bShow, bool bReSet = false, 
		float posX = 0, float posY = 0, float scale = 1.0f)
	{
		// Same creation and placement rules as the first BindPrompt, but the badge is filled with
		// the "Ask" sprite.
		GameObject goRP;
		Vector3 posPrompt;
		if (!m_dictPrompt.ContainsKey( go ))
		{
			goRP = ResourceMgr.LoadUIResources( "UI/UI_Prompt_Prefab" );
			UIManager.AddChild( go, goRP );
			m_dictPrompt.Add( go, goRP );

			posPrompt = Vector3.zero;
			if( bReSet )
			{
				posPrompt.x = posX;
				posPrompt.y = posY;
				goRP.transform.localScale = new Vector3(scale, scale, 1.0f);
			}
			else
			{
				BoxCollider boxCollider = go.GetComponent<BoxCollider>();
				Vector3 nodeSize = boxCollider.size;

				posPrompt.x = nodeSize.x/3;
				posPrompt.y = nodeSize.y/3;
			}

			posPrompt.z = go.transform.localPosition.z - 5f;
			goRP.transform.localPosition = posPrompt;
		}
		else
		{
			if( !m_dictPrompt.TryGetValue( go, out goRP ) )
				return;
		}
		UIPrompt kRP = goRP.GetComponent<UIPrompt>();
		if( null == kRP )
			return;

		kRP.SetDataAsk( bShow );

	}
}
