/*
 * Each test starts a fresh run with Program.Begin, which clears saved scores and loads the named
 * scene at once. It then drives the run with Program's command language through Session.Run and
 * asserts on the scene's objects, the saved PlayerPrefs and the "scene" lines in the returned
 * output. Waits are in seconds at the fixed frame step, so the times checked are frame counts: at
 * 60 frames a second, "wait 1.1" is 66 frames. Time.deltaTime is static, so the test that changes
 * it sets it back in finally for the tests that follow.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the game does, each played from the scene it needs.
/// </summary>
public class PlayTests
{
    [Fact]
    public void FadeSplashLoadsMainOnlyAfterFadingOutHoldingAndFadingIn()
    {
        Program.Begin("Intro");
        // After 1.1 seconds the black has faded fully out. By 5.3 seconds it is opaque again but
        // Main has not loaded, and Main loads within the next 0.3 seconds.
        Session.Run("wait 1.1");
        Assert.True(Session.Find<SpriteRenderer>("Black").color.a <= 0);
        Assert.DoesNotContain("scene Main", Session.Run("wait 4.2"));
        Assert.True(Session.Find<SpriteRenderer>("Black").color.a >= 1);
        Assert.Contains("scene Main", Session.Run("wait 0.3"));
    }

    [Fact]
    public void MainMenuStartLoadsTheStretchTutorialAndExitEndsTheRun()
    {
        Program.Begin("Main");
        Assert.Contains("scene StretchTuto", Session.Run("press Start"));

        Program.Begin("Main");
        var commands = new System.IO.StringReader("press Exit\nshow\n");
        Program.Play(commands);
        // Exit quits, so Play stops before reading show, which is still the next line of the
        // reader.
        Assert.Equal("show", commands.ReadLine());
    }

    [Fact]
    public void HoverPlaysTheEnterStateAndLeavingPlaysNormalAtScaleOne()
    {
        Program.Begin("Main");
        Session.Run("hover Start");
        Assert.Equal("MouseEnter", Session.Find<Animator>("Start").state);
        // The enter animation grows the button; no clips run here, so it is grown by hand.
        GameObject.Find("Start").transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        // Moving to Exit sends Start OnMouseExit, which must play Normal and put its scale back to
        // 1, and sends Exit OnMouseEnter.
        Session.Run("hover Exit");
        Assert.Equal("Normal", Session.Find<Animator>("Start").state);
        Assert.Equal(1f, GameObject.Find("Start").transform.localScale.x);
        Assert.Equal("MouseEnter1", Session.Find<Animator>("Exit").state);
        // A bare hover leaves Exit without entering anything.
        Session.Run("hover");
        Assert.Equal("Normal1", Session.Find<Animator>("Exit").state);

        Program.Begin("Waterbreak");
        Session.Run("hover Back");
        Assert.Equal("MouseEnter2", Session.Find<Animator>("Back").state);
        Session.Run("hover");
        Assert.Equal("Normal2", Session.Find<Animator>("Back").state);
    }

    [Theory]
    [InlineData("StretchTuto", "Stretch")]
    [InlineData("RowingTuto", "Rowing")]
    [InlineData("ThrowingTuto", "Throwing")]
    public void TutorialLoadsItsGameAfterFiveSeconds(string tutorial, string game)
    {
        Program.Begin(tutorial);
        // 4.9 seconds is 294 frames and 5.1 is 306, so the switch must come close to the
        // five-second mark.
        Assert.DoesNotContain("scene", Session.Run("wait 4.9"));
        Assert.Contains("scene " + game, Session.Run("wait 0.2"));
    }

    [Fact]
    public void StretchCountdownShowsTwoThenOneThenTheStartImageThenTheSentence()
    {
        Program.Begin("Stretch");
        // 1.05 seconds catches the count just after it drops to 2; each further second should step
        // it once.
        Session.Run("wait 1.05");
        Assert.Equal("2", Session.Shown("CountDown"));
        Session.Run("wait 1");
        Assert.Equal("1", Session.Shown("CountDown"));
        Session.Run("wait 1");
        // At three seconds the count text is hidden and the start image shown, while the field is
        // still inactive; a second later the sentence and the field appear.
        Assert.Null(Session.Shown("CountDown"));
        Assert.True(Session.Find<Image>("StartImage").enabled);
        Assert.Null(GameObject.Find("InputField"));
        Session.Run("wait 1");
        Assert.False(Session.Find<Image>("StartImage").enabled);
        Assert.Equal("when did you exercise last time?", Session.Shown("Sentence"));
        Assert.NotNull(GameObject.Find("InputField"));
    }

    [Fact]
    public void TwoTypedSentencesScoreTwentyWhichIsSavedWhenTheThirtySecondsEnd()
    {
        Program.Begin("Stretch");
        // 4.1 seconds passes the countdown and the start image, so the first sentence is up and
        // the field is active.
        Session.Run("wait 4.1");
        Session.TypeShownSentence();
        Session.TypeShownSentence();
        Assert.Equal("Score : 20", Session.Shown("Score"));
        // The round ends between 33.9 and 34.1 seconds in, and the score is saved only then, so it
        // still reads 0 before.
        Session.Run("wait 29.8");
        Assert.Equal(0, PlayerPrefs.GetInt("stretchScore"));
        Session.Run("wait 0.2");
        Assert.Equal(20, PlayerPrefs.GetInt("stretchScore"));
        Assert.Equal("Your score is 20", Session.Shown("LastScore"));
        Assert.True(Session.Find<Image>("End").enabled);
        Assert.Contains("scene RowingTuto", Session.Run("wait 5"));
    }

    [Theory]
    [InlineData(60)]
    [InlineData(120)]
    public void RowingFlicksReachTheFinishWhichSavesTheShownScore(int framesPerSecond)
    {
        Time.deltaTime = 1f / framesPerSecond;
        try
        {
            Program.Begin("Rowing");
            // fps * 50 / 3 frames is 1000 at 60 and 2000 at 120, the same 50/3 seconds of play
            // with 20 up per frame, and the same score is expected at either rate.
            Session.Run("wait 3\nmouse 0 20 " + framesPerSecond * 50 / 3);
            Assert.True(Session.Find<Image>("EndImage").enabled);
            Assert.Equal("Your score is 70", Session.Shown("LastScore"));
            Assert.Equal(70, PlayerPrefs.GetInt("rowingScore"));
            Assert.Contains("scene ThrowingTuto", Session.Run("wait 5"));
        }
        finally
        {
            // deltaTime is static and shared by all tests, so it goes back to 60 frames a second
            // even when an assert fails.
            Time.deltaTime = 1f / 60;
        }
    }

    [Fact]
    public void CameraFollowsTheBoatWhileItsZLiesBetweenZeroAndNineteenAndAHalf()
    {
        Program.Begin("Rowing");
        var boat = GameObject.Find("Boat").transform;
        var camera = GameObject.Find("Camera").transform;
        Session.Run("wait 3");
        // After the three-second countdown the camera still sits at its start, z -5.
        Assert.Equal(-5f, camera.position.z);
        Session.Run("mouse 0 20 300");
        // 300 frames of flicks put the boat between 5 and 6 along z, with the camera's z matching
        // it.
        Assert.InRange(boat.position.z, 5f, 6f);
        Assert.Equal(boat.position.z, camera.position.z);
        Session.Run("mouse 0 20 700");
        // 700 frames more take the boat past 19.5, where the camera stops following.
        Assert.True(boat.position.z >= 19.5f);
        Assert.InRange(camera.position.z, 19.4f, 19.5f);
    }

    [Fact]
    public void ThrowScoresTheSpinSpeedTimesTenThenShowsThePanelAndMovesOn()
    {
        Program.Begin("Throwing");
        var thrower = Session.Find<WeightThrow_PlayerControl>("Thrower");
        // 100 frames of sideways moves of 30 each, then a click to throw.
        Session.Run("mouse 30 0 100\nclick");
        Assert.Equal("29M", thrower.scoreText.text);
        Assert.Equal(29, PlayerPrefs.GetInt("throwingScore"));
        // The panel stays hidden for about two seconds after the throw and then shows, with the
        // thrower's animator sped up to 1.5.
        Assert.False(thrower.panel.activeSelf);
        Session.Run("wait 2.1");
        Assert.True(thrower.panel.activeSelf);
        Assert.Equal(1.5f, thrower.GetComponent<Animator>().speed);
        Assert.Contains("scene Waterbreak", Session.Run("wait 5"));
    }

    [Fact]
    public void FinalScreenShowsTheScoresASecondApartWithTheirTotalThenBackReturnsToMain()
    {
        Program.Begin("Waterbreak");
        // Scores are set after Begin because Begin clears PlayerPrefs.
        PlayerPrefs.SetInt("stretchScore", 20);
        PlayerPrefs.SetInt("rowingScore", 70);
        PlayerPrefs.SetInt("throwingScore", 29);
        Session.Run("wait 1.1");
        Assert.Equal("Stretch Score : 20", Session.Shown("StretchScore"));
        Assert.Null(Session.Shown("RowingScore"));
        // By 5.1 seconds the other two scores and the total 20 + 70 + 29 = 119 are shown.
        Session.Run("wait 4");
        Assert.Equal("Rowing Score : 70", Session.Shown("RowingScore"));
        Assert.Equal("Throwing Score : 29", Session.Shown("ThrowingScore"));
        Assert.Equal("Total Score : 119", Session.Shown("TotalScore"));
        Assert.Contains("scene Main", Session.Run("press Back"));
    }
}
