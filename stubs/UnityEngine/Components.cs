//stand-in for unity's engine: the components the scripts use, and physics
using System;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float fov = 60;

		//the enabled camera tagged MainCamera
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.camera).FirstOrDefault(c => c && c.enabled); }
		}
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour {
		public LightShadows shadows;
	}

	public class Shader : Object {}
	public class Texture2D : Object {}
	public class AudioClip : Object {}

	public class Material : Object {
		public Color color = Color.white;
		public Shader shader;
		public Vector2 mainTextureOffset;

		internal Material Copy () { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Behaviour {
		public Material[] materials = { new Material() };
		public bool receiveShadows = true, castShadows = true;
		public Material material { get { return materials[0]; } }

		internal override Component Copy (GameObject g) {
			Renderer r = (Renderer)base.Copy(g);
			r.materials = materials.Select(m => m.Copy()).ToArray();
			return r;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying;

		public void Play () {
			// In this stub, isPlaying stays true once set, unlike Unity, where it turns false when
			// the clip ends.
			isPlaying = true;
			Host.Log("sound " + (clip ? clip.name : name));
		}

		public void PlayOneShot (AudioClip shot) { Host.Log("sound " + shot.name); }
	}

	public class AudioLowPassFilter : Behaviour {
		public float cutoffFrequency = 5000;
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public void Play (string clip = "") {
			// In this stub, isPlaying stays true until Stop is called, unlike Unity, where it
			// turns false when a clip that does not loop ends.
			isPlaying = true;
			Host.Log(name + " animation " + clip);
		}

		public void Stop () {
			if(isPlaying){
				Host.Log(name + " animation stopped");
			}
			isPlaying = false;
		}
	}

	public class GUIText : Behaviour {
		string shown = "";
		public string text { get { return shown; } set { shown = Host.Text(this, shown, value); } }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class TextMesh : Component {
		string shown = "";
		public string text { get { return shown; } set { shown = Host.Text(this, shown, value); } }
	}

	public class Collider : Behaviour {}
	public class MeshCollider : Collider {}

	//goes straight to its destination at a fixed speed
	public class NavMeshAgent : Behaviour {
		const float speed = 3.5f;
		public Vector3 destination, velocity;
		public Vector3 nextPosition { get { return transform.position + velocity * Time.deltaTime; } }

		void Update () {
			Vector3 way = destination - transform.position;
			float left = (float)Math.Sqrt(way.sqrMagnitude), step = speed * Time.deltaTime;
			velocity = left > step ? way * (speed / left) : Vector3.zero;
			transform.position = left > step ? transform.position + velocity * Time.deltaTime : destination;
		}
	}

	public class Collision {
		public Transform transform;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
		public Vector3 normal;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance); }

		//the nearest collider hit, each a box of its object's scale round its place; a box that holds the start is not hit
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			foreach(GameObject g in Host.all){
				Collider c = g.GetComponent<Collider>();
				if(!c || !c.enabled || !g.activeInHierarchy){
					continue;
				}
				Quaternion back = Quaternion.Inverse(g.transform.rotation);
				Vector3 o = back * (origin - g.transform.position), d = back * direction, size = g.transform.lossyScale;
				float near = 0, far = distance;
				int face = -1;
				for(int i = 0; i < 3; i++){
					float h = Math.Abs(size[i]) / 2, a = (-h - o[i]) / d[i], b = (h - o[i]) / d[i];
					if(Math.Min(a, b) > near){
						near = Math.Min(a, b);
						face = i;
					}
					far = Math.Min(far, Math.Max(a, b));
				}
				if(face >= 0 && near <= far){
					Vector3 normal = new Vector3(face == 0 ? 1 : 0, face == 1 ? 1 : 0, face == 2 ? 1 : 0) * (d[face] > 0 ? -1 : 1);
					hit = new RaycastHit { transform = g.transform, normal = g.transform.rotation * normal };
					distance = near;
				}
			}
			return hit.transform;
		}
	}
}
