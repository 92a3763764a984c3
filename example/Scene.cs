/*
 * Builds a fresh scene for the game's scripts and lets the example fire at balls. Build resets the
 * host, adds a tagged main camera, fills the Player with placeholder looks and ball and coin
 * prefabs, and gives the audio, particle and skin behaviours named placeholders through
 * reflection. Spawn then copies a ball prefab into the scene. Fire copies the shot prefab and
 * hands its trigger to the target by message, since no physics runs. Build has to run before Spawn
 * and Fire, which read Player and Shot.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds what the game's scene would hold, with blank placeholder art, and
/// delivers the shots' triggers.
/// </summary>
public static class Scene
{
    public static PlayerController Player;
    public static AudioSource Audio;
    public static GameObject Shot;
    public static GameObject Edge;

    public static void Build()
    {
        Host.Reset();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

        Player = new GameObject("Player").AddComponent<PlayerController>();
        Player.sprites = Enumerable.Range(0, 7).Select(i => new Sprite { name = "look" + i }).ToArray();
        Player.sprites2 = Enumerable.Range(0, 7).Select(i => new Sprite { name = "look2-" + i }).ToArray();
        // Indexed by size type, so Spawn's sizeType 0 to 3 picks Ball_s to Ball_xl; the scale
        // grows with the size.
        Player.balls = new[] { Ball("Ball_s", 0.8f), Ball("Ball_m", 0.95f), Ball("Ball_l", 1.05f), Ball("Ball_xl", 1.3f) };
        Player.coin = Host.Prefab(new GameObject("Coin") { tag = "Coin" });

        var audio = new GameObject("AudioManager");
        Audio = audio.AddComponent<AudioSource>();
        Fill(audio.AddComponent<AudioManager>());
        Fill(new GameObject("ParticleManager").AddComponent<ParticleManager>());
        var skins = new GameObject("SkinAnimation").AddComponent<SkinAnimation>();
        Fill(skins);
        // Fill leaves every prop inactive, so the tree, though active itself, stays out of the
        // hierarchy until the island is shown, and it moves whenever the island moves.
        skins.tree.transform.parent = skins.island.transform;
        skins.tree.SetActive(true);

        // The shot and the balls are prefabs, kept out of the scene list so that tag searches and
        // the host's frame steps skip the templates; only their copies take part.
        Shot = Host.Prefab(new GameObject("Shot") { tag = "fire" });
        Shot.AddComponent<Collider2D>();
        Shot.AddComponent<BoundryController>();
        Edge = new GameObject("Edge");
        Edge.AddComponent<Collider2D>();
        Edge.AddComponent<EdgeController>();
    }

    /// <summary>Puts a ball of size type 0 to 3 with that number in the scene.</summary>
    public static GameObject Spawn(int sizeType, string number, Vector3 pos)
    {
        var ball = Object.Instantiate(Player.balls[sizeType]);
        ball.transform.position = pos;
        ball.GetComponent<Text>().text = number;
        ball.GetComponentInChildren<TextMeshPro>().text = number;
        return ball;
    }

    /// <summary>A copy of the shot whose trigger meets the target.</summary>
    public static GameObject Fire(GameObject target)
    {
        var shot = Object.Instantiate(Shot);
        shot.transform.position = target.transform.position;
        // The trigger reaches each behaviour on the shot copy with the target's collider, as the
        // engine would deliver it on contact.
        shot.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
        return shot;
    }

    private static GameObject Ball(string tag, float scale)
    {
        var ball = new GameObject(tag) { tag = tag };
        ball.transform.localScale = new Vector3(scale, scale, scale);
        ball.AddComponent<Text>();
        ball.AddComponent<SpriteRenderer>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        ball.AddComponent<Shadow>();
        // The shadow and the label are children, so GetComponentInChildren finds the label's
        // TextMeshPro and moving the ball moves them too.
        Child(ball, "shadowObj").AddComponent<SpriteRenderer>();
        Child(ball, "label").AddComponent<TextMeshPro>();
        return Host.Prefab(ball);
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // Sets each clip, particle and prop field, named after the field; props start hidden.
    private static void Fill(MonoBehaviour behaviour)
    {
        foreach (var field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(behaviour, new AudioClip { name = field.Name });
            else if (field.FieldType == typeof(ParticleSystem))
                field.SetValue(behaviour, Particle(field.Name));
            else if (field.FieldType == typeof(ParticleSystem[]))
                field.SetValue(behaviour, Enumerable.Range(0, field.Name == "particlePaints" ? 8 : 7).Select(i => Particle(field.Name + i)).ToArray());
            else if (field.FieldType == typeof(GameObject))
            {
                var prop = new GameObject(field.Name);
                prop.transform.position = new Vector3(-3, 2, 0);
                prop.SetActive(false);
                field.SetValue(behaviour, prop);
            }
        }
    }

    private static ParticleSystem Particle(string name) => new GameObject(name).AddComponent<ParticleSystem>();
}
