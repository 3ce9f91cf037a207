/*
 * Turns another adult Boar clone into the later teen stage, with a 0.88 scale between the first
 * teen's 0.75 and the adult.
 */
using RRRCore;
using UnityEngine;

namespace GrowthStages.Boars;

internal static class BoarTeen0
{
    internal static string OriginalName = "Boar";

    internal static void LateLoadBoarTeen0(GameObject clone)
    {
        var humanoid = clone.GetComponent<Humanoid>();
        humanoid.m_name = "Boar Teen";
        humanoid.m_defaultItems = new[] { DesignAttack() };
        var transform = clone.GetComponent<Transform>();
        transform.localScale = new Vector3(0.88f, 0.88f, 0.88f);
    }
    
    private static GameObject DesignAttack()
    {
        // The boarTeen0_ name keeps this attack separate from the first teen's copy of the same
        // source. Its blunt damage of 7 sits above that teen's 5.
        var  clone = RRRLateLoadPrefabs.Clone("boar_base_attack", "boarTeen0_base_attack", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_blunt = 7f;
        return clone;
    }
}
