/*
 * At startup, places moving lanterns for the current scene. It collects every CSVLnorPath row
 * whose nScence matches the loaded level, then for each row instantiates nCount copies of the
 * prefab as children of this object. Each copy gets the row's speed, a start index unique within
 * that row, and the row's eight parsed points through LianHuaDengMoving.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILianHuaDeng : MonoBehaviour 
{
	public GameObject m_kL_nor_perfab;
	private List<Vector3> posList = new List<Vector3>();
	private List<CSVLKMPath.Item> data = new List<CSVLKMPath.Item>();

	void Start () 
	{
		instanceLN();
	}

	void instanceLN()
	{
		List<CSVLnorPath.Item> list = new List<CSVLnorPath.Item>();
		var instance = CSVLnorPath.Instance().m_kItems;
		foreach(var item in instance)
		{
			// Application.loadedLevel is the build index of the active scene, so rows are matched
			// by index rather than by scene name.
			if(item.Value.nScence == Application.loadedLevel)
			{
				list.Add(item.Value);
			}
		}

		for (int i = 0; i < list.Count; i++)
		{
			// Each lantern on a path gets its own start index, 0 to 7, since Random.Range excludes
			// max; nCount above 8 would never finish picking.
			List<int> getls = RandomKDiffer(0, 8, list[i].nCount);
			for (int j = 0; j < list[i].nCount; j++)
			{
				// A clone takes the prefab's active state, so it is switched on explicitly before
				// being parented and configured.
				GameObject obj = Object.Instantiate(m_kL_nor_perfab);	
				obj.SetActive(true);
				obj.transform.parent = transform;
				obj.GetComponent<LianHuaDengMoving>().speed = list[i].speed;
				obj.GetComponent<LianHuaDengMoving>().posID = getls[j];
				// getPosArray runs once per lantern, so lanterns from the same row each receive
				// their own list built from identical points.
				obj.GetComponent<LianHuaDengMoving>().SetData(getPosArray(list[i]));
			} 		
		}
	}
	
	/// <summary>
	/// Redraws until a value not yet picked appears, returning count distinct values in [min, max)
	/// in draw order; a count of 0 returns an empty list.
	/// </summary>
	List<int> RandomKDiffer(int min, int max, int count)
	{	
		List<int> index = new List<int>();
		for (int i = 0; i < count; i++)
		{
			int num = Random.Range(min, max);
			while (index.Contains(num))
			{
				num = Random.Range(min, max);
			}
			index.Add(num);
		}
		return index;
	}

	//得到轨道上的8个点
	List<Vector3> getPosArray(CSVLnorPath.Item path)
	{
		// This local list hides the field of the same name. Points 1 to 8 are added in order, each
		// an 'x|y|z' string parsed with the current culture; a string with fewer than three parts
		// throws IndexOutOfRangeException.
		List<Vector3> posList = new List<Vector3>();
		var pos = new Vector3();
		var strPost = path.strPos1.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);
		
		strPost = path.strPos2.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		                  float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);
		
		strPost = path.strPos3.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		                  float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);
		
		strPost = path.strPos4.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		                  float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);
		
		strPost = path.strPos5.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		                  float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);
		
		strPost = path.strPos6.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		                  float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);
		
		strPost = path.strPos7.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		                  float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);

		strPost = path.strPos8.Split('|');
		pos = new Vector3(float.Parse(strPost[0]),
		                  float.Parse(strPost[1]),float.Parse(strPost[2]));
		posList.Add(pos);	
		return posList;	  
	}

	/// <summary>
	/// Parses one 'x|y|z' string the same way; for example "1.5|0|-2" gives (1.5, 0, -2).
	/// </summary>
	Vector3 strToVector(string str)
	{
		var pos = str.Split('|');
		return new Vector3(float.Parse(pos[0]),float.Parse(pos[1]),float.Parse(pos[2]));
	}

	void Update () 
	{
	
	}
}
