// Stand-in for Unity's MonoBehaviour: coroutines (by method and by name), Invoke and the yield
// instructions that the engine's frame loop (Engine.cs) understands.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator m_Routine;
		internal MonoBehaviour m_Owner;
		internal string m_MethodName;
		internal bool m_Done;
		internal object m_Wait;
		internal double m_WaitUntil;
		internal int m_ResumeFrame;

		// Runs the routine to its next yield and records what it waits for.
		internal void Step()
		{
			object current;
			try
			{
				if (!m_Routine.MoveNext()) { m_Done = true; return; }
				current = m_Routine.Current;
			}
			catch (Exception e)
			{
				Engine.LogException(e);
				m_Done = true;
				return;
			}
			m_Wait = current;
			m_ResumeFrame = Time.frameCount + 1;
			if (current is WaitForSeconds) m_WaitUntil = Time.s_Time + ((WaitForSeconds)current).m_Seconds;
			if (current is WaitForEndOfFrame && !Engine.s_InEndOfFrame) m_ResumeFrame = Time.frameCount;
		}

		internal bool Ready(bool endOfFrame)
		{
			if (m_Done || Time.frameCount < m_ResumeFrame) return false;
			if (m_Wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (m_Wait is WaitForSeconds) return Time.s_Time + 1e-5 >= m_WaitUntil;
			if (m_Wait is Coroutine) return ((Coroutine)m_Wait).m_Done;
			if (m_Wait is AsyncOperation) return ((AsyncOperation)m_Wait).isDone;
			if (m_Wait is WWW) return ((WWW)m_Wait).WaitDone();
			// WaitForFixedUpdate has no case of its own, so like null or any other yielded object
			// it resumes on the first non-end-of-frame check one frame later. Unity resumes it
			// after the next FixedUpdate.
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started, m_EnabledState;

		public bool useGUILayout { get; set; }

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMethod(GetType(), methodName, value != null ? 1 : 0);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object r;
			try { r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (System.Reflection.TargetInvocationException e) { Engine.LogException(e.InnerException); return null; }
			return r is IEnumerator ? StartCoroutine((IEnumerator)r, methodName) : null;
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_Routine = routine, m_Owner = this, m_MethodName = methodName };
			Engine.s_Coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.s_Coroutines) if (c.m_Owner == (object)this && c.m_MethodName == methodName) c.m_Done = true;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Done = true; }
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.s_Coroutines) if (c.m_Owner == (object)this) c.m_Done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.s_Invokes.Add(new Engine.InvokeEntry { owner = this, method = methodName, due = Time.s_Time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Engine.s_Invokes.RemoveAll(i => i.owner == (object)this); }
		public void CancelInvoke(string methodName) { Engine.s_Invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.s_Invokes.Exists(i => i.owner == (object)this && i.method == methodName); }
		public bool IsInvoking() { return Engine.s_Invokes.Exists(i => i.owner == (object)this); }
	}
}
