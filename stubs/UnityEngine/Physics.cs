// Stand-in for the Unity engine's colliders, rigid bodies, navigation agents and Physics: shapes are kept, nothing is
// simulated and no ray hits anything.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, radius = 0.5f, baseOffset;
		public bool autoRepath = true;
		public void Stop() { }
		public void Resume() { }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
	}
}
