//stand-in for unity's engine: the host's part, which unity runs and the scripts never call
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		//what a player would see and hear, one line a change; off unless set
		public static TextWriter log;
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();

		internal class Routine {
			public Behaviour owner;
			public string method;
			public IEnumerator steps;
			public float wake;
			public bool done;
		}

		public static void Log (string line) {
			if(log != null){
				log.WriteLine(line);
			}
		}

		//a text a player reads, logged when it changes
		internal static string Text (Component c, string old, string value) {
			if(value != old){
				Log(c.name + " text \"" + value + "\"");
			}
			return value;
		}

		//a cleared scene for the level, with the settings a player starts with
		public static void Start (string level) {
			Load(level);
			Time.time = 0;
			AudioListener.volume = 1;
			QualitySettings.level = 2;
			Application.isEditor = Application.isWebPlayer = false;
		}

		static void Load (string level) {
			foreach(GameObject g in all){
				g.destroyed = true;
				g.parts.ForEach(c => c.destroyed = true);
			}
			all.Clear();
			routines.Clear();
			doomed.Clear();
			Application.Loaded(level);
			Log("level " + level);
		}

		//one frame: starts, updates, coroutines, gui, then what was destroyed or loaded
		public static void Frame () {
			Time.time += Time.deltaTime;
			List<Behaviour> live = all.SelectMany(g => g.parts).OfType<Behaviour>().ToList();
			foreach(Behaviour b in live.Where(b => Awake(b) && !b.started)){
				b.started = true;
				Call(b, "Start");
			}
			foreach(Behaviour b in live.Where(b => Awake(b) && b.started)){
				Call(b, "Update");
			}
			foreach(Routine r in routines.ToList()){
				if(!r.owner || !r.owner.gameObject.activeInHierarchy){
					r.done = true;
				}
				else if(!r.done && Time.time >= r.wake - 0.0001f){
					Step(r);
				}
			}
			routines.RemoveAll(r => r.done);
			foreach(Behaviour b in live.Where(Awake)){
				Call(b, "OnGUI");
			}
			foreach(KeyValuePair<Object, float> d in doomed.ToList()){
				if(Time.time >= d.Value - 0.0001f){
					doomed.Remove(d);
					Kill(d.Key);
				}
			}
			string level = Application.next;
			Application.next = null;
			if(level != null){
				Load(level);
			}
			Input.keys.Clear();
			Input.axes.Clear();
		}

		public static void Run (float seconds) {
			for(float end = Time.time + seconds - 0.0001f; Time.time < end;){
				Frame();
			}
		}

		//keys and axes held for the next frame
		public static void Press (KeyCode key) { Input.keys.Add(key); }
		public static void Axis (string axis, float value) { Input.axes[axis] = value; }

		//a physics message, as the engine sends it to an object's scripts
		public static void Send (GameObject g, string message, object arg) {
			foreach(MonoBehaviour b in g.GetComponents<MonoBehaviour>()){
				Call(b, message, arg);
			}
		}

		//an asset out of the scene, for Instantiate
		public static void Prefab (GameObject g) {
			foreach(Transform t in g.GetComponentsInChildren<Transform>()){
				all.Remove(t.gameObject);
			}
		}

		static bool Awake (Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		//a method by name, any access; one that returns steps runs as a coroutine
		internal static void Call (Behaviour b, string method, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null){
				return;
			}
			IEnumerator steps = null;
			Try(method, () => steps = m.Invoke(b, m.GetParameters().Length == 0 ? null : args) as IEnumerator);
			if(steps != null){
				Routine r = new Routine { owner = b, method = method, steps = steps };
				routines.Add(r);
				Step(r);
			}
		}

		static void Step (Routine r) {
			r.done = true;
			Try(r.method, () => {
				if(r.steps.MoveNext()){
					WaitForSeconds w = r.steps.Current as WaitForSeconds;
					r.wake = Time.time + Math.Max(w == null ? 0 : w.seconds, 0.001f);
					r.done = false;
				}
			});
		}

		//a script's error is logged and the frame goes on, as in unity
		static void Try (string method, System.Action act) {
			try {
				act();
			}
			catch(Exception e){
				Log("error in " + method + ": " + (e.InnerException ?? e).Message);
			}
		}

		static void Kill (Object o) {
			GameObject g = o as GameObject;
			Component c = o as Component;
			if(g){
				Log(g.name + " gone");
				g.transform.kids.ToList().ForEach(k => Kill(k.gameObject));
				if(g.transform.parent){
					g.transform.parent.kids.Remove(g.transform);
				}
				g.parts.ForEach(p => p.destroyed = true);
				all.Remove(g);
			}
			else if(c){
				c.gameObject.parts.Remove(c);
			}
			o.destroyed = true;
		}
	}
}
