/*
 * Builds the second wolf cub stage from a Wolf_cub clone, with health 20, an idle sound chance of
 * 0.15 and a prefab scale of 1.2.
 */
using RRRCore;
using UnityEngine;

namespace GrowthStages.Wolves;

internal static class WolfCub0
{
    internal static string OriginalName = "Wolf_cub";

    internal static void LateLoadWolfCub0(GameObject clone)
    {
        var humanoid = clone.GetComponent<Humanoid>();
        humanoid.m_health = 20f;
        var animalAi = clone.GetComponent<AnimalAI>();
        animalAi.m_idleSoundChance = 0.15f;
        var transform = clone.GetComponent<Transform>();
        transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
    }
}
