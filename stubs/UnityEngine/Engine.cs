// A plain stand-in for the Unity engine: the frame loop that a host runs, one call a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Pending
		{
			public readonly MonoBehaviour behaviour;
			public readonly string method;
			public readonly float time;
			public Pending(MonoBehaviour behaviour, string method, float time) { this.behaviour = behaviour; this.method = method; this.time = time; }
		}

		/// <summary>The objects of the running scene.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		/// <summary>Real time of one frame, scaled by Time.timeScale.</summary>
		public static float frameTime = 0.02f;
		static float fixedTime;

		/// <summary>
		/// Runs one frame: Start before a behaviour's first update, FixedUpdate at fixed steps, Update,
		/// due Invokes and coroutines, then OnGUI with the pending click. Returns true when a level was
		/// loaded: the scene's objects are dropped and the host builds Application.loadedLevel.
		/// </summary>
		public static bool RunFrame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach(MonoBehaviour behaviour in Behaviours())
			{
				if(behaviour.started) continue;
				behaviour.started = true;
				if(Call(behaviour, "Start", null) is IEnumerator routine) behaviour.StartCoroutine(routine);
			}
			for(fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime * 0.999f; fixedTime -= Time.fixedDeltaTime)
			{
				foreach(MonoBehaviour behaviour in Behaviours()) Call(behaviour, "FixedUpdate", null);
			}
			foreach(MonoBehaviour behaviour in Behaviours()) Call(behaviour, "Update", null);
			foreach(Pending due in invokes.FindAll(p => p.time <= Time.time))
			{
				invokes.Remove(due);
				Call(due.behaviour, due.method, null);
			}
			foreach(IEnumerator routine in coroutines.ToArray())
			{
				if(!routine.MoveNext()) coroutines.Remove(routine);
			}
			GUI.drawn.Clear();
			foreach(MonoBehaviour behaviour in Behaviours())
			{
				GUIUtility.rotation = 0;
				Call(behaviour, "OnGUI", null);
			}
			GUI.click = null;
			if(!Application.loading) return false;
			Application.loading = false;
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			Physics.ignoredPairs.Clear();
			Time.timeSinceLevelLoad = 0;
			return true;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(GameObject go in objects.ToArray())
			{
				if(!go.active) continue;
				foreach(Component component in go.components)
				{
					if(component is MonoBehaviour behaviour) list.Add(behaviour);
				}
			}
			return list;
		}

		/// <summary>Calls a message method of any access, with or without its one argument.</summary>
		internal static object Call(MonoBehaviour behaviour, string name, object value)
		{
			if(behaviour.destroyed || !behaviour.gameObject.active) return null;
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null) return null;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
