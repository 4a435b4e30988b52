// Stand-in for the phone's own services: toasts, the share sheet, dialogs and analytics. Nothing
// is shown or sent; each call prints what the player or the analytics service would get.
using UnityEngine;

public static class Device
{
	public static void ShowToast(string message) { Debug.Log("[toast] " + message); }
	public static void Share(string app, string text) { Debug.Log("[share " + app + "] " + text); }
	public static void ShowDialog(string message) { Debug.Log("[dialog] " + message); }
	public static void LogEvent(string name, int value) { Debug.Log("[analytics] " + name + " " + value); }
}
