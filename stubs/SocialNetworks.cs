// Stand-in for the phone's share-sheet plug-in, a device service: prints what it is handed to share.
using UnityEngine;

public static class SocialNetworks {
    public static void ShareURL(string text, string url) => EngineHost.Log($"Share \"{text}\" {url}");
}
