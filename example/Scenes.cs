/*
 * Builds each playable scene in code, in place of scene files, and registers its builder with the
 * engine by name. A builder runs each time its scene loads; it first makes a tagged camera, then
 * walls, paddles, balls, buttons and score texts. It sets the fields a designer would set, either
 * directly or by reflection for the score texts. The helpers fix the shared geometry: a 20 × 10
 * field inside one-unit walls, paddles at x = ±8.5 and a 0.5 ball.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The scenes in the build, as the Unity editor would hold them: each builder makes its scene's
/// objects, tags, boxes and Inspector values.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These names serve both as object names and, once lower-cased at the front and given
    /// "Element" after them, as the names of the ball script fields that receive the texts.
    /// </summary>
    static readonly string[] courtTexts = { "ScorePlayerOne", "ScorePlayerTwo", "WinPlayerOne", "WinPlayerTwo" };

    public static void Register()
    {
        Add("MainMenu", () =>
        {
            Walls(false);
            // The three buttons are stacked at y = 2, 0 and -2, and each is 4 wide and 1 high.
            // Each is tagged with its own name, so one click script can tell them apart.
            foreach (var (name, y) in new[] { ("OnePlayerButton", 2f), ("TwoPlayerButton", 0f), ("CustomPongButton", -2f) })
                Make(name, 0, y, 4, 1, name, true).AddComponent<MainMenuClickDetection>();
            var ball = Ball().AddComponent<MainMenuBall>();
            (ball.minSpeed, ball.maxSpeed, ball.minClones, ball.maxClones) = (2, 4, 2, 5);
            var clone = Prefab().AddComponent<MainMenuBallClone>();
            (clone.minSpeed, clone.maxSpeed) = (2, 4);
            // The ball gets a prefab, not a live object; it must be assigned after the clone's
            // speeds are set so that copies carry them.
            ball.ballPrefab = clone.gameObject;
        });
        Add("Menu", () =>
        {
            Walls(false);
            Make("ResumeButton", 0, 1, 4, 1, "ResumeButton", true).AddComponent<MenuClickDetection>();
            Make("ExitButton", 0, -1, 4, 1, "ExitButton", true).AddComponent<MenuClickDetection>();
            var ball = Ball().AddComponent<MenuBall>();
            (ball.minSpeed, ball.maxSpeed, ball.minClones, ball.maxClones) = (2, 4, 2, 5);
            var clone = Prefab().AddComponent<MenuBallClone>();
            (clone.minSpeed, clone.maxSpeed) = (2, 4);
            ball.ballPrefab = clone.gameObject;
        });
        Add("SinglePlayer", () =>
        {
            var ball = Ball().AddComponent<SinglePlayerBall>();
            Court(ball, courtTexts);
            Paddle("LeftPaddle", -8.5f).AddComponent<SinglePlayerrPadle>();
            // The right paddle has no script of its own; the ball script is handed the paddle's
            // GameObject and steers it.
            ball.padleAI = Paddle("RightPaddle", 8.5f);
        });
        Add("Multiplayer", () =>
        {
            Court(Ball().AddComponent<MultiplayerBall>(), courtTexts);
            Paddle("LeftPaddle", -8.5f).AddComponent<MultiplayerPadle>().isLeftPaddel = true;
            Paddle("RightPaddle", 8.5f).AddComponent<MultiplayerPadle>();
        });
        Add("AirHokey", () =>
        {
            var ball = Ball();
            // Only the air-hockey ball carries a Rigidbody2D; the other scenes' balls have none.
            ball.AddComponent<Rigidbody2D>();
            Court(ball.AddComponent<AirHokeyBall>(), courtTexts);
            var left = Paddle("LeftPaddle", -8.5f).AddComponent<AirHokeyPadle>();
            (left.isLeftPaddel, left.borderLimit, left.centerLimit) = (true, -8.5f, -3.5f);
            Paddle("RightPaddle", 8.5f).AddComponent<AirHokeyPadle>();
        });
        // This scene has no walls, paddles or texts, only the camera and a ball that flies freely.
        Add("BallBehaviourOne", () => Ball().AddComponent<BallBehaviourOne>());
        Add("BallBehaviourTwo", () =>
        {
            Walls(false);
            Ball().AddComponent<BallBehaviourTwo>().speedMultiplier = 0.1f;
            Paddle("LeftPaddle", -8.5f).AddComponent<Padle>().isLeftPaddel = true;
            Paddle("RightPaddle", 8.5f).AddComponent<Padle>();
        });
        Add("BallBehaviourThree", () =>
        {
            Walls(false);
            Ball().AddComponent<BallBehaviourThree>();
            Paddle("LeftPaddle", -8.5f).AddComponent<Padle>().isLeftPaddel = true;
            Paddle("RightPaddle", 8.5f).AddComponent<Padle>();
        });
        Add("BallBehaviourFour", () =>
        {
            // Only the two score texts are made, so the ball script needs only
            // scorePlayerOneElement and scorePlayerTwoElement fields.
            Court(Ball().AddComponent<BallBehaviourFour>(), courtTexts.Take(2).ToArray());
            Paddle("LeftPaddle", -8.5f).AddComponent<PadleFour>().isLeftPaddel = true;
            Paddle("RightPaddle", 8.5f).AddComponent<PadleFour>();
        });
        // A width of 0 leaves the cube with no collider, so clicks and triggers never reach it.
        Add("Rotate", () => Make("Cube", 0, 0, 0, 0, "Untagged", true).AddComponent<Rotate>());
    }

    /// <summary>Registers a scene whose builder also makes the camera that every scene has.</summary>
    static void Add(string name, Action build) => Engine.Scenes[name] = () =>
    {
        // The camera is made before everything else, so it is the first object in scene order.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        build();
    };

    /// <summary>An object at (x, y), with a box of width by height where width is not 0, and a sprite where asked.</summary>
    static GameObject Make(string name, float x, float y, float width, float height, string tag = "Untagged", bool sprite = false)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        // An object with width 0 gets no BoxCollider2D, whatever height is given.
        if (width != 0)
            made.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        if (sprite)
            made.AddComponent<SpriteRenderer>();
        return made;
    }

    /// <summary>Top and bottom walls, and at the sides either plain walls or score walls.</summary>
    static void Walls(bool scoreWalls)
    {
        // Each wall is one unit thick, centred half a unit outside the field. The inner edges
        // therefore sit at y = ±5 and x = ±10.
        Make("Top", 0, 5.5f, 22, 1, "HorizontalWall");
        Make("Bottom", 0, -5.5f, 22, 1, "HorizontalWall");
        // With score walls, the name and the tag are both LeftScoreWall or RightScoreWall;
        // otherwise the sides are named Left and Right and tagged VerticalWall.
        Make(scoreWalls ? "LeftScoreWall" : "Left", -10.5f, 0, 1, 12, scoreWalls ? "LeftScoreWall" : "VerticalWall");
        Make(scoreWalls ? "RightScoreWall" : "Right", 10.5f, 0, 1, 12, scoreWalls ? "RightScoreWall" : "VerticalWall");
    }

    /// <summary>Score walls and the named texts, each handed to the ball's field of that name, as the Inspector does.</summary>
    static void Court(MonoBehaviour ball, string[] texts)
    {
        Walls(true);
        foreach (var name in texts)
        {
            var text = new GameObject(name).AddComponent<TextMeshProUGUI>();
            text.text = name.StartsWith("Score") ? "0" : "";
            // "ScorePlayerOne" becomes the field name "scorePlayerOneElement". GetField finds only
            // public fields, and gives null when there is none, so SetValue then throws a
            // NullReferenceException.
            ball.GetType().GetField(char.ToLower(name[0]) + name.Substring(1) + "Element").SetValue(ball, text);
        }
    }

    static GameObject Ball() => Make("Ball", 0, 0, 0.5f, 0.5f, "Untagged", true);

    /// <summary>
    /// A paddle is 0.5 wide and 2 high, and it is tagged VerticalWall like the plain side walls.
    /// </summary>
    static GameObject Paddle(string name, float x) => Make(name, x, 0, 0.5f, 2, "VerticalWall", true);

    /// <summary>A ball kept out of the scene, for Instantiate to copy.</summary>
    static GameObject Prefab()
    {
        var prefab = Make("BallClone", 0, 0, 0.5f, 0.5f, "Untagged", true);
        // Taken out of Engine.Objects, the prefab is never started, updated, tested for overlap,
        // clicked or printed; only its copies live in the scene.
        Engine.Objects.Remove(prefab);
        return prefab;
    }
}
