/*
 * Turns a clone of the adult Boar prefab into the first teen stage. It renames the clone, shrinks
 * it to 0.75 scale and replaces its default items with one cloned attack.
 */
using RRRCore;
using UnityEngine;

namespace GrowthStages.Boars;

internal static class BoarTeen
{
    internal static string OriginalName = "Boar";

    internal static void LateLoadBoarTeen(GameObject clone)
    {
        var humanoid = clone.GetComponent<Humanoid>();
        humanoid.m_name = "Boar Teen";
        humanoid.m_defaultItems = new[] { DesignAttack() };
        var transform = clone.GetComponent<Transform>();
        transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
    }
    
    private static GameObject DesignAttack()
    {
        // The clone is named boarTeen_base_attack, and its blunt damage is lowered to 5.
        var  clone = RRRLateLoadPrefabs.Clone("boar_base_attack", "boarTeen_base_attack", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_blunt = 5f;
        return clone;
    }
}
