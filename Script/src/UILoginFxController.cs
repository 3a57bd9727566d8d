/*
 * On Awake, enlarges this object's scale by the ratio between the screen's width and height scale
 * factors against 960x640, larger over smaller, so any aspect other than 3:2 scales it up.
 */
using UnityEngine;

public class UILoginFxController : MonoBehaviour
{
    public UILoginFxController()
    {
    }

    private void _adjust()
    {
        // fit the 3-scene with different ration screen -- start --
        float fixedWidth = 960.0f;
        float fixedHeight = 640.0f;

        float rationScreen = Screen.width / (float)Screen.height;
        float uiRespect = fixedWidth / fixedHeight;

        float real_ortho_size = (rationScreen > uiRespect) ? rationScreen : 1.0f;

        //WIDTH
        float localscale_x = Screen.width / 960.0f;
        float localscale_y = Screen.height / 640.0f;
        
        // 1920x1080 gives 2 and 1.6875, so the scale grows by about 1.185.
        if (localscale_y > localscale_x)
        {
            this.transform.localScale *= localscale_y / localscale_x;
        }
        else
        {
            this.transform.localScale *= localscale_x / localscale_y;
        }
    }

    private void Awake()
    {
        this._adjust();
    }
}
