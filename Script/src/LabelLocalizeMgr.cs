using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("I18n/LabelLocalizeMgr")]
public class LabelLocalizeMgr : MonoBehaviour {

    /// <summary>
    /// Gets or sets the name in CSV of content. 
    /// Can be called by the GameObject itself, or be called by other scripts.
    /// </summary>
    public string nameInCSV;

    /// <summary>
    /// Logic when Awake.
    /// </summary>
    private void Awake() {
        // Only in play mode, so the editor never overwrites the label text while the scene is
        // being edited.
        if(Application.isPlaying) {
            // Needs a UILabel on the same object. The key in nameInCSV is resolved once, at Awake,
            // so later changes to it take effect only through other code.
            GetComponent<UILabel>().text = ConstString.Lan( nameInCSV );
        }
    }
	
}
