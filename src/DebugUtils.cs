/*
 * Wraps Unity logging in methods marked Conditional. Calls to them, including the evaluation of
 * their arguments, are removed unless USE_ASSERTION or USE_LOG is defined. Log lines get a
 * local-time prefix.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class DebugUtils {
	[Conditional("USE_ASSERTION")]
	public static void Assert(bool cond, string optionalMessage) {
		if (!cond) {
			Debug.LogError("Assertion Failed: " + optionalMessage);
		}
	}
	[Conditional("USE_ASSERTION")]
	public static void Assert(bool cond) {
		Assert(cond, string.Empty);
	}

	[Conditional("USE_LOG")]
	public static void Log(object message) {
		Debug.Log(DateTime.Now.ToString() + " : " + message);
	}

	[Conditional("USE_LOG")]
	public static void LogError(object message) {
		Debug.LogError(DateTime.Now.ToString() + " : " + message);
	}
}
