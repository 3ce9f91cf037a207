/*
 * Scales the Boar_piggy clone uniformly by 1.28, so this middle piglet stage is larger than live
 * base piglets.
 */
using RRRCore;
using UnityEngine;

namespace GrowthStages.Boars;

internal static class BoarPiggy0
{
    internal static string OriginalName = "Boar_piggy";

    internal static void LateLoadBoarPiggy0(GameObject clone)
    {
        var transform = clone.GetComponent<Transform>();
        transform.localScale = new Vector3(1.28f, 1.28f, 1.28f);
    }
}
