using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one shared helper: a clean engine for each test, frames, objects, swipes and the contacts
/// that the engine's physics would report.
/// </summary>
public abstract class Host
{
    protected const float Frame = 1 / 64f;

    protected Host() => Engine.Reset();

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
            Engine.RunFrame(Frame);
    }

    protected static GameObject Make(string name = "", string tag = "Untagged", GameObject parent = null, bool prefab = false, bool active = true) =>
        PlayScene.Make(name, tag, parent, prefab, active);

    protected static T Add<T>(string tag = "Untagged") where T : Component, new() => Make(tag, tag).AddComponent<T>();

    protected static GameObject Spawn(GameObject prefab, float x = 0, float y = 0) =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    protected static Vector3 Screen(float x, float y) => Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));

    /// <summary>Mouse down at world (fromX, 0) for a frame, then up at (toX, 0) for a frame.</summary>
    protected static void Swipe(float fromX, float toX)
    {
        Input.SetPointer(Screen(fromX, 0));
        Input.HoldMouse(0);
        Run(Frame);
        Input.SetPointer(Screen(toX, 0));
        Input.ReleaseMouse(0);
        Run(Frame);
    }

    /// <summary>A trigger contact, reported to both sides, which have colliders as the physics needs.</summary>
    protected static void Enter(GameObject a, GameObject b)
    {
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>() ?? b.AddComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>() ?? a.AddComponent<Collider2D>());
    }

    /// <summary>The rotation about z, in degrees.</summary>
    protected static float Angle(GameObject g) => 2 * MathF.Atan2(g.transform.rotation.z, g.transform.rotation.w) * Mathf.Rad2Deg;

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
