/*
 * Shows a number string as a row of digit sprites laid out by a grid. Init stores the atlas type,
 * points every sprite at that atlas and sets the grid spacing. SetData then maps each character
 * through GetNumSpriteName, which reads the stored type, and hides sprite slots past the string's
 * length. Init has to run before SetData so that the atlas and type match.
 */
using UnityEngine;
using System.Collections.Generic;

public class UINumFont : MonoBehaviour {

    public UIGrid m_kGrid;

    public List<UIAtlas> m_kListAtlas = new List<UIAtlas>();
    public List<UISprite> m_kListSprite = new List<UISprite>();

    private int m_nAtlasType;
    // Init
    public void Init(int nType, int nOffset = 20)
    {
        m_nAtlasType = nType;

        for(int i=0; i<m_kListSprite.Count; ++i)
        {
            // nType indexes m_kListAtlas directly, so it must be below that list's count.
            m_kListSprite[i].atlas = m_kListAtlas[nType];
        }

        m_kGrid.cellWidth = nOffset;
    }


    public void SetData(string strNum)
    {
        // An empty string hides the whole row. Characters past the number of sprites are not
        // drawn.
        if (strNum == string.Empty)
        {
            gameObject.SetActive(false);
            return;
        }

        for (int i=0; i< m_kListSprite.Count; ++i )
        {
            if (i >= strNum.Length )
            {
                m_kListSprite[i].gameObject.SetActive(false);
            }
            else
            {
                // The char is passed as its character code, which is what the '1'..'9' cases in
                // _getNumSprString0 compare against.
                m_kListSprite[i].spriteName = GetNumSpriteName(strNum[i]);
                m_kListSprite[i].gameObject.SetActive(true);
            }
        }


        gameObject.SetActive(true);
    }



    #region GetSpriteName

    string GetNumSpriteName(int num)
    {
        string strAtlas = string.Empty;

        // Only type 0 yields a sprite name here; the other listed types leave strAtlas as the
        // empty string.
        switch (m_nAtlasType)
        {
            case 0:
                strAtlas = _getNumSprString0(num);
                break;

            case 1:

                break;

            case 2:
                break;


            case 3:
                break;

            case 4:
                break;


            case 5:
                break;

            case 6:
                break;


            case 7:
                break;

            case 8:
                break;


            case 9:
                break;

        }

        return strAtlas;
    }

    string _getNumSprString0(int Num)
    {
        // Every character other than '1' to '9', including '0', falls through to the zero sprite.
        switch (Num)
        {
            case '1': return "One1_Tex";
            case '2': return "Two2_Tex";
            case '3': return "Three3_Tex";
            case '4': return "Four4_Tex";
            case '5': return "Five5_Tex";
            case '6': return "Six6_Tex";
            case '7': return "Seven7_Tex";
            case '8': return "Eight8_Tex";
            case '9': return "Nine9_Tex";
            default:  return "Zero0_Tex";
        }

    }


    #endregion

}
