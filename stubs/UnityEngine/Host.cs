// Stands in for Unity's player loop (not Unity API): the scene, frames of frameTime scaled by
// timeScale with fixed steps as the clock reaches them, messages, Invoke, coroutines, copies and
// destroys.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool makingPrefab;
		static int frame;
		internal static double clock;
		static double fixedClock;
		// How long a frame lasts, unscaled: 0.02 s, one fixed step a frame, unless set.
		public static float frameTime = 0.02f;
		static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> routines = new List<(MonoBehaviour, IEnumerator, double, int)>();
		static List<(Object obj, double due)> destroys = new List<(Object, double)>();

		// A new, empty scene and a program started afresh.
		public static void Clear()
		{
			objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
			Physics.ignored.Clear(); Physics.touching.Clear();
			Time.timeScale = 1; clock = fixedClock = 0; frame = 0; frameTime = 0.02f;
			Input.axes.Clear(); Input.touch = null; Input.keyUp = null;
			Application.platform = RuntimePlatform.WindowsEditor;
			PlayerPrefs.Reload();
		}

		// Objects made by make are held outside the scene, as prefabs: not updated, found or hit.
		public static GameObject Prefab(System.Func<GameObject> make)
		{
			makingPrefab = true;
			try { return make(); } finally { makingPrefab = false; }
		}

		public static void Frame()
		{
			frame++;
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			for (; fixedClock + Time.fixedDeltaTime <= clock + 1e-6; fixedClock += Time.fixedDeltaTime)
			{
				Each("FixedUpdate");
				Physics.Triggers();
			}
			Each("Update");
			foreach (var i in invokes.Where(i => i.due <= clock + 1e-6).ToList())
			{
				invokes.Remove(i);
				if (Live(i.owner)) Call(i.owner, i.method);
			}
			foreach (var r in routines.Where(r => r.frame < frame && r.due <= clock + 1e-6).ToList())
			{
				routines.Remove(r);
				if (Live(r.owner)) Step(r.owner, r.routine);
			}
			Each("LateUpdate");
			foreach (var d in destroys.Where(d => d.due <= clock + 1e-6).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			Input.keyUp = null;
		}

		static bool Live(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		static List<MonoBehaviour> Behaviours() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Live).ToList();
		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.started) Call(b, method);
		}

		internal static void Awake(GameObject g)
		{
			if (g.prefab || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		// Calls the method, private ones too, with as many arguments as it takes; an error is
		// logged and the frame goes on, as in Unity.
		static object Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				args.Select(a => a.GetType()).ToArray(), null);
			try { return m?.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Console.Error.WriteLine(e.InnerException); return null; }
		}

		internal static void Send(GameObject g, string method, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				Call(b, method, args);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, clock + time));

		// Runs at once up to the first yield; WaitForSeconds waits scaled time, anything else a frame.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);
		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
		}

		internal static void Destroy(Object obj, float t) => destroys.Add((obj, clock + t));
		static void Remove(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (Transform t in g.GetComponentsInChildren<Transform>())
				{
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
					t.gameObject.components.ForEach(c => c.destroyed = true);
				}
				g.transform.parent = null;
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		// A copy of the object with its components and children; references among them point at
		// the copies.
		internal static T Clone<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = Copy(root, null, map);
			copy.name = root.name + "(Clone)";
			foreach (Component c in copy.GetComponentsInChildren<Component>())
				for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to))
							f.SetValue(c, to);
			Awake(copy);
			return (T)map[original];
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var n = new GameObject(g.name) { tag = g.tag, layer = g.layer, active = g.active };
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localRotation = g.transform.localRotation;
			n.transform.localScale = g.transform.localScale;
			n.transform.parent = parent;
			foreach (Component c in g.components.Skip(1))
			{
				var k = (Component)c.Copy();
				k.gameObject = n;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				n.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in g.transform.children.ToList())
				Copy(child.gameObject, n.transform, map);
			return n;
		}
	}
}
