using UnityEngine;

public class SYSFriendSystemKK : Singleton<SYSFriendSystemKK>
{
}
