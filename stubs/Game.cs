// Stand-in for the game: the characters, AI, items and prefab scene that the plug-in reads and changes.
// The ZNetScene holds the game's prefabs that the plug-in clones, with plain values of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game types cut down to the fields the plug-in reads and writes, with tameness kept in a plain
/// field. ZNetScene's Awake sets the static instance and builds every prefab in code: a wolf with
/// three slash attacks and a boar with one blunt attack as MonsterAI adults, and each young as an
/// AnimalAI creature whose Growup names its adult after 3000.
/// </summary>
public class ZNetView : MonoBehaviour;

public class Character : MonoBehaviour
{
    public string m_name = "";
    public float m_health = 10f;
    protected ZNetView m_nview;
    private bool m_tamed;

    protected virtual void Awake() => m_nview = GetComponent<ZNetView>();

    public void SetTamed(bool tamed) => m_tamed = tamed;

    public bool IsTamed() => m_tamed;
}

public class Humanoid : Character
{
    public GameObject[] m_defaultItems = [];
}

public class Growup : MonoBehaviour
{
    public GameObject m_grownPrefab;
    public float m_growTime = 60f;
}

public class BaseAI : MonoBehaviour
{
    public float m_idleSoundChance = 0.5f;
    public float m_idleSoundInterval = 5f;
}

public class AnimalAI : BaseAI;

public class MonsterAI : BaseAI;

public class HitData
{
    public struct DamageTypes
    {
        public float m_blunt;
        public float m_slash;
    }
}

public class ItemDrop : MonoBehaviour
{
    public ItemData m_itemData = new();

    [Serializable]
    public class ItemData
    {
        public SharedData m_shared = new();

        [Serializable]
        public class SharedData
        {
            public HitData.DamageTypes m_damages;
        }
    }
}

public class ZNetScene : MonoBehaviour
{
    public static ZNetScene instance;
    public List<GameObject> m_prefabs = [];

    private void Awake()
    {
        instance = this;
        var wolf = Creature<MonsterAI>("Wolf", "Wolf", 80f, Attack("Wolf_Attack1", slash: 70f), Attack("Wolf_Attack2", slash: 60f), Attack("Wolf_Attack3", slash: 80f));
        Young("Wolf_cub", "Wolf Cub", 10f, wolf);
        Young("Boar_piggy", "Piggy", 10f, Creature<MonsterAI>("Boar", "Boar", 40f, Attack("boar_base_attack", blunt: 10f)));
    }

    public GameObject GetPrefab(string name) => m_prefabs.Find(prefab => prefab.name == name);

    private GameObject Attack(string name, float blunt = 0f, float slash = 0f)
    {
        var attack = new GameObject(name);
        attack.AddComponent<ItemDrop>().m_itemData.m_shared.m_damages = new HitData.DamageTypes { m_blunt = blunt, m_slash = slash };
        m_prefabs.Add(attack);
        return attack;
    }

    private GameObject Creature<TAI>(string name, string displayName, float health, params GameObject[] attacks) where TAI : BaseAI, new()
    {
        var creature = new GameObject(name);
        creature.AddComponent<ZNetView>();
        creature.AddComponent<TAI>();
        var humanoid = creature.AddComponent<Humanoid>();
        humanoid.m_name = displayName;
        humanoid.m_health = health;
        humanoid.m_defaultItems = attacks;
        m_prefabs.Add(creature);
        return creature;
    }

    private void Young(string name, string displayName, float health, GameObject adult)
    {
        var growup = Creature<AnimalAI>(name, displayName, health).AddComponent<Growup>();
        growup.m_grownPrefab = adult;
        growup.m_growTime = 3000f;
    }
}
