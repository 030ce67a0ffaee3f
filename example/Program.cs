/*
 * Builds level one as a tree of GameObjects and components, then drives it from standard input,
 * one command per line, until input ends. Main hands BuildLevelOne to SceneManager.LoadScene, then
 * passes each non-blank line to Run, which presses keys or clicks through Input and advances
 * PlayerLoop by whole frames. After each accepted command, the frame count and the main camera's
 * Render text go to standard output. A rejected line goes only to standard error and changes
 * nothing. The builder helpers share no state: Make creates every object, Tile and Player add
 * fixed parts, and Set fills private serialized fields by reflection.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Program.cs
/// 
/// Plays Unity's part for level one: builds its scene on the engine
/// stand-in and loads it, then runs the commands read from standard
/// input and prints the frame and the screen after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The scene has to exist before the loop, because Camera.main below finds the object that
        // BuildLevelOne tags MainCamera.
        SceneManager.LoadScene("Level One", BuildLevelOne);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Repeated spaces give no empty words, so a blank or all-space line has zero words and
            // is skipped with no output.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (!Run(words))
            {
                Console.Error.WriteLine("Cannot read: " + line);
                continue;
            }
            // This counts every frame run so far, so "wait 3" after frame 5 prints frame 8.
            Console.WriteLine("frame " + Time.frameCount);
            Console.WriteLine(Camera.main.Render());
            Console.WriteLine();
        }
    }

    /// <summary>
    /// Runs one command: KEY [N], wait [N] or click X Y.
    /// </summary>
    private static bool Run(string[] words)
    {
        float x, y;
        if (words[0] == "click")
        {
            // It takes exactly two numbers in invariant format, so the decimal mark is "."
            // whatever the culture. For example, "click 400 300" aims at the screen centre in
            // Camera.ScreenPointToRay, since (400 - 400) / 100 and (300 - 300) / 100 are both 0.
            if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                return false;
            Input.Click(new Vector3(x, y, 0));
            PlayerLoop.RunFrame();
            return true;
        }

        var frames = 1;
        KeyCode key;
        // This rejects extra words, a count that is not an integer, and a count below one. With no
        // count, a key or wait runs one frame.
        if (words.Length > 2 || (words.Length == 2 && !int.TryParse(words[1], out frames)) || frames < 1)
            return false;
        if (words[0] == "wait")
            key = KeyCode.None;
        else if (!Enum.TryParse(words[0], out key) || !Enum.IsDefined(key) || key == KeyCode.None)
            return false;

        if (key != KeyCode.None)
            Input.Hold(key);
        // "UpArrow 3" holds the arrow through three frames: GetAxisRaw("Vertical") is 1 in each,
        // but GetKeyDown is true only in the first, since EndFrame clears new presses.
        for (var i = 0; i < frames; i++)
            PlayerLoop.RunFrame();
        // The key is let go after its frames so it is not still held during the next command. For
        // wait, releasing None removes nothing.
        Input.Release(key);
        return true;
    }

    private static void BuildLevelOne()
    {
        var rig = Make("Camera", Vector3.zero);
        rig.AddComponent<GameCamera>();
        rig.AddComponent<InitController>();
        // Its local (0, 6, -6) is relative to the rig, and the 45 degree tilt points it along (0,
        // -0.7, 0.7). A ray from there along its forward meets the origin after about 8.5 units.
        var mainCamera = Make("Main Camera", new Vector3(0, 6, -6), rig.transform, "MainCamera");
        mainCamera.transform.localRotation = Quaternion.Euler(45, 0, 0);
        mainCamera.AddComponent<Camera>();
        Make("MoveController", Vector3.zero, tag: "MoveController");

        // The floor, five tiles wide and four deep, but for where the pillar stands.
        for (var x = -2; x <= 2; x++)
            for (var z = -1; z <= 2; z++)
                if (x != 2 || z != 0)
                    Tile($"Tile {x},{z}", x, z);

        var dayPlayer = Player("Day", Vector3.zero);
        var nightPlayer = Player("Night", new Vector3(1, 0, 0));
        nightPlayer.SetActive(false);
        var gameManager = Make("GameManager", Vector3.zero).AddComponent<GameManager>();
        Set(gameManager, "_dayPlayer", dayPlayer);
        Set(gameManager, "_nightPlayer", nightPlayer);

        var canvas = Make("Canvas", Vector3.zero);
        canvas.AddComponent<CanvasController>();
        var dialogueBox = Make("Dialogue Box", Vector3.zero, canvas.transform, "Canvas_Dynamic");
        Make("Dialogue Box Text", Vector3.zero, dialogueBox.transform).AddComponent<Text>();
        var instructions = Make("Instructions", Vector3.zero, canvas.transform, "Canvas_Dynamic");
        var pages = new[] { Named<Sprite>("Page 1"), Named<Sprite>("Page 2"), Named<Sprite>("Page 3") };
        instructions.AddComponent<Image>().sprite = pages[0];
        Set(instructions.AddComponent<InstructionUIController>(), "_sprites", pages);
        Make("Instructions Text", Vector3.zero, instructions.transform).AddComponent<Text>();
        Make("Day Text", Vector3.zero, canvas.transform).AddComponent<Text>().text = "Day";
        Make("Night Text", Vector3.zero, canvas.transform).AddComponent<Text>().text = "Night";

        var events = Make("Events", Vector3.zero);
        events.AddComponent<EventManager>();
        // Each event tile takes the spot of an ordinary floor tile, (-2, 0) and (0, 2), but sits
        // on the Events layer, so in Physics.Raycast only a layer mask tells the two boxes apart.
        Set(Tile("Day Event", -2, 0, events.transform, "Events").AddComponent<LevelOneDay>(), "_interactTime", GameTime.Day);
        Set(Tile("Night Event", 0, 2, events.transform, "Events").AddComponent<EventTile>(), "_interactTime", GameTime.Night);

        var dialogues = Make("Dialogues", Vector3.zero);
        dialogues.AddComponent<DialogueManager>();
        // There is one controller per DialoguerDialogues value, named after it. For example,
        // TutorialCtrlKey gets textbox Instructions, no continue and controls left off, while
        // EndDayOne gets the Dialogue Box, continues, and enables controls.
        foreach (DialoguerDialogues dialogue in Enum.GetValues(typeof(DialoguerDialogues)))
        {
            var name = dialogue.ToString();
            var controller = Make(name, Vector3.zero, dialogues.transform).AddComponent<DialogueController>();
            Set(controller, "_dialogue", dialogue);
            Set(controller, "_textboxName", name.StartsWith("Tutorial") ? "Instructions" : "Dialogue Box");
            Set(controller, "_continues", name.StartsWith("Start") || dialogue == DialoguerDialogues.EndDayOne);
            Set(controller, "_enableControls", dialogue != DialoguerDialogues.TutorialCtrlKey);
        }

        Make("Front Wall", new Vector3(0, 1, -2), layer: "FrontAngle").AddComponent<Renderer>();
        Make("Back Wall", new Vector3(0, 1, 4), layer: "BackAngle").AddComponent<Renderer>();
        // The pillar fills the one spot the 19-tile floor leaves out, (2, 0). Scaled to 2 high and
        // centred at y 1, its box spans y 0 to 2 and x 1.5 to 2.5.
        var pillar = Make("Pillar", new Vector3(2, 1, 0), layer: "Environment");
        pillar.transform.localScale = new Vector3(1, 2, 1);
        pillar.AddComponent<Renderer>();
        pillar.AddComponent<BoxCollider>();
        pillar.AddComponent<WallController>();
        Make("Environment", Vector3.zero).AddComponent<EnvironmentManager>();
        var nightClamp = Make("Night Clamp", new Vector3(-2, 0.5f, 2));
        nightClamp.AddComponent<NightClamp>();
        nightClamp.AddComponent<Renderer>();
        var wisp = Make("Wisp", new Vector3(1, 1, 2), layer: "Night");
        wisp.AddComponent<WispController>();
        wisp.AddComponent<Renderer>();

        // The light sources: a column of two tiles each, beyond the floor's back row.
        for (var column = 1; column <= 3; column++)
        {
            var lightSources = Make("LightSourceColumn" + column, Vector3.zero);
            // Column c, row r lands at x = c - 2 and z = 2 + r, so the six tiles cover x -1 to 1
            // at z 3 and 4. For example, "Light Source 3.2" sits at (1, -0.4, 4).
            for (var row = 1; row <= 2; row++)
                Tile($"Light Source {column}.{row}", column - 2, 2 + row, lightSources.transform).AddComponent<Renderer>();
        }
        Make("Wisp Mechanic", Vector3.zero).AddComponent<WispMechanicController>();
    }

    private static GameObject Player(string time, Vector3 position)
    {
        var player = Make(time + " Player", position, tag: "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerMovement>();
        var model = Make(time + " Model", new Vector3(0, 0.5f, 0), player.transform);
        model.AddComponent<Animator>();
        model.AddComponent<Renderer>();
        // Render prints the MeshFilter's mesh name, so the output shows the model's pose. It
        // starts on Pose 1, and VoxelAnimation receives both.
        var meshes = new[] { Named<Mesh>(time + " Pose 1"), Named<Mesh>(time + " Pose 2") };
        model.AddComponent<MeshFilter>().sharedMesh = meshes[0];
        Set(model.AddComponent<VoxelAnimation>(), "_meshes", meshes);
        return player;
    }

    /// <summary>
    /// A floor tile: its top a little above the players' feet.
    /// </summary>
    private static GameObject Tile(string name, float x, float z, Transform parent = null, string layer = "Default")
    {
        // The unit box centred at y -0.4 spans -0.9 to 0.1, so its top is 0.1 above feet standing
        // at y 0.
        var tile = Make(name, new Vector3(x, -0.4f, z), parent, "Tile", layer);
        tile.AddComponent<BoxCollider>();
        return tile;
    }

    private static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged", string layer = "Default")
    {
        var go = new GameObject(name) { tag = tag, layer = LayerMask.NameToLayer(layer) };
        go.transform.SetParent(parent);
        go.transform.localPosition = position;
        return go;
    }

    private static T Named<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>
    /// Sets a serialized field by name, as Unity does when it loads a scene.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        var type = target.GetType();
        FieldInfo info;
        // Each class up the chain is asked with DeclaredOnly, because a base class's private field
        // is not found through a derived type. A name declared nowhere leaves type null once the
        // walk passes object, and the next GetField then throws NullReferenceException.
        while ((info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) == null)
            type = type.BaseType;
        info.SetValue(target, value);
    }
}
