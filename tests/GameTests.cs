/*
 * Drives the game through Program.Play exactly as typed lines would, then checks the resulting
 * scene objects, sounds and SceneManager indices. Because the engine's state is static, the
 * constructor clears Application.quit and reloads the title before each test. Find looks objects
 * up by name in whichever scene is loaded at that moment.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

//one class: the engine's state is static
public class GameTests
{
    public GameTests()
    {
        Application.quit = false;
        Program.Load();
    }

    static GameObject Find(string name) => GameObject.scene.Find(o => o.name == name);

    static void Play(params string[] lines) => Array.ForEach(lines, Program.Play);

    [Fact]
    public void TitleMenu()
    {
        Assert.False(Find("Credits").activeSelf || Find("Instructions").activeSelf);
        Play("Credits", "Instructions");
        Assert.True(Find("Credits").activeSelf && Find("Instructions").activeSelf);
        Play("closeCredits", "closeInstructions", "QuitGame");
        Assert.False(Find("Credits").activeSelf || Find("Instructions").activeSelf);
        Assert.True(Application.quit);
        Play("PlayGame");
        Assert.Equal(1, SceneManager.current);
    }

    [Fact]
    public void MoveAndFlip()
    {
        Play("PlayGame", "-1 0 10");
        SpriteRenderer sprite = Find("Player").GetComponent<SpriteRenderer>();
        Assert.Equal(-1, sprite.transform.position.x, 3);
        Assert.True(sprite.flipX);
        Play("1 0 1");
        Assert.False(sprite.flipX);
    }

    [Fact]
    public void Checkpoint()
    {
        Play("PlayGame", "0 1 15");
        Assert.Equal(2, Find("Player").GetComponent<Movement>().spawnPos.y);
    }

    [Fact]
    public void CollectItems()
    {
        // With speed 5 and 0.02 s frames, 95 frames carry the player to x 9.5, which is within one
        // unit of item5 at x 10.
        Play("PlayGame", "1 0 95");
        ItemCollection items = Find("Player").GetComponent<ItemCollection>();
        Assert.True(items.itemCount == 5 && items.allItemsCollected);
        Assert.False(Find("ExitLocks").activeSelf);
        Assert.All(items.itemBoxes, box => Assert.False(box.enabled));
        Assert.Equal("all items", items.itemSoundPlayer.clip.name);
        Assert.Null(Find("item1"));
        Assert.False(Find("item5").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void ExitWins()
    {
        // Going right first reaches x 11.5, and climbing 20 frames then reaches y 2, within one
        // unit of the Exit at (12, 2).
        Play("PlayGame", "1 0 115", "0 1 20");
        Assert.Equal(2, SceneManager.current);
    }

    [Fact]
    public void ExitWithFewerItemsDoesNothing()
    {
        // Climbing first keeps the player at y 2, two units from every item, so it reaches the
        // Exit with none collected.
        Play("PlayGame", "0 1 20", "1 0 120");
        Assert.Equal(1, SceneManager.current);
    }

    [Fact]
    public void TimerRunsOut()
    {
        // 50 frames are 1 s of the 60 s timer, and the 3000 frames that follow are a further 60 s.
        Play("PlayGame", "0 0 50");
        Assert.Equal("59", Find("Timer").GetComponent<TMPro.TextMeshProUGUI>().text);
        Play("0 0 3000");
        Assert.Equal(3, SceneManager.current);
    }

    [Fact]
    public void CloudsWrap()
    {
        Play("PlayGame", "0 0 630");
        Assert.InRange(Find("Cloud").transform.position.x, -25, -24);
    }

    [Fact]
    public void EndScreens()
    {
        // LoadScene only records the index, so the one-frame line builds scene 3 before its
        // buttons are pressed.
        SceneManager.LoadScene(3);
        Play("0 0 1", "QuitGame", "TitleScreen");
        Assert.True(Application.quit);
        Assert.Equal(0, SceneManager.current);
    }
}
