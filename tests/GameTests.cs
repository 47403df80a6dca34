/*
 * Runs the game's scenes headlessly and checks their behaviour through the shared engine state.
 * Each test starts a named scene with Player.Start, feeds it scripted frames with Player.Run, then
 * reads transforms, renderers, colliders and round state back out of Engine.objects. The lookup
 * helpers search that static list by object name, so each test depends on the scene built by its
 * own latest Start. The one test that calls Program.Main redirects the console and drives the host
 * through standard input instead.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene with the example's own scene code and drives it as the start does.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Picks the last object with the name, so after spawning it returns the newest clone;
    /// Enumerable.Last throws when no object matches, which fails the test.
    /// </summary>
    private static GameObject Find(string name)
    {
        return Engine.objects.Last(o => o.name == name);
    }

    private static Transform At(string name)
    {
        return Find(name).transform;
    }

    /// <summary>
    /// Unlike Find, this returns false rather than throwing when nothing has the name, and true if
    /// any one of several same-named objects is active.
    /// </summary>
    private static bool Shown(string name)
    {
        return Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
    }

    /// <summary>
    /// Counts the hit and deflect events the stinger's Hitter raises.
    /// </summary>
    private static int[] CountStingEvents()
    {
        // Slot 0 counts hits and slot 1 counts deflects; the closures write into this array, so
        // the caller sees counts rise as later frames run.
        int[] counts = new int[2];
        Hitter hitter = Find("Stinger").GetComponent<Hitter>();
        // Fresh UnityEvent instances replace whatever the field held, so only these counters
        // listen; call this after Player.Start, since Find looks in the current scene.
        hitter.OnHitEvent = new UnityEvent();
        hitter.OnHitEvent.AddListener(() => counts[0]++);
        hitter.OnDeflectEvent = new UnityEvent();
        hitter.OnDeflectEvent.AddListener(() => counts[1]++);
        return counts;
    }

    [Fact]
    public void KeysMoveAndTurnBothCharactersWithUpAndRightWinning()
    {
        Player.Start("ring");
        Player.Run("30 UpArrow RightArrow W D");
        // The second run holds opposing keys together; the asserts read the state after both runs.
        Player.Run("30 UpArrow DownArrow RightArrow LeftArrow W S D A");
        Assert.Equal(-2.5, At("ScorpionBody").localPosition.y, 2);
        Assert.Equal(-75, At("ScorpionPivot").localEulerAngles.z, 2);
        Assert.Equal(-2.5, At("SpiderBody").localPosition.y, 2);
        // 105 for the spider is 180 minus the scorpion's 75.
        Assert.Equal(105, At("SpiderPivot").localEulerAngles.z, 2);
        Assert.NotEqual(0, At("ScorpionLeg0").localEulerAngles.z);
        Assert.NotEqual(0, At("SpiderLeg1").localEulerAngles.z);
    }

    [Fact]
    public void EachModeMovesWithinItsLimits()
    {
        Player.Start("hang");
        // Each run holds one key for 600 frames, then a second key for 60; the asserted values are
        // where the pivot or body ends up.
        Player.Run("600 UpArrow");
        Player.Run("60 RightArrow");
        Assert.Equal(5, At("ScorpionPivot").localPosition.x, 2);
        Assert.Equal(-1, At("ScorpionPivot").localPosition.y, 2);

        Player.Start("ground");
        Player.Run("60 RightArrow");
        Player.Run("600 UpArrow");
        Assert.Equal(-180, At("ScorpionPivot").localEulerAngles.z, 1);
        Assert.Equal(-3.5, At("ScorpionPivot").localPosition.x, 2);
        Assert.Equal(-3, At("ScorpionPivot").localPosition.y, 2);

        Player.Start("ring");
        Player.Run("600 DownArrow");
        Player.Run("60 RightArrow");
        Assert.Equal(-5, At("ScorpionBody").localPosition.y, 2);
        // This matches the -75 the first test reaches after only 30 frames of RightArrow.
        Assert.Equal(-75, At("ScorpionPivot").localEulerAngles.z, 1);
    }

    [Fact]
    public void StingThrustsResetsAndReloads()
    {
        Player.Start("ring");
        Player.Run("60");
        Assert.False(Find("ScorpionReload").GetComponent<SpriteRenderer>().enabled);
        Player.Run("1 RightControl");
        Assert.True(Find("Stinger").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("DullSting").GetComponent<SpriteRenderer>().enabled);
        // One frame after the sting, the reload indicator is showing at an alpha between 0.45 and
        // 0.5.
        Assert.InRange(Find("ScorpionReload").GetComponent<SpriteRenderer>().color.a, 0.45, 0.5);
        Player.Run("20");
        Assert.InRange(At("Stinger").localPosition.y, 1, 2);
        // A second press during the thrust leaves it in progress: the sprite is sting3 and the
        // stinger is still between 1 and 2.
        Player.Run("1 RightControl");
        Assert.Equal("sting3", Find("Stinger").GetComponent<SpriteRenderer>().sprite.name);
        Assert.InRange(At("Stinger").localPosition.y, 1, 2);
        Player.Run("60");
        Assert.False(Find("Stinger").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("DullSting").GetComponent<SpriteRenderer>().enabled);
        // After 60 more frames the sting has reset to its starting sprite, position 0 and a hidden
        // reload indicator.
        Assert.Equal("sting0", Find("Stinger").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0, At("Stinger").localPosition.y);
        Assert.False(Find("ScorpionReload").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void WebShotAppearsAtTheSpawnPointAndReloads()
    {
        Player.Start("ring");
        Player.Run("1 Q");
        Player.Run("1");
        // Q is pressed twice with one frame between; Assert.Single shows the second press made no
        // second shot.
        Player.Run("1 Q");
        Assert.Single(Engine.objects, o => o.name == "WebShot(Clone)");
        Assert.Equal(At("SpiderSpawnPoint").position.x, At("WebShot(Clone)").position.x, 2);
        Assert.Equal(90, At("WebShot(Clone)").eulerAngles.z, 2);
        Assert.True(Find("SpiderReload").GetComponent<SpriteRenderer>().enabled);
        Player.Run("60");
        Assert.False(Shown("WebShot(Clone)"));
        Assert.False(Find("SpiderReload").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void WebbedScorpionFreezesUntilTheTrapGoes()
    {
        Player.Start("ring");
        Player.Run("100 UpArrow W");
        // Saved so the later asserts can show the body did not move while webbed.
        float y = At("ScorpionBody").localPosition.y;
        Player.Run("1 Q");
        Assert.True(Shown("WebTrap(Clone)"));
        Assert.False(Find("ScorpionBody").GetComponent<Collider2D>().enabled);
        Player.Run("1 UpArrow RightControl");
        Assert.False(Find("Stinger").GetComponent<SpriteRenderer>().enabled);
        Player.Run("59 UpArrow");
        // Exact equality: 59 frames of UpArrow changed nothing while the trap held.
        Assert.Equal(y, At("ScorpionBody").localPosition.y);
        Player.Run("70");
        Assert.True(Find("ScorpionBody").GetComponent<Collider2D>().enabled);
        Assert.False(Shown("WebTrap(Clone)"));
        Player.Run("10 UpArrow");
        Assert.True(At("ScorpionBody").localPosition.y > y);

        // Second case: the scorpion stings and the spider webs one frame later; 100 frames on, the
        // round is still a battle and the spider's collider is on.
        Player.Start("ring");
        Player.Run("120 UpArrow W");
        Player.Run("1 RightControl");
        Player.Run("1 Q");
        Player.Run("100");
        Assert.Equal(RoundState.battle, TurnManager.instance.RoundState);
        Assert.True(Find("SpiderBody").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void StingKillsTheSpiderAndEndsTheBattle()
    {
        Player.Start("ring");
        Player.Run("120 UpArrow W");
        Player.Run("1 RightControl");
        Player.Run("100");
        Assert.Equal(RoundState.won, TurnManager.instance.RoundState);
        Assert.False(Find("SpiderBody").GetComponent<Collider2D>().enabled);
        Assert.True(Find("SpiderBody").GetComponent<SpriteRenderer>().color.a < 1);
        // ScorpionWins sits at y 0 while SpiderWins stays at -8.
        Assert.Equal(0, At("ScorpionWins").localPosition.y, 2);
        Assert.Equal(-8, At("SpiderWins").localPosition.y);
        // Input after the win: the body ends at -1.5 and the attack button shows no stinger.
        Player.Run("30 UpArrow W");
        Player.Run("ScorpionAttack");
        Assert.Equal(-1.5, At("ScorpionBody").localPosition.y, 2);
        Assert.False(Find("Stinger").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void SurvivalDeflectsTheSting()
    {
        Player.Start("survival");
        int[] counts = CountStingEvents();
        Player.Run("1 RightControl");
        Player.Run("60");
        // One deflect and no hit, and the spider keeps its collider.
        Assert.Equal(new[] { 0, 1 }, counts);
        Assert.Equal(RoundState.battle, TurnManager.instance.RoundState);
        Assert.True(Find("SpiderBody").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void TouchPadsAndButtonsDriveTheCharacters()
    {
        Player.Start("ring");
        // Touches at screen points 220,150 and 650,200 stand in for the two on-screen pads.
        Player.Run("30 touch 220,150 touch 650,200");
        Assert.True(At("ScorpionBody").localPosition.y > -3.5);
        Assert.True(At("SpiderPivot").localEulerAngles.z < 90);
        Player.Run("ScorpionAttack");
        Player.Run("SpiderAttack");
        Assert.True(Find("Stinger").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Shown("WebShot(Clone)"));
        // With mobile input off, the ScorpionMove pad is hidden and the same touch leaves the body
        // where it was.
        Player.Run("EnableMobileInput false");
        float y = At("ScorpionBody").localPosition.y;
        Player.Run("30 touch 220,150");
        Assert.False(Shown("ScorpionMove"));
        Assert.Equal(y, At("ScorpionBody").localPosition.y);
    }

    [Fact]
    public void LoadNewSceneKeepsTheKeptObjectAndQuitStopsTheHost()
    {
        StringWriter output = new StringWriter();
        // The host reads these three lines as commands from standard input, in order: load the
        // outro, quit, then a 60-frame step.
        Console.SetIn(new StringReader("LoadNewScene outro\nQuit\n60\n"));
        Console.SetOut(output);
        Program.Main(new[] { "ring" });
        // Four pieces mean "scene " was printed three times; piece 2 is the second listing, the
        // outro's.
        string[] shown = output.ToString().Split("scene ");
        Assert.Equal(4, shown.Length);
        Assert.StartsWith("outro", shown[2]);
        // Music survives the load while ScorpionBody does not, matching LoadScene's removal of
        // every object that is not marked kept.
        Assert.Contains("Music", shown[2]);
        Assert.DoesNotContain("ScorpionBody", shown[2]);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void OutroInvokesItsEventsOnStart()
    {
        Player.Start("outro");
        Assert.True(Shown("TheEnd"));
    }

    [Fact]
    public void BackgroundEffectsMoveAndWrap()
    {
        Player.Start("ring");
        float cloudStart = At("Cloud").localPosition.y, spinnyStart = At("Spinny").localEulerAngles.z;
        float least = 0;
        bool wrapped = false, restarted = false;
        // 1500 single frames, so the cloud, shockwave and rotater go through their cycles more
        // than once.
        for (int i = 0; i < 1500; i++)
        {
            float y = At("Cloud").localPosition.y, scale = At("Shockwave").localScale.x;
            Player.Run("1");
            // A jump of more than 6 in one frame counts as a wrap, since ordinary motion per frame
            // stays far smaller.
            wrapped |= Math.Abs(At("Cloud").localPosition.y - y) > 6;
            // A shrinking scale marks the shockwave starting over.
            restarted |= At("Shockwave").localScale.x < scale;
            Assert.InRange(At("Cloud").localPosition.y, -6.02, 6.02);
            least = Math.Min(least, At("Rotater").localEulerAngles.z);
            Assert.InRange(At("Rotater").localEulerAngles.z, -25, 25);
        }
        // The cloud starts at one end of its range, 6 or -6.
        Assert.Equal(6, Math.Abs(cloudStart));
        Assert.True(wrapped);
        Assert.True(restarted);
        // Below -24 shows the rotater swings close to its -25 limit.
        Assert.True(least < -24);
        Assert.NotEqual(spinnyStart, At("Spinny").localEulerAngles.z);
    }

    [Fact]
    public void StingOnItsOwnSideIsAMissWithNoEvent()
    {
        Player.Start("ring");
        int[] counts = CountStingEvents();
        Player.Run("1 RightControl");
        Player.Run("60");
        // Neither event fires when the sting lands only on its own side, and the scorpion's
        // FadePlayerOut stays disabled.
        Assert.Equal(new[] { 0, 0 }, counts);
        Assert.False(Find("ScorpionBody").GetComponent<FadePlayerOut>().enabled);
    }
}
