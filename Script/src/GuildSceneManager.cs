/*
 * Turns mouse clicks in the guild scene into UI actions. OnMouseDown casts a ray from the main
 * camera through the cursor. The name of the collider it hits decides which guild panel opens, or
 * whether the player leaves the guild scene. Each click first asks UIManager whether a full-screen
 * UI is open, and does nothing if one is. Three helpers turn the cursor into a world point in
 * different ways: a layer-limited raycast that also returns the hit object, a raycast limited to
 * another layer, and an intersection with a horizontal plane at this object's height.
 */
using UnityEngine;

public class GuildSceneManager : MonoBehaviour
{

    //-- GUIBUTTON ---------------------
    void Start()
    {
    }

    void OnClick()
    {
        GuildUIControl();
    }
    void GuildUIControl()
    {
        if (Singleton<UIManager>.Instance().AnyFullSceenUIOpen())
        {
            return;
        }
    }

    void OnMouseDown()
    {    
        // Stops clicks from reaching scene objects while a full-screen UI covers them.
        if (Singleton<UIManager>.Instance().AnyFullSceenUIOpen())
        {
            return;
        }

        Ray ray = new Ray();
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hitInfo;
        // Unlimited-distance raycast against all layers. The first collider hit chooses the action
        // by exact GameObject name, so renaming a scene object changes which branch, if any, it
        // triggers.
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider.gameObject.name == "GuildInfo")
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Info);
            }
            else if (hitInfo.collider.gameObject.name == "UIGuildTech")
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Tech);
            }
            else if (hitInfo.collider.gameObject.name == "GuildShop")
            {
                // The shop opens the shared market UI, with 2 passed to ShowUI as an extra
                // parameter.
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SMarket, 2);
            }
            else if (hitInfo.collider.gameObject.name == "GuildActivity")
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Activity);
            }
            else if (hitInfo.collider.gameObject.name == "GuildMember")
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_Member);
            }
            else if (hitInfo.collider.gameObject.name == "GuildQuit")
            {
                // Leaving resumes the scene background music and stops the guild track, then loads
                // whatever scene SYSInfoSystem recorded as the last one.
                AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
                AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Guild);

                ELevel eEnvType = SYSInfoSystem.Instance().GetLastScene();
                Game.Instance().LoadScene(eEnvType);
            }
        }

    }

    bool getPickByNpc(out Vector3 kPick, out GameObject kNpc)
    {
        if (Camera.main == null)
        {
            kPick = Vector3.zero;
            kNpc = null;
            return false;
        }

        Ray inputRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Only bit 12 is set, so only colliders on layer 12 count, and the ray stops at 100 units.
        int nPickMask = 1 << 12;
        RaycastHit hit;
        if (Physics.Raycast(inputRay, out hit, 100.0f, nPickMask))
        {
            kPick = hit.point;
            kNpc = hit.collider.gameObject;
            return true;
        }
        kPick = Vector3.zero;
        kNpc = null;
        return false;
    }

    bool getPickByNavMesh(out Vector3 kPick)
    {
        if (Camera.main == null)
        {
            kPick = Vector3.zero;
            return false;
        }

        Ray inputRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Same pick as getPickByNpc, but only colliders on layer 9 count, and no object is
        // returned.
        int nPickMask = 1 << 9;
        RaycastHit hit;
        if (Physics.Raycast(inputRay, out hit, 100.0f, nPickMask))
        {
            kPick = hit.point;
            return true;
        }
        kPick = Vector3.zero;
        return false;
    }

    //以自身Y坐标为基准,求点击的世界坐标点
    bool getPickByPlane(out Vector3 kPick)
    {
        if (Camera.main == null)
        {
            kPick = Vector3.zero;
            return false;
        }

        Ray inputRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        float fRet = 0.0f;
        // The plane has an upward normal and passes through this object's Y height. Plane.Raycast
        // returns false when the ray is parallel to the plane or points away from it.
        Plane kPlane = new Plane(Vector3.up, new Vector3(0.0f, transform.position.y, 0.0f));
        if (kPlane.Raycast(inputRay, out fRet))
        {
            // Example: origin (0,10,0) and direction (0,-1,0), with the plane at y=2, give fRet 8
            // and a pick of (0,2,0).
            kPick = inputRay.origin + inputRay.direction * fRet;
            return true;
        }
        kPick = Vector3.zero;
        return false;
    }

}
