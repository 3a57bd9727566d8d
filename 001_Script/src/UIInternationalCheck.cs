using UnityEngine;

/// <summary>
/// Runs in the editor too, so any label that does not show the "(Load)" suffix was never refreshed
/// by the translation load. Every Start appends the suffix again.
/// </summary>
[ExecuteInEditMode]
public class UIInternationalCheck : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        foreach(var item in labels){
            item.text += "(Load)";
        }
	}	
}
