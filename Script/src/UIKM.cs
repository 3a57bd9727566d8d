/*
 * Spawns moving objects into the current scene from CSVHoliday row 1. Its nKMScenceID, nKMnum and
 * nKMHight fields are '|'-separated lists aligned by position. The entry whose scene ID matches
 * the loaded level gives a count and a target height. That many prefabs are then instantiated
 * under this transform, picked at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIKM : MonoBehaviour {

    public GameObject[] m_kL_KM_prefab;

    private List<Vector3> posList = new List<Vector3>();

    private  List<CSVLKMPath.Item> data = new List<CSVLKMPath.Item>();
    // Use this for initialization
    void Start () {
        instanceKM();
	}

    void instanceKM()
    {

        if (CSVHoliday.Instance().GetItem(1) == null)
        {
            return;
        }
        string[] str = CSVHoliday.Instance().GetItem(1).nKMScenceID.Split('|');
        string[] numstr = CSVHoliday.Instance().GetItem(1).nKMnum.Split('|');
        string[] hightstr = CSVHoliday.Instance().GetItem(1).nKMHight.Split('|');

        float _x = 0;
        float _hight = 0;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == Application.loadedLevel.ToString())
            {
                // The height list feeds _x, which becomes targetHigth, and the count list feeds
                // _hight, the spawn count. Example: scenes "3|5", counts "4|6", heights "100|200"
                // on level 5 spawn 6 objects with targetHigth 200. If no scene matches, nothing
                // spawns.
                _x = int.Parse(hightstr[i]);
                _hight = int.Parse(numstr[i]);
            }
        }
        for (int j = 0; j < _hight; j++)
        {
            // The integer Range excludes its max, so only prefabs 0 and 1 are ever chosen.
            int selt = UnityEngine.Random.Range(0, 2);
            GameObject gm = GameObject.Instantiate(m_kL_KM_prefab[selt]);
            gm.transform.parent = transform;
            gm.SetActive(true);
            gm.GetComponent<KMMoving>().targetHigth = _x;
            gm.GetComponent<KMMoving>().speed = 0.3f;
            gm.GetComponent<KMMoving>().initPos();
        }
    }
}
