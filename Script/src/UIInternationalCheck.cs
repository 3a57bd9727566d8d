using UnityEngine;

/// <summary>
/// Runs in the editor too, so any label that does not show the "(Load)" suffix was never refreshed
/// by the translation load. Start appends the suffix only to labels that do not already show it.
/// </summary>
[ExecuteInEditMode]
public class UIInternationalCheck : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        foreach(var item in labels){
            if (item.text == null || !item.text.EndsWith("(Load)"))
                item.text += "(Load)";
        }
	}	
}
