// Stand-in for the NGUI UI library: UILabel, a text widget; it keeps its text and measures it in character cells.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    [SerializeField] string mText = "";
    public UIFont font;
    public int lineWidth;
    public int maxLineCount;
    public bool supportEncoding = true;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;

    public string text { get { return mText; } set { mText = value ?? ""; } }

    // Printed size in units of the font size (the label's localScale), wrapped at lineWidth pixels.
    public override Vector2 relativeSize
    {
        get
        {
            float scale = transform.localScale.x;
            float maxWidth = (lineWidth > 0 && scale > 0f) ? lineWidth / scale : 0f;
            Vector2 v = UIFont.Measure(mText, supportEncoding, maxWidth, maxLineCount);
            return new Vector2(Mathf.Max(v.x, 1f), Mathf.Max(v.y, 1f));
        }
    }

    public override void MakePixelPerfect() { }
}
