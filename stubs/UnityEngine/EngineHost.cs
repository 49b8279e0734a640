// Stand-in for the Unity engine: the host side. What only the program that runs the scripts does
// lives here: registering scene builders, marking prefabs, loading scenes, stepping frames, feeding
// input and naming the PlayerPrefs file. The frame loop, messages, coroutines, Instantiate and
// Destroy are carried out here for the other classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		const float fixedStep = 0.02f;
		const BindingFlags anyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public long resumeFrame;
		}

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static List<GameObject> sceneObjects = new List<GameObject>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static bool building;
		static long frame;
		internal static string pendingScene;

		/// <summary>Where the engine's lines go: LoadLevel, OpenURL, Quit, Debug.Log and script errors.</summary>
		public static Action<string> Output = Console.WriteLine;

		public static bool QuitRequested { get; set; }
		public static string SceneName { get; private set; }

		public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

		/// <summary>Takes the object and its children out of the running scene: no messages, not found; copies of it are live.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			prefab.isPrefab = true;
			sceneObjects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				MakePrefab(child.gameObject);
		}

		/// <summary>Memory only for null; else the key=value file, read now and written on each change.</summary>
		public static void UsePlayerPrefsFile(string path) { PlayerPrefs.UseFile(path); }

		/// <summary>Every scene object goes, the builder makes the new scene whole, then its scripts get Awake.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			if (!builders.ContainsKey(name))
			{
				Output("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject o in sceneObjects)
				MarkDestroyed(o);
			sceneObjects = new List<GameObject>();
			routines = new List<Routine>();
			pendingDestroy.Clear();
			SceneName = name;
			building = true;
			try
			{
				builders[name]();
			}
			finally
			{
				building = false;
			}
			foreach (MonoBehaviour script in Scripts())
				Awake(script);
		}

		/// <summary>The active objects of the running scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> LiveObjects() { return sceneObjects.Where(o => o.active && !o.destroyed).ToList(); }

		// Input the host feeds; a click or touch lasts one frame.
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetAcceleration(Vector3 value) { Input.tilt = value; }

		public static void Click(Vector2 screenPosition)
		{
			Input.mouse = screenPosition;
			Input.mouseUp = true;
		}

		public static void Tap(Vector2 screenPosition) { Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = screenPosition }); }

		/// <summary>Sends a message such as OnApplicationFocus to every live script.</summary>
		public static void SendToAll(string message, object argument)
		{
			foreach (MonoBehaviour script in Scripts().Where(s => s.awoken && Live(s)))
				Send(script, message, argument);
		}

		/// <summary>
		/// One frame of the given real seconds: pending scene load; pending Starts; FixedUpdate and
		/// a physics step per 0.02 s of scaled time; Update; coroutines; animation; LateUpdate;
		/// OnGUI; pending Destroys; then the frame's input is cleared.
		/// </summary>
		public static void Step(float seconds)
		{
			if (pendingScene != null)
				LoadScene(pendingScene);
			frame++;
			Time.realNow += seconds;
			double frameTime = Time.now + seconds * Time.timeScale;
			Time.now = frameTime;
			Time.delta = seconds * Time.timeScale;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
				if (Live(script))
				{
					Awake(script);
					script.started = true;
					RunStart(script);
				}
			while (Time.fixedNow + fixedStep <= frameTime + 1e-6)
			{
				Time.fixedNow += fixedStep;
				Time.now = Time.fixedNow;
				Time.delta = fixedStep;
				Broadcast("FixedUpdate");
				Physics.Step(fixedStep);
			}
			Time.now = frameTime;
			Time.delta = seconds * Time.timeScale;
			Broadcast("Update");
			foreach (Routine routine in routines.ToList())
				if (routine.owner.destroyed)
					routines.Remove(routine);
				else if (Live(routine.owner) && frame >= routine.resumeFrame && Time.now >= routine.resumeAt - 1e-6)
					Advance(routine);
			foreach (Animation animation in LiveObjects().Select(o => o.animation).Where(a => a != null))
				animation.Advance(Time.deltaTime);
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			foreach (Object obj in pendingDestroy.ToList())
				if (obj is Component)
				{
					((Component)obj).owner.components.Remove((Component)obj);
					obj.destroyed = true;
				}
				else
				{
					GameObject gameObject = (GameObject)obj;
					if (gameObject.transform.parent != null)
						gameObject.transform.parent.children.Remove(gameObject.transform);
					MarkDestroyed(gameObject);
				}
			pendingDestroy.Clear();
			sceneObjects.RemoveAll(o => o.destroyed);
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return sceneObjects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour script) { return !script.destroyed && script.enabled && script.gameObject.active && !script.gameObject.destroyed; }

		static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform.children)
				MarkDestroyed(child.gameObject);
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				if (Live(script))
					Send(script, message);
		}

		internal static void SendToObject(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().Where(s => s.started && Live(s)).ToList())
				Send(script, message, argument);
		}

		/// <summary>Calls the script's method of that name, public or not; an exception is reported and play goes on.</summary>
		static object Send(MonoBehaviour script, string message, params object[] arguments)
		{
			string key = script.GetType().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
				messages[key] = method = script.GetType().GetMethods(anyInstance).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == arguments.Length);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(script, arguments);
			}
			catch (TargetInvocationException e)
			{
				Report(script, message, e.InnerException);
				return null;
			}
		}

		static void Report(MonoBehaviour script, string message, Exception error)
		{
			string at = (error.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Output(script.GetType().Name + "." + message + ": " + error.GetType().Name + ": " + error.Message + " " + at);
		}

		static void Awake(MonoBehaviour script)
		{
			if (script.awoken || !Live(script))
				return;
			script.awoken = true;
			Send(script, "Awake");
		}

		static void RunStart(MonoBehaviour script)
		{
			IEnumerator routine = Send(script, "Start") as IEnumerator;
			if (routine != null)
				StartCoroutine(script, routine);
			if (script.renderer != null)
				Send(script, "OnBecameVisible");
		}

		internal static void ComponentAdded(Component component)
		{
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null && !building && !component.gameObject.isPrefab)
				Awake(script);
		}

		/// <summary>Runs the routine to its first yield now; WaitForSeconds waits in scaled time, anything else a frame.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(routine.owner, "coroutine", e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait != null ? Time.now + wait.seconds : 0;
			routine.resumeFrame = frame + 1;
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !pendingDestroy.Contains(obj))
				pendingDestroy.Add(obj);
		}

		/// <summary>
		/// Deep-copies the object, its children and their components. Fields of the copies that
		/// pointed into the original's tree point into the copy. The copy is live and its scripts
		/// get Awake at once.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = (GameObject)original;
			var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var objects = new List<GameObject>();
			CreateCopies(source.transform, copies, objects);
			foreach (KeyValuePair<object, object> pair in copies.ToList())
				foreach (Type type in Hierarchy(pair.Key.GetType()))
					foreach (FieldInfo field in type.GetFields(anyInstance | BindingFlags.DeclaredOnly))
						field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), copies));
			GameObject copy = (GameObject)copies[source];
			copy.transform.parentTransform = null;
			copy.name = source.name + "(Clone)";
			foreach (GameObject o in objects)
			{
				o.isPrefab = false;
				foreach (Component component in o.components)
					component.OnCopied();
			}
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.rotation = rotation.Value;
			sceneObjects.AddRange(objects);
			foreach (MonoBehaviour script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				Awake(script);
			return copy;
		}

		static void CreateCopies(Transform transform, Dictionary<object, object> copies, List<GameObject> objects)
		{
			GameObject gameObject = transform.gameObject;
			copies[gameObject] = RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
			objects.Add((GameObject)copies[gameObject]);
			foreach (Component component in gameObject.components)
				copies[component] = RuntimeHelpers.GetUninitializedObject(component.GetType());
			foreach (Transform child in transform.children)
				CreateCopies(child, copies, objects);
		}

		static IEnumerable<Type> Hierarchy(Type type)
		{
			for (; type != typeof(object); type = type.BaseType)
				yield return type;
		}

		static object CopyValue(object value, Dictionary<object, object> copies)
		{
			object copy;
			if (value != null && copies.TryGetValue(value, out copy))
				return copy;
			if (value is Array)
			{
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++)
					array.SetValue(CopyValue(array.GetValue(i), copies), i);
				return array;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, copies));
				return list;
			}
			return value;
		}
	}
}
