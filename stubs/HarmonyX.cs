// Stand-in for HarmonyX, the Harmony build that BepInEx ships: its static CreateAndPatchAll, handed on to
// the real Harmony's PatchAll.
using System;
using System.Reflection;

namespace HarmonyLib;

public static class HarmonyX
{
    extension(Harmony)
    {
        public static Harmony CreateAndPatchAll(Assembly assembly)
        {
            var harmony = new Harmony(Guid.NewGuid().ToString());
            harmony.PatchAll(assembly);
            return harmony;
        }
    }
}
