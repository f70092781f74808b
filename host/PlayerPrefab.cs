/*
 * Builds one player template for a skin index under the given parent; GameScene calls it once for
 * each of three skins, passing the inactive prefabs root.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player prefab of one skin: PlayerBehaviour with its limbs, its masks and its blood.
/// </summary>
public static class PlayerPrefab
{
    public static GameObject Build(Transform prefabs, int skin)
    {
        // Every skin's template is named and tagged "Player", so GameHost.Find("Player") returns
        // the first inactive one unless an active player or clone exists.
        GameObject player = SceneParts.Solid("Player", prefabs, 0f, 0f, "Player");
        player.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        PlayerBehaviour behaviour = player.AddComponent<PlayerBehaviour>();
        behaviour.jumpSfx = SceneParts.Clip("Jump", 0.3f);
        behaviour.walkSfx = SceneParts.Clip("Walk", 0.5f);
        behaviour.deadSfx = SceneParts.Clip("Dead", 0.5f);
        behaviour.newDeadSfx = SceneParts.Clip("NewDead", 0.5f);

        GameObject blood = SceneParts.Make("Blood", player.transform);
        blood.AddComponent<AudioSource>().clip = SceneParts.Clip("Blood", 1f);
        behaviour.blood = blood.AddComponent<ParticleSystem>();
        behaviour.playerMasks = new List<SpriteMask>();
        // Both masks start disabled.
        for (int i = 0; i < 2; i++)
        {
            SpriteMask mask = SceneParts.Make("Mask" + i, player.transform).AddComponent<SpriteMask>();
            mask.enabled = false;
            behaviour.playerMasks.Add(mask);
        }
        behaviour.limbs = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            // Limbs are made beside the player under the prefabs parent rather than under the
            // player, and their names carry the skin and the index: skin 2 gives "Limb20" and
            // "Limb21".
            GameObject limb = SceneParts.Sprite("Limb" + skin + i, prefabs, 0f, 0f);
            limb.AddComponent<Rigidbody2D>();
            behaviour.limbs.Add(limb);
        }
        return player;
    }
}
