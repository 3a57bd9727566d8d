/*
 * Pops up a short text at a given position, replays its position tween and then destroys itself.
 * Type 0 uses scale 20 and one color; any other type uses scale 24 and another.
 */
using UnityEngine ;
using System . Collections ;

public class UISmallMessage : MonoBehaviour
{
	public TweenPosition m_kTwnNormal ;
	public UILabel m_kLabContent ;
	public GameObject m_kPanel ;

	private float time ;
	public void SetData ( string strContent , Vector2 vec ,int nType)
	{
		m_kLabContent . text = strContent ;
		// The panel moves to vec but keeps this object's own z.
		m_kPanel . transform . localPosition = new Vector3 ( vec . x , vec . y , gameObject . transform . localPosition . z ) ;
		gameObject . SetActive ( true ) ;
		if ( nType == 0 )
		{
			m_kLabContent . transform . localScale = new Vector3 ( 20 , 20 , 1 ) ;
			m_kLabContent . color = new Color ( 1.0f , 194f / 255f , (64f/255f) ) ;
			m_kTwnNormal . Reset ( ) ;
			m_kTwnNormal . Play ( true ) ;
		}
		else
		{
			m_kLabContent . transform . localScale = new Vector3 ( 24 , 24 , 1 ) ;
			m_kLabContent . color = new Color ( 1.0f , 0 , ( 34f / 255f ) ) ;
			m_kTwnNormal . Reset ( ) ;
			m_kTwnNormal . Play ( true ) ;
		}
		Invoke ( "OnClose" , 1.0f ) ;
	}

	void OnClose ( )
	{
		Destroy ( this . gameObject ) ;
	}

	// Update is called once per frame
	void Update ( )
	{
		time ++ ;
		// Counts frames, not seconds: after 120 frames the object is destroyed even if the
		// one-second Invoke has not fired.
		if ( time > 2 * 60 )
		{
			time = 0 ;
			OnClose ( ) ;
		}
	}
}
