// Stand-in for Unity's UnityEngine: 2D box colliders, triggers and point tests, rotation ignored, only what the game's scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	// Offset and size are scaled by the object's localScale; size 0 never overlaps
	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size;

		internal bool Overlaps(BoxCollider2D other)
		{
			return Extent(0) > 0f && Extent(1) > 0f && other.Extent(0) > 0f && other.Extent(1) > 0f
				&& Mathf.Abs(Centre(0) - other.Centre(0)) < Extent(0) + other.Extent(0)
				&& Mathf.Abs(Centre(1) - other.Centre(1)) < Extent(1) + other.Extent(1);
		}

		internal bool Contains(Vector2 point)
		{
			return Extent(0) > 0f && Extent(1) > 0f
				&& Mathf.Abs(point.x - Centre(0)) <= Extent(0) && Mathf.Abs(point.y - Centre(1)) <= Extent(1);
		}

		private float Centre(int axis)
		{
			Vector3 pos = transform.position, scale = transform.localScale;
			return axis == 0 ? pos.x + offset.x * scale.x : pos.y + offset.y * scale.y;
		}

		private float Extent(int axis)
		{
			Vector3 scale = transform.localScale;
			return axis == 0 ? Mathf.Abs(size.x * scale.x) / 2f : Mathf.Abs(size.y * scale.y) / 2f;
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Physics2D
	{
		private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		/// <summary>
		/// With no mask every layer is tested, unlike Unity, whose default leaves out the Ignore
		/// Raycast layer.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = ~0)
		{
			return Colliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains(point));
		}

		// OnTriggerEnter2D on the first frame of an overlap, OnTriggerStay2D on each later one, OnTriggerExit2D when they part
		internal static void Triggers()
		{
			List<BoxCollider2D> cols = Colliders();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			// Any two enabled overlapping box colliders exchange messages here, with no isTrigger
			// flag or Rigidbody2D needed, unlike Unity.
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if (cols[i].Overlaps(cols[j]))
						now.Add((cols[i], cols[j]));
			foreach ((BoxCollider2D a, BoxCollider2D b) in now)
				Tell(a, b, touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Where(p => !now.Contains(p)))
				if (a != null && b != null)
					Tell(a, b, "OnTriggerExit2D");
			touching = now;
		}

		private static void Tell(BoxCollider2D a, BoxCollider2D b, string message)
		{
			foreach (MonoBehaviour mb in a.gameObject.components.OfType<MonoBehaviour>().ToList())
				Application.Send(mb, message, b);
			foreach (MonoBehaviour mb in b.gameObject.components.OfType<MonoBehaviour>().ToList())
				Application.Send(mb, message, a);
		}

		private static List<BoxCollider2D> Colliders()
		{
			return Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).ToList();
		}
	}
}
