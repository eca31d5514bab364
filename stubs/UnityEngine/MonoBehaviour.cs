// Stand-in of the Unity engine: MonoBehaviour and its coroutines. The host resumes due routines
// each frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float startedAt, due;
		}

		static readonly List<Routine> waiting = new List<Routine>();

		/// <summary>Runs the routine to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine) => Step(new Routine { owner = this, steps = routine });

		static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
				return;
			routine.startedAt = Time.time;
			routine.due = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
			waiting.Add(routine);
		}

		/// <summary>
		/// Called by the host once a frame: resumes each routine whose wait is over and that began
		/// waiting in an earlier frame. Routines of destroyed or inactive objects stop.
		/// </summary>
		public static void ResumeCoroutines()
		{
			foreach (var routine in waiting.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
					waiting.Remove(routine);
				else if (routine.due <= Time.time && routine.startedAt < Time.time)
				{
					waiting.Remove(routine);
					Step(routine);
				}
			}
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
