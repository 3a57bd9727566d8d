/*
 * Drifts an object along the fixed diagonal direct and moves it back to a path point once it rises
 * above targetHigth. initPos loads the CSVLKMPath points for the current level and places the
 * object part-way along its path. Update moves it every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class KMMoving : MonoBehaviour {
	public float speed;
	public float targetHigth;
	public List<Vector3> posList;
	public List<float> scaleList;
	private Vector3 direct = new Vector3(-4,1,4);
	public float strength = 2.75f;

	//动态生成一系列路径并随机取数据
	void initPosList(){
		var ite = CSVLKMPath.Instance().m_kItems;
		foreach(var item in ite){
			if(item.Value.nScence == Application.loadedLevel){
				string[] strPosition = item.Value.strPosition.Split('|');
				// strPosition holds three floats separated by '|', read as x, y and z.
				Vector3 tempV3 = new Vector3(float.Parse(strPosition[0]),float.Parse(strPosition[1]),float.Parse(strPosition[2]));
				posList.Add(tempV3);
				scaleList.Add(item.Value.nSize);
			}
		}
	}

	public void initPos(){
		initPosList();
		int indexI = Random.Range(0,posList.Count);
		int indexJ = Random.Range(0,posList.Count);
		Vector3 staPos = posList[indexJ];
		transform.localScale = Vector3.one * scaleList[indexJ];
		// direct.y is 1, so the random factor equals the height gained, and the object starts
		// between its point's height and targetHigth.
		transform.position = staPos + direct*Random.Range(0,targetHigth-staPos.y);
	}
	//循环生成
	void ResetPostion(){
		transform.position = posList[Random.Range(0,posList.Count)];
	}
	// Update is called once per frame
	void Update () {
		transform.position += (speed * Time.deltaTime) * direct;
		if(transform.position.y > targetHigth){
			ResetPostion();
		}
	}
}
