// Stand-in for the NGUI UI library: UIWidget, the base of every drawn element; it keeps its colour, depth and pivot and draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] Color mColor = Color.white;
    [SerializeField] Pivot mPivot = Pivot.Center;
    [SerializeField] int mDepth;
    [SerializeField] protected Material mMat;
    [SerializeField] protected Texture mTex;

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public virtual Material material { get { return mMat; } set { mMat = value; } }
    public virtual Texture mainTexture { get { return mTex != null ? mTex : (mMat != null ? mMat.mainTexture : null); } set { mTex = value; } }
    public virtual Vector2 relativeSize { get { return Vector2.one; } }

    public void MarkAsChanged() { }

    // Scales the widget to its texture's pixel size, as NGUI does; other widgets keep their scale.
    public virtual void MakePixelPerfect()
    {
        Texture tex = mainTexture;
        if (tex == null) return;
        transform.localScale = new Vector3(tex.width, tex.height, 1f);
    }
}
