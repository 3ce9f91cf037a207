/*
 * Turns a clone of the adult Wolf prefab into the first wolf teen stage. It renames the clone,
 * sets health 50, quiets idle sounds, scales it to 0.69 and swaps its default items for three
 * cloned wolf attacks.
 */
using RRRCore;
using UnityEngine;

namespace GrowthStages.Wolves;

internal static class WolfTeen
{
    internal static string OriginalName = "Wolf";

    internal static void LateLoadWolfTeen(GameObject clone)
    {
        var humanoid = clone.GetComponent<Humanoid>();
        humanoid.m_name = "Wolf Teen";
        humanoid.m_health = 50f;
        // Each entry comes from its own DesignAttack call, so all three carry the teen slash value
        // of 35.
        humanoid.m_defaultItems = new[] { DesignAttack1(), DesignAttack2(), DesignAttack3() };
        var monsterAi = clone.GetComponent<MonsterAI>();
        // These idle values match what the postfix applies to live Wolf(Clone) instances.
        monsterAi.m_idleSoundChance = 0.05f;
        monsterAi.m_idleSoundInterval = 15f;
        var transform = clone.GetComponent<Transform>();
        transform.localScale = new Vector3(0.69f, 0.69f, 0.69f);
    }

    private static GameObject DesignAttack1()
    {
        // Cloned under a WolfTeen_ name, then its slash damage is set. The other two attack
        // methods follow the same pattern for Attack2 and Attack3.
        var  clone = RRRLateLoadPrefabs.Clone("Wolf_Attack1", "WolfTeen_Attack1", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_slash = 35f;
        return clone;
    }
    
    private static GameObject DesignAttack2()
    {
        var  clone = RRRLateLoadPrefabs.Clone("Wolf_Attack2", "WolfTeen_Attack2", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_slash = 35f;
        return clone;
    }
    
    private static GameObject DesignAttack3()
    {
        var  clone = RRRLateLoadPrefabs.Clone("Wolf_Attack3", "WolfTeen_Attack3", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_slash = 35f;
        return clone;
    }
}
