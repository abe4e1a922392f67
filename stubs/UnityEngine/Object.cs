//stand-in for unity's engine: objects, their components and behaviours
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		//a destroyed object is null, as in unity
		static bool Dead (Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool (Object o) { return !Dead(o); }
		public static bool operator == (Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Only a game object can be copied in this stub, and any other object fails the cast and
		/// throws. Unity's Instantiate also takes a component and returns the copy of it on a
		/// cloned object.
		/// </summary>
		public static Object Instantiate (Object original) { return ((GameObject)original).Copy(null); }

		//takes effect at the end of the frame, or t seconds on
		public static void Destroy (Object o, float t = 0) {
			if(o){
				Host.doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t));
			}
		}
	}

	//what a game object and its components share: the components and unity 4's shortcuts
	public abstract class ComponentHolder : Object {
		internal abstract GameObject owner { get; }

		public T GetComponent<T> () where T : Component { return owner.parts.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () where T : Component { return owner.parts.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T> () where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// Children are searched whether active or not in this stub, while Unity's
		/// GetComponentsInChildren without arguments skips inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			return owner.parts.OfType<T>().Concat(owner.transform.kids.SelectMany(k => k.GetComponentsInChildren<T>())).ToArray();
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class GameObject : ComponentHolder {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		bool active = true;
		internal List<Component> parts = new List<Component>();
		internal override GameObject owner { get { return this; } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		/// <summary>
		/// Internal in this stub, so scripts cannot read it; Unity's activeInHierarchy is public.
		/// </summary>
		internal bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool on) {
			if(on != active){
				Host.Log(name + (on ? " shown" : " hidden"));
			}
			active = on;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			parts.Add(c);
			return c;
		}

		//active objects only
		public static GameObject Find (string name) { return Host.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		//a copy with its children and components, put where the original stands
		internal GameObject Copy (Transform parent) {
			GameObject g = new GameObject(parent ? name : name + "(Clone)");
			g.tag = tag;
			g.layer = layer;
			g.active = active;
			g.parts = parts.Select(c => c.Copy(g)).ToList();
			Transform t = g.transform = (Transform)g.parts[0];
			t.kids = new List<Transform>();
			t.up = parent;
			if(parent){
				parent.kids.Add(t);
			}
			else{
				t.pos = transform.position;
				t.rot = transform.rotation;
				t.localScale = transform.lossyScale;
			}
			foreach(Transform k in transform.kids){
				k.gameObject.Copy(t);
			}
			return g;
		}
	}

	public class Component : ComponentHolder {
		public GameObject gameObject;
		internal override GameObject owner { get { return gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal virtual Component Copy (GameObject g) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Transform : Component {
		internal Vector3 pos;
		internal Quaternion rot = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform up;
		internal List<Transform> kids = new List<Transform>();

		//a child's world values follow its parent's
		public Vector3 localPosition { get { return pos; } set { pos = value; } }
		public Vector3 lossyScale { get { return up ? Vector3.Scale(up.lossyScale, localScale) : localScale; } }
		public Vector3 position {
			get { return up ? up.position + up.rotation * Vector3.Scale(up.lossyScale, pos) : pos; }
			set { pos = up ? Vector3.Unscale(Quaternion.Inverse(up.rotation) * (value - up.position), up.lossyScale) : value; }
		}
		public Quaternion rotation {
			get { return up ? up.rotation * rot : rot; }
			set { rot = up ? Quaternion.Inverse(up.rotation) * value : value; }
		}
		/// <summary>
		/// Only setters exist here, unlike Unity, where eulerAngles and localEulerAngles can also
		/// be read.
		/// </summary>
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { set { rot = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		//turns forward to the point, keeping up
		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		//keeps its place in the world
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if(up){
					up.kids.Remove(this);
				}
				up = value;
				if(value){
					value.kids.Add(this);
				}
				position = p;
				rotation = r;
				localScale = value ? Vector3.Unscale(s, value.lossyScale) : s;
			}
		}

		public Transform GetChild (int i) { return kids[i]; }
		public int GetChildCount () { return kids.Count; }
	}

	public class Behaviour : Component {
		bool on = true;
		internal bool started;

		public bool enabled {
			get { return on; }
			set {
				if(on != value){
					Host.Log(name + " " + GetType().Name + (value ? " on" : " off"));
				}
				on = value;
			}
		}

		internal override Component Copy (GameObject g) {
			Behaviour b = (Behaviour)base.Copy(g);
			b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour {
		//the method of that name, whatever it returns
		public void StartCoroutine (string method) { Host.Call(this, method); }

		public void StopCoroutine (string method) {
			foreach(Host.Routine r in Host.routines){
				if(r.owner == this && r.method == method){
					r.done = true;
				}
			}
		}

		//the editor's console
		public static void print (object message) {}
	}
}
