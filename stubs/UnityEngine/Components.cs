// Stand-in for the Unity engine: the built-in components and assets that the scripts use, holding their state only.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// What the physics engine hands to OnCollisionEnter.
	public class Collision
	{
		public GameObject gameObject;
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation)
		{
			playing = animation;
		}

		public bool IsPlaying(string animation)
		{
			return playing == animation;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			return parameters.TryGetValue(name, out value) ? value : 0;
		}
	}
}
