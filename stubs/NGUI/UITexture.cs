// Stand-in for the NGUI UI library: UITexture, a widget showing a whole texture; m_bLoaded is the project's flag for a texture loaded into it.
using UnityEngine;

public class UITexture : UIWidget
{
    public bool m_bLoaded;
}
