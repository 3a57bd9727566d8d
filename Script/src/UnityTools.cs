/*
 * Static helpers for Unity scenes: building and searching child hierarchies, setting layers,
 * merging bounds, and pausing animations. It also picks world points under the mouse with raycasts
 * and computes where a camera's view meets a horizontal plane. Other helpers generate random
 * points near a target, turn one object to face another, and resolve types, properties and fields
 * by name through reflection. The methods are independent and keep no shared state apart from the
 * constant binding flags.
 */
using UnityEngine;

public static class UnityTools
{
	/// <summary>
	/// 反射查找时使用的全部标志位
	/// </summary>
	private const System.Reflection.BindingFlags AllBindingFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy;

	/// <summary>
	/// The child gets the parent's layer and a reset local transform, so it sits exactly at the
	/// parent's origin; with a null parent the new object stays at the root.
	/// </summary>
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
	
	/// <summary>
	/// If either argument is null the prefab itself is returned and no copy is made.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab;
		if (prefab != null && parent != null)
		{
			// A copy of the prefab is instantiated and placed under the parent.
			go = GameObject.Instantiate(prefab);
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
		
	/// <summary>
	/// 通过类似"A.B.C"的路径查找child
	/// </summary>
	public static GameObject FindChild(GameObject go, string path)
	{
		if (go == null || path == null)
			return null;

		string[] pathArr = path.Split(new char[] { '/', '.' });

		GameObject parent = go;
		for (int i = 0; i < pathArr.Length; i++)
		{
            Transform t = parent.transform.Find (pathArr[i]);
			if (t == null)
				return null;
			parent = t.gameObject;
		}
		return parent;
	}

    /// <summary>
    /// 遍历查找物体 耗性能
    /// </summary>
    /// <param name="go"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static GameObject FindRecursive(GameObject go, string name)
    {
        Transform t = go.transform.Find(name);
        if (t != null)
            return t.gameObject;

        GameObject result = null;
        Transform trans = go.transform;
        for (int ii = 0, imax = trans.childCount; ii < imax; ++ii)
        {
            Transform tran = trans.GetChild(ii);
            result = FindRecursive(tran.gameObject, name);
            if (result != null)
                return result;
        }
        return result;
    }
    
	/// <summary>
	/// 计算世界大小
	/// </summary>
	public static Bounds CalcWorldBound(GameObject go)
	{
		bool isFirst = true;
		Bounds retval = new Bounds();
		Renderer[] rendererArr = go.GetComponentsInChildren<Renderer>();
		foreach (var renderer in rendererArr)
		{
            if (isFirst)
            {
                isFirst = false;
                retval = renderer.bounds;
            }
            else
            {
                retval.Encapsulate(renderer.bounds);
            }
		}
		return retval;
	}
    /// <summary>
    /// 计算本地坐标大小
    /// </summary>
    public static Bounds CalcLocalBound(GameObject go)
    {
        bool isFirst = true; ;
        Bounds retval = new Bounds();
        MeshFilter[] meshFilterArr = go.GetComponentsInChildren<MeshFilter>();
        foreach (var meshFilter in meshFilterArr)
        {
            if (meshFilter.mesh != null)
            {
                if (isFirst)
                {
                    isFirst = false;
                    retval = meshFilter.mesh.bounds;
                }
                else
                {
                    retval.Encapsulate(meshFilter.mesh.bounds);
                }
            }
        }
        return retval;
    }
    
	/// <summary>
	/// 暂停动作
	/// </summary>
	public static void PauseAnimation(GameObject go, string name, bool isPause)
	{
		Animation[] arr = go.GetComponentsInChildren<Animation>();
		for (int ii = 0; ii < arr.Length; ++ii)
		{
			AnimationState state = arr[ii][name];
			if (state != null)
			{
				arr[ii].Play(name);
				state.enabled = !isPause;
			}
		}
	}

	/// <summary>
	/// 设置物体及其所有子物体的layer
	/// </summary>
	public static void SetLayerRecursively(GameObject go, int layer)
	{
		go.layer = layer;
		Transform tran = go.transform;
		for (int ii = 0, imax = tran.childCount; ii < imax; ++ii)
		{
			var child = tran.GetChild(ii);
			SetLayerRecursively(child.gameObject, layer);
		}
	}
	
	/// <summary>
	/// 通过与场景层碰撞检查获取鼠标点击
	/// </summary>
	public static bool GetPickByNavMesh(out Vector3 kPick, EnumDefines.ELayer pickLayer = EnumDefines.ELayer.CityTerrainPick)
	{
		if (Camera.main == null)
		{
			kPick = Vector3.zero;
			return false;
		}
		
        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// The layer mask has one bit per layer, so layer 8 gives a mask of 256.
		int layerMask =1 << (int)pickLayer;
		RaycastHit hitInfo ;
		if (Physics.Raycast(ray, out hitInfo, 100f, layerMask))
		{
		    kPick = hitInfo.point;
		    return true;
		}
		kPick = Vector3.zero;
		return false;
	}

    /// <summary>
    /// 通过与射像机所在平面碰撞检查获取鼠标点击
    /// </summary>
    public static bool GetPickByPlane(out Vector3 kPick, float planeHeight)
    {
        if (Camera.main == null)
        {
            kPick = Vector3.zero;
            return false;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        float hitDistacne;
        Plane horPlane = new Plane(Vector3.up, new Vector3(0, planeHeight, 0));
        if(horPlane.Raycast(ray, out hitDistacne))
        {
            kPick = ray.origin + (ray.direction * hitDistacne);
            return true;
        }
        kPick = Vector3.zero;
        return false;
    }

    /// <summary>
    /// 计算相机的焦点位置
    /// </summary>
    public static Vector3 CalFocalPos(Camera camera, float yPlaneHeight=0f)
    {
        Vector3 forward = camera.transform.forward;
        Vector3 camPos = camera.transform.position;
        camPos = (camPos.y - yPlaneHeight)/ -forward.y * forward+ camPos;

        return camPos;
    }

    /// <summary>
    /// 计算相机的焦点位置
    /// </summary>
    public static Vector3 CalFocalPos(Vector3 pos, Vector3 eulerRot, float yPlaneHeight = 0f)
    {
        Vector3 forward = Quaternion.Euler(eulerRot) * Vector3.forward;
        return (pos.y - yPlaneHeight) / -forward.y * forward + pos;
    }
    
    /// <summary>
    /// 通过焦点位置计算摄像机的位置
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="focalPos"></param>
    /// <param name="planeOffset">距离平面的高度</param>
    /// <returns></returns>
    public static Vector3 CalPosByFocalPos(Transform trans, Vector3 focalPos, float planeOffset)
    {
        Vector3 forward = trans.forward;
        return focalPos + ((planeOffset / forward.y) * forward);
    }
    /// <summary>
    /// 根据物体的坐标和方向，随机生成物体前方半圆形区域的一个坐标。
    /// </summary>
    /// <param name="pointPos"></param>
    /// <param name="orientation"></param>
    /// <param name="angle"></param>
    /// <param name="radius"></param>
    /// <returns></returns>
    static Vector3 GetRandomPositionFromPoint(Vector3 pointPos, Vector3 orientation, float angle, float radius, float fValidNpcInteractDistance=1.8f)
    {
        if (angle < 0)
        {
            angle *= -1;
        }
        // 区域前方角度
        float forwardAngle = UnityEngine.Random.Range(-angle / 2, angle / 2);
        // 范围内取半径
        float r = UnityEngine.Random.Range(0.7f, fValidNpcInteractDistance - 0.1f);
        Vector3 returnValue = Vector3.zero;
        // 计算 正前方 与世界坐标X轴的夹角
        Vector2 vec2 = new Vector2(orientation.x, orientation.z);
        float forwardAngle2 = Vector2.Angle(Vector2.right, vec2);
        // Vector2.Angle is unsigned (0 to 180), so headings with negative z are mapped to 180 to
        // 360; for example, (0, -1) gives 270.
        if (vec2.y < 0)
        {
            forwardAngle2 = 360f - forwardAngle2;
        }

        float angle3 = forwardAngle2 + forwardAngle;
        returnValue.x = pointPos.x + r * (float)Mathf.Sin(angle3);
        returnValue.z = pointPos.z + r * (float)Mathf.Cos(angle3);
        return returnValue;
    }

    /// <summary>
    /// 获取目标身边随机位置
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public static Vector3 GetRandomPositionAroundTarget(Transform target, float fValidNpcInteractDistance = 1.8f)
    {
        // Forward is in [0.5, 1], and left and right partly cancel to a sideways part in [-1, 1].
        // The vector is not normalized, so its length falls between 0.5 and about 1.41 before the
        // random distance scales it.
        Vector3 direction = target.TransformDirection((UnityEngine.Random.Range(0.5f, 1f) * Vector3.forward) + (UnityEngine.Random.Range(0f, 1f) * Vector3.left) + (UnityEngine.Random.Range(0f, 1f) * Vector3.right));
        return target.position + direction * UnityEngine.Random.Range(0.7f, fValidNpcInteractDistance - 0.1f);
    }

    /// <summary>
    /// 计算俩个点之间水平面的距离
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public static float GetHorizontalDistance(Vector3 from, Vector3 to)
    {
        Vector3 d = from - to;
        d.y = 0;
        return d.magnitude;
    }

    /// <summary>
    /// 调整两个物体的朝向
    /// </summary>
    /// <param name="srcTran">这个物体将调整朝向</param>
    /// <param name="targetTrans">这个物体将被面对</param>
    public static void AdjustSrcOrientationToTargart(Transform srcTran, Transform targetTrans)
    {
        // 计算取朝向
        Vector3 orientationVec3 = targetTrans.position - srcTran.position;
        Vector2 vec2 = new Vector2(orientationVec3.x, orientationVec3.z);
        float forwardAngle2 = Vector2.Angle(Vector2.up, vec2);
        Vector2 upDirection = Vector2.up;
        if (upDirection.x * vec2.y - Vector2.up.y * vec2.x < 0)
        {
            forwardAngle2 = 360f - forwardAngle2;
        }
        forwardAngle2 = 360f - forwardAngle2;
        // 设置朝向
        srcTran.localEulerAngles = new Vector3(srcTran.localEulerAngles.x, forwardAngle2, srcTran.localEulerAngles.z);
    }

    /// <summary>
    /// Get a C# type from full name
    /// Example: UnityEngine.UI.InputField 
    /// </summary>
    /// <param name="fullName"></param>
    /// <returns></returns>
    public static System.Type GetType(string fullName)
    {
        System.Type type = System.Type.GetType(fullName);
        if (type != null)
        {
            return type;
        }
        type = LuaInterface.LuaStatic.GetType(fullName);
        if (type != null)
        {
            return type;
        }

        string[] typeArray = fullName.Split('.');
        if (typeArray == null || typeArray.Length == 0)
        {
            return null;
        }
        type = System.Type.GetType(typeArray[0]);
        for (int i = 1; i < typeArray.Length; ++i)
        {
            if (type == null)
            {
                Debug.LogError("Fail to find type:" + fullName);
                return null;
            }
            type = type.GetNestedType(typeArray[i]);
        }
        return type;
    }

    /// <summary>
    /// 通过反射获取GameObject的private/protected/public属性
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public static object GetProperty(object go, string fieldName)
    {
        System.Reflection.BindingFlags flags = AllBindingFlags;
        System.Reflection.PropertyInfo property = go.GetType().GetProperty(fieldName, flags);
        if (property != null)
        {
            return property.GetValue(go, null);
        }
        return null;
    }
    
    /// <summary>
    /// 通过反射设置GameObject的private/protected/public属性
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public static bool SetProperty(GameObject go, string fieldName, object value)
    {
        System.Reflection.BindingFlags flags = AllBindingFlags;
        System.Reflection.PropertyInfo property = go.GetType().GetProperty(fieldName, flags);
        if (property != null)
        {
            property.SetValue(go, value, null);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 通过反射获取GameObject的private/protected/public属性
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public static object GetField(object go, string fieldName)
    {
        System.Reflection.BindingFlags flags = AllBindingFlags;
        System.Reflection.FieldInfo field = go.GetType().GetField(fieldName, flags);
        if (field != null)
        {
            return field.GetValue(go);
        }
        return null;
    }

    /// <summary>
    /// 通过反射设置GameObject的private/protected/public属性
    /// </summary>
    /// <param name="go"></param>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public static bool SetField(GameObject go, string fieldName, object value)
    {
        System.Reflection.BindingFlags flags = AllBindingFlags;
        System.Reflection.FieldInfo field = go.GetType().GetField(fieldName, flags);
        if (field != null)
        {
            field.SetValue(go, value);
            return true;
        }
        return false;
    }
}
