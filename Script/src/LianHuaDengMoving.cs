/*
 * Floats an object through posList in order at speed, looping from the last point back to the
 * first. SetData must run before Update, because Update indexes posList.
 */
using System.Collections.Generic;
using UnityEngine;

public class LianHuaDengMoving : MonoBehaviour
{
	/// <summary>
	/// 给定左下右中，右下左中六个点，飘动轨迹为：左下-左中-右下-右中-左下.....
	/// 返回后又得到随机点重新开始飘动
	/// </summary>

	public int posID;

	public float speed;

	List<Vector3> posList;

	Vector3 direct;
	
	void Update ()
	{
		// Within 0.04 units counts as arrived. MoveTowards never overshoots, so each point is
		// reached.
		if (Vector3.Distance (transform.position, posList [posID]) < 0.04)
			MoveToNextPos ();
		else
			transform.position = Vector3.MoveTowards (transform.position, posList [posID], speed * Time.deltaTime);
	}

	public void SetData (List<Vector3> posArray)
	{
		posList = posArray;
		transform.position = posList [posID];
		MoveToNextPos ();
	}

	void MoveToNextPos ()
	{
		posID++;

		if (posID >= posList.Count) {
			posID=0;
			transform.position = posList [posID];
		}

		direct = Vector3.Normalize (posList [posID] - transform.position);
	}
}
