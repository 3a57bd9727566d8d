/*
 * Shows a skill target ring whose material is chosen by color and whose scale follows the skill
 * range.
 */
using UnityEngine;

public class SkillTargetCircle : MonoBehaviour 
{
    public enum Color
    {
        UNKNOWN = -1,

        GREEN = 0,
        RED,
        Blue,

        COUNT,
    };

    private readonly static string[] MATERIALS_NAMES = new string[(int)Color.COUNT]{
	"Effect/Battle/Materials/fx_m_round_battle02", 
	"Effect/Battle/Materials/fx_m_round_battle01",
	"Effect/Battle/Materials/fx_m_round_battle03"
	};


    public GameObject m_kObjRound = null;
    
    /// <summary>
    /// COUNT is never passed in, so the first SetColor call always applies.
    /// </summary>
    Color _lastColor = Color.COUNT;

    Vector3 scaleNormal = new Vector3(0.159f, 0.159f, 0.0159f);

    public void SetColor(Color color, float range)
    {
        // A call with the same color returns before scaling, so a new range takes effect only
        // together with a color change.
        if (color == _lastColor)
            return;

        _lastColor = color;

		if(m_kObjRound != null)
		{
			m_kObjRound.renderer.material = Resources.Load(MATERIALS_NAMES[(int)color]) as Material;

	        transform.localScale = scaleNormal * range;
        }
    }
}
