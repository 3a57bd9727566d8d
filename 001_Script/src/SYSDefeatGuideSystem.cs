using UnityEngine;

public class SYSDefeatGuideSystem : Singleton<SYSDefeatGuideSystem>
{
}
