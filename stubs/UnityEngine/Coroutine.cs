// Stand-in for the Unity engine's coroutine types: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame and AsyncOperation.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// Only isDone: Unity's AsyncOperation also has progress and allowSceneActivation, which this
	/// stub lacks.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;

		public bool isDone { get { return m_Done; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame, IsDone, Nested }

		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal Wait m_Wait;
		internal double m_WaitUntil;
		internal object m_WaitObject;
		internal int m_LastStepFrame = -1;
		internal Coroutine m_NestedChild;
		internal bool m_IsNested;
		internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();
	}
}
