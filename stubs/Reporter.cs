/*
 * Stand-in for the Reporter log-viewer asset (outside code). It keeps what is logged through
 * Application.logMessageReceived, stays across scenes, and on each OnGUIDraw writes the lines it has
 * not shown yet to standard error instead of drawing them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	protected List<string> logs = new List<string>();
	protected int shown;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		Application.logMessageReceived += OnLog;
	}

	void OnDestroy()
	{
		Application.logMessageReceived -= OnLog;
	}

	protected void OnLog(string condition, string stackTrace, LogType type)
	{
		logs.Add("[" + type + "] " + condition);
	}

	public void OnGUIDraw()
	{
		while (shown < logs.Count)
		{
			System.Console.Error.WriteLine(logs[shown++]);
		}
	}
}
