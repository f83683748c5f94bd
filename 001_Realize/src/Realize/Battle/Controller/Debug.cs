namespace Realize.Battle.Controller
{
	/// <summary>The battle's log: forwards to UnityEngine.Debug.</summary>
	internal static class Debug
	{
		public static void Log(object message) { UnityEngine.Debug.Log(message); }

		public static void LogError(object message) { UnityEngine.Debug.LogError(message); }
	}
}
