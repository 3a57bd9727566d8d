using UnityEngine;

public class SysResProduce : Singleton<SysResProduce>
{
}
