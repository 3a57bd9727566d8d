/*
 * Shows live key/value pairs on screen as a column of GUIText lines. The static Set and
 * SetByFunction store entries in a dictionary on a singleton created lazily, and its first access
 * also builds the labels. Each frame, Update writes the entries into the labels in dictionary
 * order and calls any function-backed entry at that point.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class RealTimeWhiteboard : MonoBehaviour
{

	Dictionary<string, DisplayContent> displayContentDict = new Dictionary<string, DisplayContent>();
	List<GUIText> labels;

	private partial struct DisplayContent
	{
		public static string defaultValue = string.Empty;
		public static Color defaultColor = Color.yellow;
		public static Func<string> defaultValueFunc = () => string.Empty;

		private string value;
		public Color color;
		private Func<string> valueFunc;

		public DisplayContent(string v, Color c, Func<string> vf)
		{
			value = v;
			color = c;
			valueFunc = vf;
		}

		// A function set by SetByFunction gives the value; otherwise the stored text does.
		public string GetValue()
		{
			return valueFunc == defaultValueFunc ? value : valueFunc();
		}
	}

	static RealTimeWhiteboard s_instance;
	public static RealTimeWhiteboard Instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject();
				go.name = "RealTimeWhiteboard";
				s_instance = go.AddComponent<RealTimeWhiteboard>();
				s_instance.InitGuis();
			}
			return s_instance;
		}
	}

	Vector3 defaultPosition = new Vector3(0.01f, 0.98f, 0.0f);
	float lineSpacing = 0.02f;
	int maxLabelCount = 30;
	public int MaxLabelCount
	{
		get { return maxLabelCount; }
		// Clamped to at least 1. The label count is fixed when InitGuis runs, so changing this
		// later adds no labels.
		set { if (value <= 1) maxLabelCount = 1; else maxLabelCount = value; }
	}

	void InitGuis()
	{
		if (labels == null)
		{
			labels = new List<GUIText>();
			GameObject go = new GameObject();
			go.transform.position = defaultPosition;
			go.name = "DisplayContent_1";
			GUIText gui = go.AddComponent<GUIText>();
			labels.Add(gui);
			Vector3 pos = go.transform.position;
			// Each clone sits lineSpacing lower than the one before; with the defaults, label 30
			// lands at y = 0.98 - 29 × 0.02 = 0.40.
			for (int i = 2; i <= MaxLabelCount; ++i)
			{
				pos.y -= lineSpacing;
				GameObject clone = (GameObject)Instantiate(go, pos, transform.rotation);
				clone.name = string.Format("DisplayContent_{0}", i);
				labels.Add(clone.GetComponent<GUIText>());
			}
			// Parenting waits until every clone exists: Instantiate copies children, so parenting
			// earlier would make each clone carry copies of earlier labels. Index 0 is skipped
			// because it is the parent itself.
			for (int i = 1; i < MaxLabelCount; ++i)
			{
				GameObject tmp = labels[i].gameObject;
				tmp.transform.parent = go.transform;
			}
		}
	}

	void Update()
	{
		int maxCount = Mathf.Max(MaxLabelCount, displayContentDict.Count);
		int index = 0;
		foreach (var kvp in displayContentDict)
		{
			// Entries beyond the number of labels built by InitGuis are not shown.
			if (index >= labels.Count)
				continue;
			GUIText label = labels[index];
			DisplayContent dc = kvp.Value;
			// The key is wrapped in a green rich-text tag, while dc.color tints the rest through
			// the label's material.
			label.text = string.Format("<color=\"#0f0\">{0} : </color>{1}", kvp.Key, dc.GetValue());
			label.material.color = dc.color;
			++index;
			if (index >= maxCount)
				break;
		}
	}

	public static void Set(string key, string value)
	{
		Instance.displayContentDict[key] = new DisplayContent(value, DisplayContent.defaultColor, DisplayContent.defaultValueFunc);
	}

	public static void Set(string key, string value, Color color)
	{
		Instance.displayContentDict[key] = new DisplayContent(value, color, DisplayContent.defaultValueFunc);
	}

	public static void SetByFunction(string key, Func<string> func)
	{
		Instance.displayContentDict[key] = new DisplayContent(DisplayContent.defaultValue, DisplayContent.defaultColor, func);
	}
}
