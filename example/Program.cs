// The start: plays the host's part, as BepInEx and the game would, so that the real plug-in runs here.
using System;
using System.Linq;
using GrowthStages;
using RRRCore;
using UnityEngine;
using Object = UnityEngine.Object;

// BepInEx loads the plug-in.
new GameObject("BepInEx_Manager").AddComponent<Plugin>();
// RRRCore's late load comes once before the game's main scene, which the plug-in skips, and again in it.
RRRLateLoadPrefabs.RaiseLateLoadPrefabs();
new GameObject("_NetScene").AddComponent<ZNetScene>();
RRRLateLoadPrefabs.RaiseLateLoadPrefabs();

// Each young creature is spawned and grown up stage by stage, as the game's Growup does.
foreach (var young in new[] { "Wolf_cub", "Boar_piggy" })
{
    for (var prefab = ZNetScene.instance.GetPrefab(young); prefab != null;)
    {
        var stage = Object.Instantiate(prefab);
        var humanoid = stage.GetComponent<Humanoid>();
        var ai = stage.GetComponent<BaseAI>();
        var growup = stage.GetComponent<Growup>();
        Console.WriteLine($"{stage.name}: {humanoid.m_name}, health {humanoid.m_health}, scale {stage.GetComponent<Transform>().localScale}, " +
                          $"tamed {humanoid.IsTamed()}, idle sound {ai.m_idleSoundChance} every {ai.m_idleSoundInterval}, " +
                          $"attacks [{string.Join(", ", humanoid.m_defaultItems.Select(Attack))}], " +
                          (growup == null ? "adult" : $"grows into {growup.m_grownPrefab.name} after {growup.m_growTime}"));
        prefab = growup?.m_grownPrefab;
    }
}

static string Attack(GameObject item)
{
    var damages = item.GetComponent<ItemDrop>().m_itemData.m_shared.m_damages;
    return $"{item.name} blunt {damages.m_blunt} slash {damages.m_slash}";
}
