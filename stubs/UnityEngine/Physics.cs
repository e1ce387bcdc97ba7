// Stand-in for the Unity engine: colliders and rigidbodies without simulation (the host reports triggers).
namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public static class Physics
	{
		public static Vector3 gravity { get; } = new Vector3(0, -9.81f, 0);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	// Move shifts the transform by the motion; the ground it stands on stops a fall, as flat terrain would.
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += new Vector3(motion.x, System.Math.Max(motion.y, 0f), motion.z);
	}

	// Velocity is kept, never integrated.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// Force acts over one 0.02 s physics step; Impulse changes the velocity at once.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
			velocity += force * (mode == ForceMode.Force ? 0.02f : 1f);
	}
}
