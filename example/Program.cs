/*
 * Drives an OpenIABTest instance outside Unity: it calls its lifecycle methods by name through
 * reflection, presses each purchase button in turn and prints the stored gem score after each one.
 */
using System;
using System.Reflection;
using OpenIabPlugin;
using UnityEngine;

OpenIABTest game = new OpenIABTest();
Send(game, "OnEnable");
Send(game, "Start");
OpenIABEventManager.purchaseFailedEvent += Console.WriteLine;
foreach (string button in new[] { "purchaseA", "purchaseB", "purchaseC", "purchaseD" })
{
	Send(game, button);
	Console.WriteLine("Gemsscore: " + PlayerPrefs.GetInt("Gemsscore"));
}
Send(game, "OnDisable");

static void Send(OpenIABTest game, string message)
{
	// NonPublic is included so that private Unity message methods can be invoked too.
	typeof(OpenIABTest).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(game, null);
}
