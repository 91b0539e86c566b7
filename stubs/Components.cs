/*
 * Stand-in for Unity's built-in components: Camera (perspective projection), GUITexture and
 * GUIText, audio, renderers and materials, Animation, colliders as spheres with triggers and
 * OverlapSphere, CharacterController on the ground plane y = 0, Rigidbody and NavMeshAgent flags.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				foreach (Component c in Engine.Live(typeof(Camera))) {
					if (((Camera)c).enabled && c.tag == "MainCamera") return (Camera)c;
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = local.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3((local.x / halfWidth + 1) * 0.5f * Screen.width, (local.y / halfHeight + 1) * 0.5f * Screen.height, local.z);
		}
	}

	public class AudioListener : Behaviour {
	}

	// Screen rectangle: the transform's viewport position times the screen, plus pixelInset.
	public class GUITexture : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		float endsAt;

		public bool isPlaying { get { return clip != null && Time.realtimeSinceStartup < endsAt; } }
		public void Play () { endsAt = Time.realtimeSinceStartup + (clip != null ? clip.length : 0); }
	}

	public class Texture : Object {
	}

	public class Material : Object {
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture (string propertyName, Texture texture) { textures[propertyName] = texture; }

		public Texture GetTexture (string propertyName) {
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class ParticleEmitter : Component {
	}

	// Legacy animation: the clip last asked for is the one playing.
	public class Animation : Behaviour {
		string current;
		public void Play (string clip) { current = clip; }
		public void CrossFade (string clip) { current = clip; }
		/// <summary>
		/// The clip last named counts as playing forever, even one the object lacks. In Unity, a
		/// non-looping clip stops when it ends, and an unknown clip does not play.
		/// </summary>
		public bool IsPlaying (string clip) { return current == clip; }
	}

	public class Collider : Component {
		/// <summary>
		/// Every collider is a sphere of this radius at its transform position, whatever Unity
		/// shape it stands for.
		/// </summary>
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class CharacterController : Collider {
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Only the plane y = 0 stops the move; unlike Unity, other colliders are passed through.
		/// </summary>
		public void Move (Vector3 motion) {
			Vector3 from = transform.position, to = from + motion;
			isGrounded = to.y <= 0;
			if (isGrounded) to.y = 0;
			velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
			transform.position = to;
		}
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public class NavMeshAgent : Behaviour {
		public bool updatePosition = true;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Physics {
		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask) {
			List<Collider> hits = new List<Collider>();
			foreach (Component c in Engine.Live(typeof(Collider))) {
				Collider col = (Collider)c;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(position, c.transform.position) <= radius + col.radius) hits.Add(col);
			}
			return hits.ToArray();
		}
	}
}
