// The host is set up once, as the example does it: Harmony's patches are process-wide, and the plug-in
// applies them at each late load. Each test reads what the real plug-in did through the game's types.
using System;
using System.Collections.Generic;
using System.Linq;
using RRRCore;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace GrowthStages.Tests;

/// <summary>
/// Runs the plug-in once per process in the static constructor, then checks through ZNetScene's
/// prefab list the stage prefabs it cloned and tuned, the chain each young walks through Growup,
/// and the adults' state. The first late load comes before any ZNetScene exists and is only
/// recorded, so that one test can assert it returned normally; every other check reads what the
/// second late load left.
/// </summary>
public class GrowthStagesTests
{
    /// <summary>
    /// Null when the late load before the scene returned without throwing.
    /// </summary>
    private static readonly Exception s_lateLoadBeforeScene;

    static GrowthStagesTests()
    {
        new GameObject("BepInEx_Manager").AddComponent<Plugin>();
        // Catching here matters: an exception escaping a static constructor would fail every test
        // in the class with a TypeInitializationException instead of failing just one.
        s_lateLoadBeforeScene = Record.Exception(RRRLateLoadPrefabs.RaiseLateLoadPrefabs);
        new GameObject("_NetScene").AddComponent<ZNetScene>();
        RRRLateLoadPrefabs.RaiseLateLoadPrefabs();
    }

    [Fact]
    public void LateLoadClonesTheStagesOnlyInTheMainScene()
    {
        Assert.Null(s_lateLoadBeforeScene);
        // Single, not Contains: a stage cloned at both late loads would appear twice and fail
        // here.
        foreach (var stage in new[] { "Wolf_cub0", "Wolf_teen", "Wolf_teen0", "Boar_piggy0", "Boar_teen", "Boar_teen0" })
            Assert.Single(ZNetScene.instance.m_prefabs, prefab => prefab.name == stage);
    }

    [Fact]
    public void WolfStagePrefabsAreSmallerAndWeaker()
    {
        var cub0 = ZNetScene.instance.GetPrefab("Wolf_cub0");
        Assert.Equal(20f, cub0.GetComponent<Humanoid>().m_health);
        // The AnimalAI default is 0.5, so 0.15 shows the plug-in set it.
        Assert.Equal(0.15f, cub0.GetComponent<AnimalAI>().m_idleSoundChance);
        AssertScale(1.2f, cub0);
        // Adult attacks are 70, 60 and 80, and the teen's three are all set to 35.
        AssertTeen("Wolf_teen", "Wolf Teen", 50f, 0.69f, ["WolfTeen_Attack1", "WolfTeen_Attack2", "WolfTeen_Attack3"], 35f);
        AssertTeen("Wolf_teen0", "Wolf Teen", 60f, 0.85f, ["WolfTeen0_Attack1", "WolfTeen0_Attack2", "WolfTeen0_Attack3"], 50f);
        // The stand-in game's own value.
        Assert.Equal(70f, Damage(ZNetScene.instance.GetPrefab("Wolf_Attack1")));
    }

    [Fact]
    public void BoarStagePrefabsAreSmallerAndWeaker()
    {
        AssertScale(1.28f, ZNetScene.instance.GetPrefab("Boar_piggy0"));
        // Boar teens keep the adult's health, 40 in the stand-in game.
        AssertTeen("Boar_teen", "Boar Teen", 40f, 0.75f, ["boarTeen_base_attack"], 5f);
        AssertTeen("Boar_teen0", "Boar Teen", 40f, 0.88f, ["boarTeen0_base_attack"], 7f);
        // The adult keeps 10 while the teens' attacks became 5 and 7, which holds only because
        // Instantiate gives each copy its own ItemData rather than sharing the original's.
        Assert.Equal(10f, Damage(ZNetScene.instance.GetPrefab("boar_base_attack")));
    }

    [Fact]
    public void WolfCubGrowsThroughEachStage()
    {
        var cub = AssertGrowth(["Wolf_cub", "Wolf_cub0", "Wolf_teen", "Wolf_teen0", "Wolf"], 775f);
        AssertScale(0.85f, cub);
        // The first cub stage has 0.2, unlike Wolf_cub0's 0.15.
        Assert.Equal(0.2f, cub.GetComponent<AnimalAI>().m_idleSoundChance);
    }

    [Fact]
    public void BoarPiggyGrowsThroughEachStage()
    {
        var piggy = AssertGrowth(["Boar_piggy", "Boar_piggy0", "Boar_teen", "Boar_teen0", "Boar"], 750f);
        AssertScale(0.88f, piggy);
    }

    [Fact]
    public void AdultsStayWild()
    {
        var wolf = Object.Instantiate(ZNetScene.instance.GetPrefab("Wolf"));
        // The stub defaults are 0.5 and 5, so the adult wolf's idle sound was changed even though
        // it stays untamed.
        Assert.Equal((0.05f, 15f), (wolf.GetComponent<MonsterAI>().m_idleSoundChance, wolf.GetComponent<MonsterAI>().m_idleSoundInterval));
        Assert.False(wolf.GetComponent<Humanoid>().IsTamed());
        var boar = Object.Instantiate(ZNetScene.instance.GetPrefab("Boar"));
        Assert.False(boar.GetComponent<Humanoid>().IsTamed());
        // The boar adult has no Growup, which is what ends the boar chain.
        Assert.Null(boar.GetComponent<Growup>());
    }

    // Spawns the first stage and each one its Growup names; every stage before the adult is tame.
    private static GameObject AssertGrowth(string[] chain, float growTime)
    {
        var stages = new List<GameObject> { Object.Instantiate(ZNetScene.instance.GetPrefab(chain[0])) };
        // The count bound stops a Growup loop: with the five names, an adult Wolf without Growup
        // ends it at five stages, while a cycle would stop at six and fail the next assert.
        while (stages.Count <= chain.Length && stages[^1].GetComponent<Growup>() is { } growup)
            stages.Add(Object.Instantiate(growup.m_grownPrefab));
        Assert.Equal(chain.Select(name => name + "(Clone)"), stages.Select(stage => stage.name));
        // The last stage, the adult, is left out, so it is neither required to be tame nor to have
        // a Growup.
        Assert.All(stages[..^1], stage => Assert.Equal((true, growTime), (stage.GetComponent<Humanoid>().IsTamed(), stage.GetComponent<Growup>().m_growTime)));
        return stages[0];
    }

    private static void AssertTeen(string name, string displayName, float health, float scale, string[] attacks, float damage)
    {
        var teen = ZNetScene.instance.GetPrefab(name);
        var humanoid = teen.GetComponent<Humanoid>();
        Assert.Equal((displayName, health), (humanoid.m_name, humanoid.m_health));
        Assert.Equal(attacks, humanoid.m_defaultItems.Select(item => item.name));
        Assert.All(humanoid.m_defaultItems, item => Assert.Equal(damage, Damage(item)));
        AssertScale(scale, teen);
    }

    private static void AssertScale(float scale, GameObject gameObject) =>
        Assert.Equal(new Vector3(scale, scale, scale), gameObject.GetComponent<Transform>().localScale);

    // Wolves bite with slash, boars with blunt.
    private static float Damage(GameObject attack)
    {
        var damages = attack.GetComponent<ItemDrop>().m_itemData.m_shared.m_damages;
        // Summing works because each attack sets only one damage type and leaves the other at 0.
        return damages.m_slash + damages.m_blunt;
    }
}
