/*
 * Turns another adult Wolf clone into the later wolf teen stage. It sets health 60, quiets idle
 * sounds, scales it to 0.85 and gives it three cloned attacks at slash 50.
 */
using RRRCore;
using UnityEngine;

namespace GrowthStages.Wolves;

internal static class WolfTeen0
{
    internal static string OriginalName = "Wolf";

    internal static void LateLoadWolfTeen0(GameObject clone)
    {
        var humanoid = clone.GetComponent<Humanoid>();
        humanoid.m_name = "Wolf Teen";
        humanoid.m_health = 60f;
        // Slash 50 on each attack, up from the first teen's 35, raises damage at this step along
        // with health, from 50 to 60.
        humanoid.m_defaultItems = new[] { DesignAttack1(), DesignAttack2(), DesignAttack3() };
        var monsterAi = clone.GetComponent<MonsterAI>();
        monsterAi.m_idleSoundChance = 0.05f;
        monsterAi.m_idleSoundInterval = 15f;
        var transform = clone.GetComponent<Transform>();
        // 0.85 is larger than the first teen stage's 0.69, so the wolf visibly grows between these
        // stages.
        transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
    }
    
    private static GameObject DesignAttack1()
    {
        // The WolfTeen0_ names keep these attacks distinct from the WolfTeen_ attacks built from
        // the same source prefabs.
        var  clone = RRRLateLoadPrefabs.Clone("Wolf_Attack1", "WolfTeen0_Attack1", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_slash = 50f;
        return clone;
    }
    
    private static GameObject DesignAttack2()
    {
        var  clone = RRRLateLoadPrefabs.Clone("Wolf_Attack2", "WolfTeen0_Attack2", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_slash = 50f;
        return clone;
    }
    
    private static GameObject DesignAttack3()
    {
        var  clone = RRRLateLoadPrefabs.Clone("Wolf_Attack3", "WolfTeen0_Attack3", reactivate: true);
        var shared = clone.GetComponent<ItemDrop>().m_itemData.m_shared;
        shared.m_damages.m_slash = 50f;
        return clone;
    }
}
