/*
 * Loads a time-limited object described by the CSV row chosen through m_nCsvID. Within the row's
 * begin and end server times, Awake loads the row's prefab. With load type 2 it only positions the
 * loaded object. With load type 1 it puts the loaded object in this object's place under the same
 * parent and destroys this object.
 */
using UnityEngine;
using System;

public class ChangeObject : MonoBehaviour {

    public int m_nCsvID;

    // Use this for initialization
    void Awake ()
	{
        CSVChangeObject.Item item = CSVChangeObject.Instance().GetItem(m_nCsvID);
        if (item == null)
        {
            return;
        }

		// The window is inclusive at both ends, since only strictly earlier or later ticks return.
		// Invalid date fields in the row make the DateTime constructor throw.
		DateTime beginDateTime = new DateTime(item.beginYear, item.beginMonth, item.beginDay, item.beginHour, item.beginMinute, item.beginSecond);
        DateTime endDateTime = new DateTime(item.endYear, item.endMonth, item.endDay, item.endHour, item.endMinute, item.endSecond);

        GameObject newObject;

        //判断开始时间
        DateTime curTime = Singleton<UT_TimeSystem>.Instance().GetServerDateTime();

        if (curTime.Ticks < beginDateTime.Ticks)
        {
		    return;
        }

        //判断结束时间
        if (Singleton<UT_TimeSystem>.Instance().GetServerDateTime().Ticks > endDateTime.Ticks)
        {
		    return;
        }

        newObject = ResourceMgr.LoadResources(item.prefabName);
        if (newObject == null)
        {
            return;
        }

        //如果直接加载
        if (item.loadType == 2)
        {
            // Transform type 2 applies the row's transform string; any other type leaves the
            // loaded object as loaded.
            if (item.transformType == 2)
            {
                StringHelper.SetTransform(newObject.transform, item.transform);
            }

            return;
        }

        // A load type other than 1 or 2 leaves the loaded object untouched and this object in
        // place.
        if (item.loadType == 1)
        {
            if (gameObject.transform.parent != null)
            {
                newObject.transform.parent = gameObject.transform.parent;
            }

            if (item.transformType == 1)
            {
                // The copied local values line up with this object only because the parent was
                // assigned first.
                newObject.transform.localPosition = gameObject.transform.localPosition;
                newObject.transform.localRotation = gameObject.transform.localRotation;
                newObject.transform.localScale = gameObject.transform.localScale;
            }
            else if (item.transformType == 2)
            {
                StringHelper.SetTransform(newObject.transform, item.transform);
            }

            Destroy(gameObject);
            
            return;
        }
    }
}
