/*
 * Colours city areas on a map. Awake indexes child textures by a numeric id read from each child's
 * name. SetData supplies colours per id. If SetData arrives before Awake has built the index,
 * Start applies the stored colours later. GetArea looks up an area by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICupCountryMapColorControl : MonoBehaviour {

	public int m_kNameSubLength = 8;
	public Dictionary<int, UITexture> m_kCityDic = new Dictionary<int, UITexture>();

	private Dictionary<int, Color> m_kCityColor = new Dictionary<int, Color>();

	// Use this for initialization
	void Awake () {
		// Each direct child is checked. It needs at least one child of its own and a name whose
		// tail, after the first m_kNameSubLength characters, parses as an int. With the default 8,
		// a child named "abcdefgh12" gets id 12.
		var childCount = transform.childCount;
		for (int i = 0; i < childCount; i++) {
			var localChild = transform.GetChild(i);
			if( localChild.childCount == 0 )
				continue;

			int nId = 0;
			if( int.TryParse(localChild.name.Substring(m_kNameSubLength), out nId) == false )
				continue;

			var local2 = localChild.GetChild(0).GetComponent<UITexture>();
			if( local2 == null )
				continue;

			// Only the first grandchild's UITexture is registered for each id.
			m_kCityDic.Add(nId, local2);
		}
	}
	
	/// <summary>
	/// Applies colours that SetData stored before the index existed.
	/// </summary>
	void Start () {
		foreach( var local in m_kCityColor ) {
			if( m_kCityDic.ContainsKey(local.Key) ) {
				m_kCityDic[local.Key].color = local.Value;
			}
		}
	}

	/// <summary>
	/// The dictionary is stored by reference. It is applied at once only if Awake has already
	/// filled the index.
	/// </summary>
	public void SetData(Dictionary<int, Color> _cityColorDic) {
		m_kCityColor = _cityColorDic;
		if( m_kCityDic.Count > 0 ) {
			foreach( var local in m_kCityColor ) {
				if( m_kCityDic.ContainsKey(local.Key) ) {
					m_kCityDic[local.Key].color = local.Value;
				}
			}//end foreach
		}
	}

	public UITexture GetArea(int id) {
		if( m_kCityDic.ContainsKey(id) )
			return m_kCityDic[id];
		return null;
	}

}
