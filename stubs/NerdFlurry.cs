// Plain stand-in of the analytics plugin: each call writes what it was told to the console.
using System;

public class NerdFlurry
{
	public void StartSession(string apiKey) { Console.WriteLine("analytics: start session " + apiKey); }
	public void LogEvent(string eventName, bool timed) { Console.WriteLine("analytics: log event " + eventName + (timed ? " (timed)" : "")); }
	public void EndTimedEvent(string eventName) { Console.WriteLine("analytics: end timed event " + eventName); }
	public void EndSession() { Console.WriteLine("analytics: end session"); }
}
