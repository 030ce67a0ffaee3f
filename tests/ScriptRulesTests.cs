/*
 * Builds objects and components directly on the in-process scene, drives frames with
 * PlayerLoop.RunFrame where time matters, and checks where each script stops: the night timer's
 * cap, the singleton's single instance, the ends of dialogues, panels and instruction pages, and
 * the walls manager by night.
 */
using System.Reflection;
using Assets.Scripts.Managers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The scripts called on the engine stand-in in this process. Its scene
/// is one for all, so these run one at a time and destroy what they make.
/// </summary>
public class ScriptRulesTests
{
    [Fact]
    public void Night_timer_is_the_time_since_reset_over_five_seconds()
    {
        var timer = new GameObject("Night Timer").AddComponent<NightTimer>();
        timer.Reset();
        Assert.Equal(0, timer.Normalized);
        // 125 frames give half of the five seconds, so a frame here advances 0.02 s; 130 more make
        // 5.1 s, and Normalized holds at 1 rather than passing it.
        Frames(125);
        Assert.Equal(0.5f, timer.Normalized, 3);
        Frames(130);
        Assert.Equal(1, timer.Normalized);
        Object.DestroyImmediate(timer.gameObject);
    }

    [Fact]
    public void Singleton_keeps_the_first_instance_and_destroys_another_at_once()
    {
        var first = new GameObject("First").AddComponent<GameManager>();
        new GameObject("Second").AddComponent<GameManager>();
        Assert.Same(first, GameManager.Instance);
        // Find no longer sees an object named Second, so the duplicate is gone at once, not at the
        // end of a frame.
        Assert.Null(GameObject.Find("Second"));
        Object.DestroyImmediate(first.gameObject);
        // Destroying the kept instance clears Instance.
        Assert.Null(GameManager.Instance);
    }

    [Fact]
    public void Dialogues_panels_and_pages_stop_at_their_ends()
    {
        var root = new GameObject("Dialogues");
        var only = Child("Only", root).AddComponent<DialogueController>();
        var manager = root.AddComponent<DialogueManager>();
        // Two plays with only one controller run past the last dialogue, which leaves that
        // controller disabled.
        manager.Play();
        manager.Play();
        Assert.False(only.enabled);

        Assert.Null(root.AddComponent<CanvasController>().GetPanel("Nowhere"));

        var pages = new[] { new Sprite { name = "1" }, new Sprite { name = "2" } };
        var instructions = Child("Instructions", root);
        var image = instructions.AddComponent<Image>();
        // _sprites is private, so reflection fills the controller's pages.
        typeof(InstructionUIController).GetField("_sprites", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(instructions.AddComponent<InstructionUIController>(), pages);
        // Each deactivate and activate shows the next page, and three passes over two pages stop
        // on the last.
        for (var i = 0; i < 3; i++)
        {
            instructions.SetActive(false);
            instructions.SetActive(true);
        }
        Assert.Same(pages[1], image.sprite);
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void Walls_manager_changes_no_wall_layer_by_night()
    {
        // The MainCamera tag lets the walls manager find this object as the main camera.
        var eye = new GameObject("Main Camera") { tag = "MainCamera" };
        var camera = eye.AddComponent<Camera>();
        Assert.Equal(CameraAngle.BackAngle, WallsManager.SwitchCameraAngle(CameraAngle.FrontAngle, GameTime.Night));
        WallsManager.SetCameraAngle(CameraAngle.FrontAngle, GameTime.Night);
        // A culling mask of -1 has every layer on, and by night SetCameraAngle leaves it that way.
        Assert.Equal(-1, camera.cullingMask);
        Object.DestroyImmediate(eye);
    }

    private static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static void Frames(int count)
    {
        // Each call runs one frame of the engine loop.
        for (var i = 0; i < count; i++)
            PlayerLoop.RunFrame();
    }
}
