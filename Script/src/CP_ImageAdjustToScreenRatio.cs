/*
 * On Awake, stretches the object so an image of the given design size covers the screen's aspect
 * ratio. It then divides out the parents' accumulated scale so the stretch holds in world space.
 */
using UnityEngine;

public class CP_ImageAdjustToScreenRatio : MonoBehaviour {

	public int imageWidth = 960;
	public int imageHeigt = 640;

	private void _Adjust()
	{
		Vector3 v = Vector3.one;

		float iScreenRatio = Screen.width / (float)Screen.height;
		float iImageRatio = imageWidth / (float)imageHeigt;

		float adjustedScaleX = 1.0f;
		float adjustedScaleY = 1.0f;
		float adjustedScaleZ = 1.0f;

		// For example, a 1920x1080 screen (1.78) against 960x640 (1.5) gives an X scale of about
		// 1.19 and a Y scale of 1.
		if (iScreenRatio > iImageRatio)
		{
			adjustedScaleX = iScreenRatio / iImageRatio;
		}
		else
		{
			adjustedScaleY = iImageRatio / iScreenRatio;
		}

		v = new Vector3(adjustedScaleX, adjustedScaleY, adjustedScaleZ);

		//获得父节点的放缩比
		Vector3 scaleScale = Vector3.one;
		for (Transform pa = this.gameObject.transform.parent; pa != null; pa = pa.parent)
		{
			scaleScale = Vector3.Scale(scaleScale, pa.localScale);
		}

		//根据父节点的比进行调整
		this.gameObject.transform.localScale = new Vector3( v.x/scaleScale.x, v.y/scaleScale.y, v.z/scaleScale.z);
	}

	void Awake()
	{
		this._Adjust();
	}
}
