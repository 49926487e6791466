// Stand-in for Unity's UnityEngine, which can't run here: scene objects, components and the frame loop that the host (example/) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destroy takes effect at once here, removing the object from the scene list mid-frame;
		/// Unity delays it until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj){
			obj.destroyed = true;
			Engine.objects.Remove(obj as GameObject);
		}

		public static void DontDestroyOnLoad (Object obj){
			((GameObject)obj).kept = true;
		}

		public static implicit operator bool (Object obj){
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object {
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject (string name){
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value){
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find (string name){
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage (string methodName){
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(behaviour, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine){
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds){
			this.seconds = seconds;
		}
	}

	// The host's side: Unity's player loop and scene loading.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> makeScene;
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void Start (int scene){
			objects.Clear();
			routines.Clear();
			Application.pending = -1;
			Load(scene);
		}

		public static void Frame (float deltaTime){
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// Awake runs at the start of the first frame after a component exists; Unity calls it
			// as the component is created.
			foreach (var behaviour in Live<MonoBehaviour>())
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			foreach (var behaviour in Live<MonoBehaviour>()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				Call(behaviour, "Update");
			}
			foreach (var waiting in routines.ToList())
				if (!waiting.owner.gameObject)
					routines.Remove(waiting);
				else if (Time.time >= waiting.at) {
					routines.Remove(waiting);
					Resume(waiting.owner, waiting.routine);
				}
			foreach (var animator in Live<Animator>())
				animator.Advance(deltaTime);
			if (Application.pending >= 0) {
				Load(Application.pending);
				Application.pending = -1;
			}
		}

		public static List<T> Live<T> (){
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		internal static void Call (MonoBehaviour behaviour, string methodName){
			if (behaviour.gameObject && behaviour.gameObject.activeInHierarchy)
				behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine){
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void Load (int scene){
			foreach (var obj in objects.Where(g => !g.kept).ToList())
				Object.Destroy(obj);
			Application.loadedLevel = scene;
			Application.loads++;
			makeScene(scene);
		}
	}
}
