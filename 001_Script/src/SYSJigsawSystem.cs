using UnityEngine;

public class SYSJigsawSystem : Singleton<SYSJigsawSystem>
{
}
