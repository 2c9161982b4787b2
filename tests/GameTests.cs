/*
 * These tests drive the game through Program.Main and Program.Command with scripted console input,
 * then check the state of the scene, the UI texts and PlayerPrefs. Each Play call reloads scene 0,
 * which clears the previous scene. PlayerPrefs is static, however, so values set by one test carry
 * over into later calls.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Main reads lines until the input ends or a quit. The result is the Dino_Move of whatever
    /// scene was left, or null in the menu scene.
    /// </summary>
    static Dino_Move Play(string input)
    {
        Console.SetIn(new StringReader(input));
        Program.Main();
        return Component.FindObjectOfType<Dino_Move>();
    }

    static GameObject[] Tagged(string tag) => GameObject.scene.Where(g => g.tag == tag).ToArray();

    /// <summary>
    /// Cacti are removed after every frame so that no collision ends the run while the score builds
    /// up.
    /// </summary>
    static void RunWithoutCacti(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Program.Command("1");
            GameObject.scene.RemoveAll(g => g.tag == "cactus");
        }
    }

    [Fact]
    public void RunningScoresAndPlaysTheHundredSound()
    {
        var dino = Play("PlayAgain");
        // After 492 frames the score reads 98 and the hundred sound has not played. Twenty more
        // frames take the score past 100.
        RunWithoutCacti(492);
        Assert.Equal("98", dino.scoreText.text);
        Assert.False(dino.hundredSound.isPlaying);
        RunWithoutCacti(20);
        Assert.True(dino.hundredSound.isPlaying);
        Assert.True(dino.transform.position.z > 50);
    }

    [Fact]
    public void JumpsOnlyFromTheGround()
    {
        // The second space comes after 10 airborne frames, and the test expects the dino to be
        // still above height 1 with upward speed below 14.
        var dino = Play("PlayAgain\n1\nspace\n10\ntouch\nspace");
        Assert.True(dino.jumpSound.isPlaying);
        Assert.True(dino.transform.position.y > 1);
        Assert.True(dino.rb.velocity.y < 14);
        dino = Play("PlayAgain\n1\ntouch");
        Assert.True(dino.transform.position.y > 0);
    }

    [Fact]
    public void CactusEndsTheRun()
    {
        PlayerPrefs.SetInt("Highscore", 1000);
        PlayerPrefs.SetInt("Gameplay", 3);
        // 300 frames without cacti removed are expected to end on a cactus. Highscore 1000 must
        // survive and Gameplay rises from 3 to 4.
        var dino = Play("PlayAgain\n300");
        Assert.True(dino.DeathMenu.activeSelf);
        Assert.False(dino.Dino.activeSelf);
        Assert.Equal(dino.scoreText.text, dino.scoreTexttwo.text);
        Assert.Equal("1000", dino.highscoreText.text);
        Assert.Equal(4, PlayerPrefs.GetInt("Gameplay"));
        PlayerPrefs.SetInt("Highscore", 1);
        // With the stored highscore lowered to 1, the run's score becomes the new highscore, and
        // Gameplay is expected to wrap to 0.
        dino = Play("PlayAgain\n300");
        Assert.Equal(dino.scoreTexttwo.text, dino.highscoreText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Gameplay"));
    }

    [Fact]
    public void CameraFollowsAndGroundKeepsSixTiles()
    {
        var dino = Play("PlayAgain\n120").transform.position;
        var camera = Component.FindObjectOfType<CameraScript>().transform.position;
        Assert.Equal(9.3, camera.x - dino.x, 3);
        Assert.Equal(-3, camera.z - dino.z, 3);
        Assert.Equal(6, Tagged("ground").Length);
        Assert.True(Tagged("ground")[0].transform.position.z > 0);
    }

    [Fact]
    public void CactusAppearsAheadAndGoesAfterFourSeconds()
    {
        var dino = Play("PlayAgain");
        while (Tagged("cactus").Length == 0) Program.Command("1");
        var cactus = Tagged("cactus")[0];
        Assert.True(cactus.transform.position.z > dino.transform.position.z);
        Program.Command("230");
        Assert.Contains(cactus, GameObject.scene);
        Program.Command("15");
        Assert.DoesNotContain(cactus, GameObject.scene);
    }

    [Fact]
    public void MenuButtons()
    {
        // Quit stops Main before the final PlayAgain, which is why that line is still left in
        // Console.In.
        Play("PlayAgain\nMainMenu\nAbout\nAboutBack\nQuit\nPlayAgain");
        Assert.Null(Component.FindObjectOfType<Dino_Move>());
        Assert.Equal(new[] { "Go", "Back" }, Component.FindObjectOfType<Button>().aboutanim.triggers);
        Assert.Equal("PlayAgain", Console.In.ReadLine());
    }
}
