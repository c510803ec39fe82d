/*
 * Drives each game by scene name through Program.Begin and typed Session commands such as wait,
 * type, mouse, click and press, then reads scene components to check score text, marks, positions,
 * sprites, animator speed and cursor state. Each test begins its own scene, and the throwing test
 * begins it again midway so its second check starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the games rest on, grouped by game.
/// </summary>
public class RuleTests
{
    [Fact]
    public void StretchMarksWrongAndEmptyEntriesAndSwitchesSidesThroughTheTenSentences()
    {
        Program.Begin("Stretch");
        Session.Run("wait 4.1");
        var first = Session.Shown("Sentence");
        // Upper-casing the shown sentence makes a wrong entry: X appears, O stays hidden and the
        // score stays at 0.
        Session.Run("type " + first.ToUpper());
        Assert.True(Session.Find<Image>("X").enabled);
        Assert.False(Session.Find<Image>("O").enabled);
        Assert.Equal("Score : 0", Session.Shown("Score"));
        // After 0.6 seconds and then an empty entry, neither mark is shown.
        Session.Run("wait 0.6\ntype");
        Assert.False(Session.Find<Image>("X").enabled);
        Assert.False(Session.Find<Image>("O").enabled);

        Session.TypeShownSentence();
        Assert.True(Session.Find<Image>("O").enabled);
        // A correct entry moves the sentence and input field to the right and shows the right
        // sprite; the next one mirrors both to the left.
        Assert.Equal(730f, GameObject.Find("Sentence").transform.localPosition.x);
        Assert.Equal(610f, GameObject.Find("InputField").transform.localPosition.x);
        Assert.Equal("right", Session.Find<Image>("Character").sprite.name);
        Session.TypeShownSentence();
        Assert.Equal(-730f, GameObject.Find("Sentence").transform.localPosition.x);
        Assert.Equal(-610f, GameObject.Find("InputField").transform.localPosition.x);
        Assert.Equal("left", Session.Find<Image>("Character").sprite.name);
        // Eight more entries make ten correct ones, giving 100, and the shown sentence is back to
        // the first.
        for (int sentence = 2; sentence < 10; sentence++)
        {
            Session.TypeShownSentence();
        }
        Assert.Equal("Score : 100", Session.Shown("Score"));
        Assert.Equal(first, Session.Shown("Sentence"));
    }

    [Fact]
    public void RowingStaysStillBeforeTheCountdownEndsAndTheScoreFallsTwoASecondDownToZero()
    {
        Program.Begin("Rowing");
        Session.Run("mouse 0 20 170");
        Assert.Equal(0f, GameObject.Find("Boat").transform.position.z);
        Session.Run("wait 3.3");
        // Two points fall per second: 96 at 3.3 seconds, 94 one second later, and 0 after a
        // minute, not below.
        Assert.Equal("96", Session.Shown("Score"));
        Session.Run("wait 1");
        Assert.Equal("94", Session.Shown("Score"));
        Session.Run("wait 60");
        Assert.Equal("0", Session.Shown("Score"));
    }

    [Fact]
    public void ThrowSpinThresholdsStackAndTheSpeedIsCappedAtThreeAndDrainsWithoutMovement()
    {
        Program.Begin("Throwing");
        Session.Run("mouse 6 0 10");
        Assert.Equal(0.5f, Session.Find<Animator>("Thrower").speed, 3);

        Program.Begin("Throwing");
        Session.Run("mouse 0 -21 10");
        Assert.Equal(0.66f, Session.Find<Animator>("Thrower").speed, 3);
        Session.Run("mouse 30 0 100");
        // The speed caps at 3, then loses 0.6 in one still second and reaches 0 within five more.
        Assert.Equal(3f, Session.Find<Animator>("Thrower").speed);
        Session.Run("wait 1");
        Assert.Equal(2.4f, Session.Find<Animator>("Thrower").speed, 3);
        Session.Run("wait 5");
        Assert.Equal(0f, Session.Find<Animator>("Thrower").speed);
    }

    [Fact]
    public void FinalScreenCountsUnsavedScoresAsZeroAndHoldsBackAndTheCursorUntilShown()
    {
        Program.Begin("Throwing");
        Session.Run("click\nwait 7.1");
        Assert.True(Screen.lockCursor);
        Assert.DoesNotContain("scene Main", Session.Run("press Back"));
        Session.Run("wait 5");
        Assert.Equal("Stretch Score : 0", Session.Shown("StretchScore"));
        Assert.Equal("Rowing Score : 0", Session.Shown("RowingScore"));
        Assert.Equal("Total Score : " + PlayerPrefs.GetInt("throwingScore"), Session.Shown("TotalScore"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
    }
}
