/*
 * Pushes the public r, g, b and a floats to the widget's color on every frame, so anything that
 * animates or sets those fields, including SetColor, changes the widget from the next Update.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class NGUIColorWrapper : MonoBehaviour 
{
    private UIWidget    mWidget;
    public float r = 1.0f, g = 1.0f, b = 1.0f, a = 1.0f;
    
    private void Awake()
    {
        mWidget = GetComponent<UIWidget>();
    }

    private void Update()
    {
        mWidget.color = new Color(r, g, b, a);
    }

    public void SetColor(Color clr)
    {
        r = clr.r;
        g = clr.g;
        b = clr.b;
        a = clr.a;
    }

}
