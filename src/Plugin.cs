/*
 * Registers a BepInEx plugin that adds intermediate growth stages for wolves and boars. Awake only
 * hooks the RRRCore late-load event. When that event fires in the main scene, the stage prefabs
 * are cloned and tuned, and only then are the Harmony patches applied. The Character.Awake postfix
 * links each stage to the next by setting Growup targets, so a cub passes through two cub and two
 * teen stages before becoming the adult Wolf or Boar. It also tames every stage instance.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System.Reflection;
using RRRCore;
using UnityEngine;
using GrowthStages.Wolves;
using GrowthStages.Boars;

// ReSharper disable MissingXmlDoc
// ReSharper disable UnusedType.Global

namespace GrowthStages;

[BepInDependency(RRRCore.PluginInfo.PLUGIN_GUID)]
[BepInPlugin(GUID, NAME, VERSION)]
public class Plugin : BaseUnityPlugin
{
    private const string GUID = "som.GrowthStages";
    private const string NAME = "GrowthStages";
    private const string VERSION = "0.1.0";
    /// <summary>
    /// Static so the nested patch class can reach it. It is set first in Awake.
    /// </summary>
    internal static ManualLogSource log;

    private void Awake()
    {
        log = Logger;

        // Prefab work waits for this event; nothing is cloned in Awake itself.
        RRRLateLoadPrefabs.LateLoadPrefabs += LateLoadPrefabs;
    }

    private void LateLoadPrefabs()
    {
        // Outside the main scene the handler returns early, so no clones or patches are made
        // there.
        if (!Util.IsGameInMainScene()) return;
        // Each stage class receives a clone of its source prefab under the new stage name.
        // Character_Awake_Patch later looks up these names with GetPrefab and matches them with a
        // (Clone) suffix.
        WolfTeen0.LateLoadWolfTeen0(RRRLateLoadPrefabs.Clone(WolfTeen0.OriginalName, "Wolf_teen0"));
        WolfTeen.LateLoadWolfTeen(RRRLateLoadPrefabs.Clone(WolfTeen.OriginalName, "Wolf_teen"));
        WolfCub0.LateLoadWolfCub0(RRRLateLoadPrefabs.Clone(WolfCub0.OriginalName, "Wolf_cub0"));
        BoarTeen0.LateLoadBoarTeen0(RRRLateLoadPrefabs.Clone(BoarTeen0.OriginalName, "Boar_teen0"));
        BoarTeen.LateLoadBoarTeen(RRRLateLoadPrefabs.Clone(BoarTeen.OriginalName, "Boar_teen"));
        BoarPiggy0.LateLoadBoarPiggy0(RRRLateLoadPrefabs.Clone(BoarPiggy0.OriginalName, "Boar_piggy0"));
        // Patching comes after the clones exist, so the postfix's GetPrefab lookups for the stage
        // names can find them.
        Harmony.CreateAndPatchAll(Assembly.GetExecutingAssembly());
    }


    [HarmonyPatch(typeof(Character), "Awake")]
    private static class Character_Awake_Patch
    {
        /// <summary>
        /// Runs after Character.Awake. Unity names instances after their prefab plus "(Clone)",
        /// which is why every comparison uses that suffix.
        /// </summary>
        private static void Postfix(ref Character __instance, ref ZNetView ___m_nview)
        {
            // Characters whose names are outside the nine listed ones are left untouched.
            if (!CheckName(__instance.name)) return;

            var name = __instance.name;
            // These are growth times per step. A wolf passes four steps, 4 × 775 = 3100 from
            // Wolf_cub to Wolf, and a boar 4 × 750 = 3000.
            const float wolfGrowTime = 775;
            const float boarGrowTime = 750;
            if(name == "Wolf_cub(Clone)")
            {
                // The cub stages redirect the Growup found by GetComponent, whereas the teen
                // stages below add one with AddComponent.
                var growUp = __instance.GetComponent<Growup>();
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Wolf_cub0");
                growUp.m_growTime = wolfGrowTime;
                var animalAi = __instance.GetComponent<AnimalAI>();
                animalAi.m_idleSoundChance = 0.2f;
                var transform = __instance.GetComponent<Transform>();
                // Live Wolf_cub instances are shrunk to 0.85 here, below the Wolf_cub0 prefab's
                // 1.2.
                transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
            else if(name == "Wolf_cub0(Clone)")
            {
                var growUp = __instance.GetComponent<Growup>();
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Wolf_teen");
                growUp.m_growTime = wolfGrowTime;
            }
            else if(name == "Wolf_teen(Clone)")
            {
                var growUp = __instance.gameObject.AddComponent<Growup>();
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Wolf_teen0");
                growUp.m_growTime = wolfGrowTime;
            }
            else if(name == "Wolf_teen0(Clone)")
            {
                var growUp = __instance.gameObject.AddComponent<Growup>();
                // This is the last wolf step: Wolf_teen0 grows into the unmodified adult Wolf
                // prefab.
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Wolf");
                growUp.m_growTime = wolfGrowTime;
            }
            else if(name == "Boar_piggy(Clone)")
            {
                var growUp = __instance.GetComponent<Growup>();
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Boar_piggy0");
                growUp.m_growTime = boarGrowTime;
                var transform = __instance.GetComponent<Transform>();
                // Live piglets are shrunk to 0.88 while the Boar_piggy0 prefab is scaled to 1.28,
                // so the first growth step is visible.
                transform.localScale = new Vector3(0.88f, 0.88f, 0.88f);
            }
            else if(name == "Boar_piggy0(Clone)")
            {
                var growUp = __instance.GetComponent<Growup>();
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Boar_teen");
                growUp.m_growTime = boarGrowTime;
            }
            else if(name == "Boar_teen(Clone)")
            {
                var growUp = __instance.gameObject.AddComponent<Growup>();
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Boar_teen0");
                growUp.m_growTime = boarGrowTime;
            }
            else if(name == "Boar_teen0(Clone)")
            {
                var growUp = __instance.gameObject.AddComponent<Growup>();
                growUp.m_grownPrefab = ZNetScene.instance.GetPrefab("Boar");
                growUp.m_growTime = boarGrowTime;
            }
            else if(name == "Wolf(Clone)")
            {
                // Adult wolves only get the teen idle-sound values, and the return skips SetTamed,
                // so adults are not tamed here.
                var monsterAi = __instance.GetComponent<MonsterAI>();
                monsterAi.m_idleSoundChance = 0.05f;
                monsterAi.m_idleSoundInterval = 15f;
                return;
            }
            // All eight stage names reach this line, so every stage instance is tamed on Awake.
            __instance.SetTamed(true);
        }
    }

    /// <summary>
    /// This list must match the postfix branches. A name listed here without a branch still falls
    /// through to SetTamed.
    /// </summary>
    private static bool CheckName(string toCheck)
    {
        return toCheck == "Wolf_cub(Clone)" || toCheck == "Wolf_cub0(Clone)" || toCheck == "Wolf_teen(Clone)" || toCheck == "Wolf_teen0(Clone)" ||
               toCheck == "Boar_piggy(Clone)" || toCheck == "Boar_piggy0(Clone)" || toCheck == "Boar_teen(Clone)" || toCheck == "Boar_teen0(Clone)" ||
               toCheck == "Wolf(Clone)";
    }
    
}
