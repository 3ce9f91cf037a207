// Stand-in for RRRCore, the plug-in that clones the game's prefabs for other plug-ins and tells them when
// to do it.
using UnityEngine;

namespace RRRCore;

public static class PluginInfo
{
    public const string PLUGIN_GUID = "RRRCore";
}

public static class Util
{
    public static bool IsGameInMainScene() => ZNetScene.instance != null;
}

public static class RRRLateLoadPrefabs
{
    public static event System.Action LateLoadPrefabs;

    public static void RaiseLateLoadPrefabs() => LateLoadPrefabs?.Invoke();

    // Copies the ZNetScene's prefab and registers the copy under its new name. This engine has no
    // inactive objects, so reactivate changes nothing.
    public static GameObject Clone(string name, string newName, bool reactivate = false)
    {
        var clone = Object.Instantiate(ZNetScene.instance.GetPrefab(name));
        clone.name = newName;
        ZNetScene.instance.m_prefabs.Add(clone);
        return clone;
    }
}
