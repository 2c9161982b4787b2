// Does the Unity player's part: builds the two scenes, steps the frames with gravity and contacts, reads typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Objects the dino overlapped in the previous frame, so that Frame sends OnCollisionEnter only
    /// when a contact begins and not on every frame it lasts.
    /// </summary>
    static List<GameObject> touching = new List<GameObject>();

    public static void Main()
    {
        var quit = false;
        // Application.Quit raises quitting and sets this flag, so the loop stops after the command
        // that quit and leaves any later input lines unread.
        Application.quitting += () => quit = true;
        // This must be set before LoadScene, because LoadScene clears the scene and then calls
        // build with the index.
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
        for (string line; !quit && (line = Console.ReadLine()) != null;) Console.WriteLine(Command(line));
    }

    static GameObject Add()
    {
        var g = new GameObject();
        GameObject.scene.Add(g);
        return g;
    }

    /// <summary>
    /// Index 0 builds only the menu object with FirstPlayerPrefs. Any other index also builds the
    /// dino, camera and plane generator, and reuses the menu object as the dino's DeathMenu.
    /// </summary>
    static void Build(int index)
    {
        var menu = Add();
        menu.AddComponent<Button>().aboutanim = new Animator();
        if (index == 0)
        {
            menu.AddComponent<FirstPlayerPrefs>();
            return;
        }
        var dino = Add();
        var move = dino.AddComponent<Dino_Move>();
        move.rb = dino.AddComponent<Rigidbody>();
        move.dinoanim = new Animator();
        move.scoreText = new Text();
        move.scoreTexttwo = new Text();
        move.highscoreText = new Text();
        move.gamehighscoreText = new Text();
        move.hundredSound = new AudioSource();
        move.jumpSound = new AudioSource();
        move.DeathMenu = menu;
        move.Dino = Add();
        move.Dino.transform.SetParent(dino.transform);
        Add().AddComponent<CameraScript>().trex = dino;
        var plane = Add().AddComponent<PlaneGenerator>();
        plane.dino = dino;
        // These prefabs are never added to GameObject.scene, so the tag searches in Frame don't
        // find them.
        plane.tilePrefabs = new[] { new GameObject { tag = "ground" } };
        plane.obsPrefabs = new[] { new GameObject { tag = "cactus" }, new GameObject { tag = "cactus" } };
        foreach (var cactus in plane.obsPrefabs) cactus.AddComponent<ObsScript>();
    }

    static void Frame()
    {
        // Components update first, and then gravity is applied. At 1/60 s per frame, velocity.y
        // drops by about 0.1635 each frame.
        GameObject.Step(1 / 60f);
        var move = Component.FindObjectOfType<Dino_Move>();
        if (move == null) return;
        var rb = move.rb;
        rb.velocity.y -= 9.81f * Time.deltaTime;
        var p = move.transform.position + rb.velocity * Time.deltaTime;
        // A cactus counts as hit when its z is within 0.5 of the dino's new position and the dino
        // is lower than height 1.
        var hit = GameObject.scene.Where(g => g.tag == "cactus" && Math.Abs(g.transform.position.z - p.z) < 0.5f && p.y < 1).ToList();
        if (p.y <= 0)
        {
            p.y = rb.velocity.y = 0;
            // On landing, the ground tile nearest in z is added as a contact. First() throws if
            // the scene holds no ground tile.
            hit.Add(GameObject.scene.Where(g => g.tag == "ground").OrderBy(g => Math.Abs(g.transform.position.z - p.z)).First());
        }
        move.transform.position = p;
        // Except skips contacts that were already present, so resting on the ground sends
        // OnCollisionEnter only once until that contact is broken.
        foreach (var g in hit.Except(touching)) move.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = g });
        touching = hit;
    }

    public static string Command(string command)
    {
        int frames = 1;
        // "space" and "touch" keep frames at 1. A failed TryParse sets frames to 0, so a Button
        // method name runs no frames. A name that isn't a parameterless Button method does
        // nothing.
        if (command == "space") Input.down = KeyCode.Space;
        else if (command == "touch") Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
        else if (!int.TryParse(command, out frames))
            typeof(Button).GetMethod(command, Type.EmptyTypes)?.Invoke(Component.FindObjectOfType<Button>(), null);
        for (; frames > 0; frames--) Frame();
        // Input is cleared after the frames run, so a key press or touch lasts only for this
        // command.
        Input.down = null;
        Input.touches = new Touch[0];
        var move = Component.FindObjectOfType<Dino_Move>();
        // In the menu scene there is no Dino_Move, so the About animator's current triggers are
        // reported instead.
        if (move == null) return "About triggers: " + string.Join(" ", Component.FindObjectOfType<Button>().aboutanim.triggers);
        return $"Score: {move.scoreText.text}  Highscore: {move.highscoreText.text}  Height: {move.transform.position.y:0.00}  Death menu: {move.DeathMenu.activeSelf}";
    }
}
