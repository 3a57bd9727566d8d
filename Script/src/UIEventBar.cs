/*
 * Makes the attached sprite pulse: Start sets alpha to 0, and each frame Update moves it 0.02
 * toward the far end, reversing at 0 and 1, about 50 frames per half cycle.
 */
using UnityEngine;




public class UIEventBar : MonoBehaviour 
{

    UISprite m_kSprite = null;
    
    
    float offset = 0.0f;
	// Use this for initialization
	void Start () 
    {
	
        m_kSprite = gameObject.GetComponent<UISprite>();
        m_kSprite.alpha = 0.0f;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (m_kSprite == null)
        {
            return;
        }
        // offset starts at 0, so this first branch is what starts the fade-in.
        if (m_kSprite.alpha <= 0.0f)
        {
            offset = 0.02f;
        }

        if (m_kSprite.alpha >= 1.0f)
        {
            offset = -0.02f;
        }

        m_kSprite.alpha += offset;
    }
}
