/*
 * Builds every scene of the game out of engine objects and script components, registers each
 * builder with Engine, and then plays by turning typed commands into frames. The static
 * constructor runs before Main or any Begin call, so all scenes are registered before the first
 * load. Play reads one command per line and runs one or more Engine.Frame calls for it. It hands
 * input over either through the Input fields, which last one frame, or through a callback that
 * Engine.Frame runs after Start and before Update. The hovered field is shared between hover
 * commands and cleared on every scene load.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: builds each scene the scripts load, as the Unity scenes hold them, and plays the game
/// from commands typed a line at a time.
/// </summary>
public class Program
{
    /// <summary>
    /// The object that last got OnMouseEnter from a hover command, kept so the next hover can send
    /// it OnMouseExit.
    /// </summary>
    static GameObject hovered;

    public static void Main()
    {
        Begin("Intro");
        Play(Console.In);
    }

    static Program()
    {
        Scene("Intro", () =>
        {
            var black = new GameObject("Black");
            // Only alpha is set, so r, g and b stay 0: the screen starts as opaque black, and the
            // fade script is handed this object to change it.
            black.AddComponent<SpriteRenderer>().color = new Color { a = 1 };
            new GameObject("Fade").AddComponent<FadeInOut>().black = black;
        });
        Scene("Main", () =>
        {
            var manager = new GameObject("UIManager").AddComponent<UIManager>();
            // The manager's methods become the buttons' click actions, which the press command
            // calls.
            NewButton("Start", manager.GotoStretch).AddComponent<BtnController1>();
            NewButton("Exit", manager.GotoExit).AddComponent<BtnController2>();
        });
        Scene("StretchTuto", () => new GameObject("Tutorial").AddComponent<MoveStretch>());
        Scene("RowingTuto", () => new GameObject("Tutorial").AddComponent<MoveRowing>());
        Scene("ThrowingTuto", () => new GameObject("Tutorial").AddComponent<MoveThrowing>());
        Scene("Stretch", () =>
        {
            var game = new GameObject("GameManager").AddComponent<Stretch_GameManager>();
            game.leftSpr = new Sprite { name = "left" };
            game.rightSpr = new Sprite { name = "right" };
            // The character is the one image shown from the start, with the left sprite; the other
            // images start hidden until a script enables them.
            game.character = NewImage("Character", game.leftSpr, true);
            game.character.gameObject.AddComponent<Stretch_CharacterMove>();
            game.oImage = NewImage("O");
            game.xImage = NewImage("X");
            game.endImage = NewImage("End");
            game.timerText = NewText("Timer", "Time : 30");
            game.scoreText = NewText("Score", "Score : 0");
            game.sentanceText = NewText("Sentence", "");
            game.lastScore = NewText("LastScore", "Your score is 0");
            game.fieldText = NewText("InputField", "", true);
            game.inputField = game.fieldText.gameObject;
            game.inputField.AddComponent<InputField>().textComponent = game.fieldText;
            // The field starts inactive, so GameObject.Find("InputField") gives null and a type
            // command sets no text until a script activates it.
            game.inputField.SetActive(false);
            // The countdown text starts shown at "3" and is given the character and the start
            // image it works with.
            var countdown = NewText("CountDown", "3", true).gameObject.AddComponent<Stretch_Countdown>();
            countdown.character = game.character.gameObject;
            countdown.StartImage = NewImage("StartImage");
        });
        Scene("Rowing", () =>
        {
            var boat = new GameObject("Boat") { tag = "Player" };
            // Turning 90 degrees about x makes the boat's own up axis the world z axis (0, 0, 1)
            // and its forward axis (0, -1, 0), so a Translate along its y moves it toward the
            // finish.
            boat.transform.Rotate(new Vector3(90, 0, 0));
            boat.AddComponent<Animator>();
            boat.AddComponent<Collider>();
            var player = boat.AddComponent<PlayerControl>();
            player.countDownText = NewText("CountDown", "3", true);
            player.startImage = NewImage("StartImage");
            player.endImage = NewImage("EndImage");
            player.scoreText = NewText("Score", "100");
            player.scoreText1 = NewText("ScoreLabel", "Score");
            player.lastScoreText = NewText("LastScore", "");
            var camera = new GameObject("Camera");
            camera.transform.position = new Vector3(0, 3, -5);
            camera.AddComponent<CameraControl>();
            var finish = new GameObject("Finish") { tag = "FINISH" };
            finish.transform.position = new Vector3(0, 0, 20.5f);
            // With a Collider on each, Engine.CheckTriggers sends OnTriggerEnter to both once the
            // boat is less than 1 from (0, 0, 20.5) on every axis, which along z means past 19.5.
            finish.AddComponent<Collider>();
        });
        Scene("Throwing", () =>
        {
            var thrower = new GameObject("Thrower");
            thrower.AddComponent<Animator>();
            var control = thrower.AddComponent<WeightThrow_PlayerControl>();
            control.scoreText = NewText("Panel", "0M", true);
            control.panel = control.scoreText.gameObject;
            // The text itself is shown, so it appears as soon as a script makes the panel object
            // active.
            control.panel.SetActive(false);
        });
        Scene("Waterbreak", () =>
        {
            var board = new GameObject("ShowScore").AddComponent<Waterbreak_ShowScore>();
            board.stretchText = NewText("StretchScore", "");
            board.rowingText = NewText("RowingScore", "");
            board.throwingText = NewText("ThrowingScore", "");
            board.totalText = NewText("TotalScore", "");
            var back = NewButton("Back", board.GotoBack);
            // Unlike Start and Exit, the Back button also carries an Image, and the board keeps a
            // reference to its Button.
            back.AddComponent<Image>();
            back.AddComponent<BtnController3>();
            board.backBtn = back.GetComponent<Button>();
        });
    }

    /// <summary>
    /// Starts a new run from the scene of that name.
    /// </summary>
    public static void Begin(string sceneName)
    {
        Engine.Begin(sceneName);
    }

    /// <summary>
    /// Runs the typed commands until the input ends or the game quits.
    /// </summary>
    public static void Play(TextReader commands)
    {
        string line;
        // The quit flag is checked before each read, so a command that quits leaves the remaining
        // lines unread.
        while (!Application.hasQuit && (line = commands.ReadLine()) != null)
        {
            // Only the first word is split off, so the argument keeps any further spaces. A bare
            // command gets an empty argument, and a bare hover just clears the hovered object,
            // because no scene object here has an empty name.
            var parts = line.Trim().Split(' ', 2);
            var argument = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "":
                    break;
                case "wait":
                    // Seconds become whole frames at the fixed step: at 60 frames a second, "wait
                    // 1.1" gives 1.1 / (1/60) = 66 frames.
                    var frames = Math.Round(float.Parse(argument) / Time.deltaTime);
                    for (int frame = 0; frame < frames; frame++)
                    {
                        Engine.Frame();
                    }
                    break;
                case "type":
                    // Return is down for this one frame, and the callback sets the field's text
                    // after Start and before Update, so that frame's Update methods see both
                    // together.
                    Input.keyDown = KeyCode.Return;
                    Engine.Frame(() =>
                    {
                        // Find passes over inactive objects, so while the field is hidden the text
                        // is dropped, though Return is still pressed.
                        var field = GameObject.Find("InputField");
                        if (field != null)
                        {
                            field.GetComponent<InputField>().text = argument;
                        }
                    });
                    break;
                case "mouse":
                    var numbers = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    var move = new Vector3(float.Parse(numbers[0]), float.Parse(numbers[1]), 0);
                    // The move is set again before each frame because Engine.Frame zeroes it at
                    // the end; "mouse 0 20 300" moves 20 up on each of 300 frames.
                    var moves = numbers.Length > 2 ? int.Parse(numbers[2]) : 1;
                    for (int frame = 0; frame < moves; frame++)
                    {
                        Input.mouseMove = move;
                        Engine.Frame();
                    }
                    break;
                case "click":
                    // Button 0 reads as pressed for this one frame only.
                    Input.mouseButtonDown = 0;
                    Engine.Frame();
                    break;
                case "hover":
                    Engine.Frame(() =>
                    {
                        // The old object is left before the new one is entered; a name that finds
                        // no active object leaves nothing hovered.
                        hovered?.SendMessage("OnMouseExit");
                        hovered = GameObject.Find(argument);
                        hovered?.SendMessage("OnMouseEnter");
                    });
                    break;
                case "press":
                    Engine.Frame(() =>
                    {
                        // This runs inside a frame, so a scene the click loads replaces the old
                        // one at that frame's end, before the next command. A missing, inactive or
                        // disabled button only prints a note.
                        var button = GameObject.Find(argument)?.GetComponent<Button>();
                        if (button != null && button.enabled)
                        {
                            button.onClick();
                        }
                        else
                        {
                            Console.WriteLine("no button " + argument + " to press");
                        }
                    });
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    /// <summary>
    /// Prints each active object with what it shows.
    /// </summary>
    static void Show()
    {
        // Only active objects are listed; a Text or Image adds to the line only while it is
        // enabled.
        foreach (var thing in Engine.objects.Where(thing => thing.activeSelf))
        {
            var line = thing.name;
            var text = thing.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                line += " text \"" + text.text + "\"";
            }
            var image = thing.GetComponent<Image>();
            if (image != null && image.enabled)
            {
                // An image with no sprite prints as "shown".
                line += " image " + (image.sprite?.name ?? "shown");
            }
            var sprite = thing.GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                line += " alpha " + sprite.color.a.ToString("F2");
            }
            var animator = thing.GetComponent<Animator>();
            if (animator != null)
            {
                // The state stays null until Play is called, so an animator never told to play
                // prints "its first state".
                line += " plays " + (animator.state ?? "its first state") + " at speed " + animator.speed.ToString("F2");
            }
            Console.WriteLine(line + " at " + thing.transform.position + " scale " + thing.transform.localScale);
        }
    }

    /// <summary>
    /// Registers a scene builder that says when the scene loads.
    /// </summary>
    static void Scene(string name, Action build)
    {
        // The "scene" line is printed before building and is what marks a load in the command
        // output; hovered is cleared because the old scene's objects are gone.
        Engine.Register(name, () =>
        {
            Console.WriteLine("scene " + name);
            hovered = null;
            build();
        });
    }

    static GameObject NewButton(string name, Action onClick)
    {
        var button = NewUiObject(name);
        // The Animator gives the hover scripts states to play.
        button.AddComponent<Animator>();
        button.AddComponent<Button>().onClick = onClick;
        return button;
    }

    static Text NewText(string name, string text, bool shown = false)
    {
        var label = NewUiObject(name).AddComponent<Text>();
        label.text = text;
        // Text starts disabled unless shown is true, so it stays out of Show until a script
        // enables it.
        label.enabled = shown;
        return label;
    }

    static Image NewImage(string name, Sprite sprite = null, bool shown = false)
    {
        var image = NewUiObject(name).AddComponent<Image>();
        image.sprite = sprite;
        image.enabled = shown;
        return image;
    }

    static GameObject NewUiObject(string name)
    {
        var thing = new GameObject(name);
        // Adding a RectTransform replaces the object's Transform, so position, scale and
        // GetComponent<RectTransform> all use it.
        thing.AddComponent<RectTransform>();
        return thing;
    }
}
