/*
 * Loads the character-creation UI on start when the player has no valid avatar ID yet.
 */
using UnityEngine;

public class CharCreateLevel : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        if( PlayerData.Instance().GetCharAvatarID() == SanguoDef.INVALID_CHARID )
        {
        	ResourceMgr.LoadUIResources("UI/UI_CHAR_CREATE_Prefab");
        }

	}

    void Update ()
    {
    }
}
