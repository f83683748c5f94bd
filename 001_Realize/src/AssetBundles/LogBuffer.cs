using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
	/// <summary>
	/// Timed log lines kept in memory while loading, so that logging does not slow the load being measured.
	/// </summary>
	public static class LogBuffer
	{
		const int linesPerFrame = 20;
		static readonly List<string> lines = new List<string>();

		public static void Clear()
		{
			lines.Clear();
		}

		public static void ClockLog(string message)
		{
			lines.Add(string.Format("[{0:0.000} f{1}] {2}", Time.realtimeSinceStartup, Time.frameCount, message));
		}

		/// <summary>Writes the lines to the log, a few per frame, and empties the buffer.</summary>
		public static IEnumerator Dump()
		{
			var dump = lines.ToArray();
			lines.Clear();
			for (int i = 0; i < dump.Length; i += linesPerFrame) {
				Debug.Log(string.Join("\n", dump, i, Mathf.Min(linesPerFrame, dump.Length - i)));
				yield return null;
			}
		}
	}
}
