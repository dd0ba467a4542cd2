/*
 * Checks the game's behaviour end to end: each test loads a scene and issues the same text
 * commands as the console host. It then reads object positions, colours, texts and ball script
 * fields. Ball fields are read and written through dynamic or by direct access, so the position
 * and velocity of a shot can be set exactly. The engine keeps all its state in static fields,
 * including objects, keys, time and saved prefs, so the tests run one at a time.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, each through the example's scenes and commands, then the rules the
/// jobs rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// This is the allowance in the paddle-limit checks: 5/60, which is one frame's move at 5 units
    /// a second.
    /// </summary>
    const float step = 5f / 60;

    /// <summary>
    /// Scenes are registered again and held keys cleared, so a key left down or a scene table left
    /// over by an earlier test cannot leak in.
    /// </summary>
    static void Load(string scene)
    {
        Scenes.Register();
        Engine.Keys.Clear();
        Engine.Load(scene);
    }

    /// <summary>
    /// Asserting the result makes a mistyped command fail the test instead of silently doing
    /// nothing.
    /// </summary>
    static void Run(string command) => Assert.True(Program.Run(command));

    /// <summary>
    /// Here First throws when no object has the name, so a missing object fails the test at once.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

    static Color Colour(string name) => Find(name).GetComponent<SpriteRenderer>().color;

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Plays goals into the score wall at x: the first six are served again from the centre, the seventh ends play.</summary>
    static void PlayToWin(dynamic ball, float x, string score, string win, string message)
    {
        for (var goal = 1; goal <= 7; goal++)
        {
            Assert.Equal("", Text(win));
            ball.positionX = x;
            ball.positionY = 0f;
            // Exactly one frame runs, so the wall is entered once and counted once.
            Run("wait 0.02");
            Assert.Equal($"{goal}", Text(score));
            Assert.Equal(0f, (float)ball.velX);
            // 2.1 s is 126 frames, which is enough for the wait after a goal to end.
            Run("wait 2.1");
            if (goal < 7)
            {
                // A goal at x = 9.9 gives velX = -4, so the serve goes toward the opposite side
                // from the goal just scored.
                Assert.Equal(-Math.Sign(x) * 4f, (float)ball.velX);
                Assert.InRange((float)ball.positionX, -0.5f, 0.5f);
            }
        }
        Assert.Equal(message, Text(win));
        Assert.Equal(0f, (float)ball.velX);
        Assert.Equal(0f, (float)ball.velY);
    }

    [Theory]
    [InlineData("0 2", "SinglePlayer")]
    [InlineData("0 0", "Multiplayer")]
    [InlineData("0 -2", "AirHokey")]
    [InlineData("6 3", "MainMenu")]
    public void Main_menu_buttons_load_their_scene(string point, string scene)
    {
        Load("MainMenu");
        // The point (6, 3) lies outside every 4 × 1 button, so no OnMouseDown is sent and the menu
        // stays.
        Run("click " + point);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void Main_menu_button_under_the_mouse_shows_hover_colour()
    {
        Load("MainMenu");
        Run("point 0 -2");
        Assert.Equal(Color.red, Colour("CustomPongButton"));
        Assert.Equal(Color.grey, Colour("OnePlayerButton"));
        Assert.Equal(Color.grey, Colour("TwoPlayerButton"));
    }

    [Fact]
    public void Main_menu_balls_spawn_clones_and_bounce_off_the_walls()
    {
        Load("MainMenu");
        Run("wait 0.05");
        var clones = Engine.Objects.Where(o => o.name == "BallClone(Clone)").ToList();
        // With minClones 2 and maxClones 5, an exclusive integer upper bound gives 2, 3 or 4
        // clones.
        Assert.InRange(clones.Count, 2, 4);
        var colours = new[] { Color.red, Color.green, Color.blue, Color.yellow, Color.cyan, Color.magenta };
        foreach (var clone in clones)
        {
            Assert.Contains(clone.GetComponent<SpriteRenderer>().color, colours);
            Assert.InRange(clone.transform.position.x, -0.5f, 0.5f);
        }

        foreach (dynamic ball in new MonoBehaviour[] { Find("Ball").GetComponent<MainMenuBall>(), clones[0].GetComponent<MainMenuBallClone>() })
        {
            Assert.InRange(Math.Abs((float)ball.velX), 2f, 4f);
            Assert.InRange(Math.Abs((float)ball.velY), 2f, 4f);
            (ball.positionX, ball.positionY, ball.velX, ball.velY) = (9.74f, 4.74f, 3f, 3f);
        }
        Run("wait 0.02");
        Assert.Equal(-3f, Find("Ball").GetComponent<MainMenuBall>().velX);
        Assert.Equal(-3f, clones[0].GetComponent<MainMenuBallClone>().velY);
    }

    [Theory]
    [InlineData("SinglePlayer")]
    [InlineData("Multiplayer")]
    [InlineData("AirHokey")]
    public void Escape_opens_the_pause_menu_which_resumes_or_exits(string scene)
    {
        Load(scene);
        // One frame holding Escape is enough to switch to the pause menu and record the scene that
        // was left.
        Run("hold Escape 0.02");
        Assert.Equal("Menu", Scene);
        Assert.Equal(scene, PlayerPrefs.GetString("PreviousScene"));
        Run("point 0 1");
        Assert.Equal(Color.red, Colour("ResumeButton"));
        // The exit button keeps the default white sprite colour while the mouse is over the resume
        // button.
        Assert.Equal(Color.white, Colour("ExitButton"));
        Run("wait 0.05");
        Assert.InRange(Engine.Objects.Count(o => o.GetComponent<MenuBallClone>() != null), 2, 4);
        Run("click 0 1");
        // Resuming rebuilds the scene, so the score starts again at "0".
        Assert.Equal(scene, Scene);
        Assert.Equal("0", Text("ScorePlayerOne"));

        Run("hold Escape 0.02");
        Run("click 0 -1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void Pause_menu_button_returns_to_its_own_tint_when_the_mouse_leaves()
    {
        Load("Menu");
        // Starting the button at grey shows that leaving restores the colour it had before, not a
        // fixed one.
        Find("ExitButton").GetComponent<SpriteRenderer>().color = Color.grey;
        Run("point 0 -1");
        Assert.Equal(Color.red, Colour("ExitButton"));
        Run("point 5 3");
        Assert.Equal(Color.grey, Colour("ExitButton"));
    }

    [Fact]
    public void Single_player_paddle_stops_at_its_limits_and_the_robot_follows_the_ball()
    {
        Load("SinglePlayer");
        Run("hold W 2");
        // Holding W for 2 s is 120 frames, well past the limit, so the paddle ends at 3.5 or at
        // most one step beyond.
        Assert.InRange(Find("LeftPaddle").transform.position.y, 3.5f, 3.5f + step);
        Run("hold S 3");
        Assert.InRange(Find("LeftPaddle").transform.position.y, -3.5f - step, -3.5f);

        var ball = Find("Ball").GetComponent<SinglePlayerBall>();
        foreach (var (y, expected) in new[] { (2f, 2f), (-4.5f, -3.5f), (4.5f, 3.5f) })
        {
            (ball.positionX, ball.positionY, ball.velY) = (0, y, 0);
            Run("wait 0.02");
            Assert.Equal(new Vector3(8.5f, expected, 0), Find("RightPaddle").transform.position);
        }
    }

    [Fact]
    public void Single_player_is_won_at_the_seventh_goal()
    {
        Load("SinglePlayer");
        PlayToWin(Find("Ball").GetComponent<SinglePlayerBall>(), 9.9f, "ScorePlayerOne", "WinPlayerOne", "Player 1 has won!");
        // The scene is reloaded between the two runs so that both scores start from zero.
        Load("SinglePlayer");
        PlayToWin(Find("Ball").GetComponent<SinglePlayerBall>(), -9.9f, "ScorePlayerTwo", "WinPlayerTwo", "Robot has won!");
    }

    [Fact]
    public void Two_players_move_their_paddles_speed_the_ball_up_and_win_at_seven()
    {
        Load("Multiplayer");
        Run("hold W 0.5");
        Run("hold DownArrow 0.5");
        // Holding a key for 0.5 s is 30 frames; reaching y = 2.5 means 5 units a second.
        Assert.Equal(2.5f, Find("LeftPaddle").transform.position.y, 2);
        Assert.Equal(-2.5f, Find("RightPaddle").transform.position.y, 2);

        Load("Multiplayer");
        var ball = Find("Ball").GetComponent<MultiplayerBall>();
        (ball.positionX, ball.positionY) = (7.9f, 0);
        Run("wait 0.05");
        Assert.Equal(-4.4f, ball.velX, 4);
        Assert.Equal(4.4f, ball.velY, 4);
        PlayToWin(ball, -9.9f, "ScorePlayerTwo", "WinPlayerTwo", "Player 2 has won!");
    }

    [Fact]
    public void Air_hockey_paddles_keep_to_their_half_and_the_ball_takes_its_side_colour()
    {
        Load("AirHokey");
        Run("hold A 0.5");
        // Holding A does not move the paddle past its border limit of -8.5.
        Assert.Equal(-8.5f, Find("LeftPaddle").transform.position.x);
        Run("hold D 2");
        Assert.InRange(Find("LeftPaddle").transform.position.x, -3.5f, -3.5f + step);
        Run("hold W 0.5");
        Assert.Equal(2.5f, Find("LeftPaddle").transform.position.y, 2);
        Run("hold LeftArrow 2");
        // The right paddle's defaults keep it at 3.5 or beyond, mirroring the left one's -3.5.
        Assert.InRange(Find("RightPaddle").transform.position.x, 3.5f - step, 3.5f);
        Run("hold DownArrow 0.5");
        Assert.Equal(-2.5f, Find("RightPaddle").transform.position.y, 2);

        var ball = Find("Ball").GetComponent<AirHokeyBall>();
        (ball.positionX, ball.positionY) = (-1, 0);
        // At x = -1 the ball is on the left half and turns red; at x = 1 it is on the right half
        // and turns blue.
        Run("wait 0.02");
        Assert.Equal(Color.red, Colour("Ball"));
        (ball.positionX, ball.positionY) = (1, 0);
        Run("wait 0.02");
        Assert.Equal(Color.blue, Colour("Ball"));
    }

    [Fact]
    public void Air_hockey_is_won_at_the_seventh_goal()
    {
        Load("AirHokey");
        PlayToWin(Find("Ball").GetComponent<AirHokeyBall>(), 9.9f, "ScorePlayerOne", "WinPlayerOne", "Player 1 has won!");
    }

    [Fact]
    public void Ball_behaviour_one_runs_straight_at_speed_five_never_near_vertical()
    {
        // The serve direction is random, so the test repeats it 20 times. The first frame serves,
        // and the next 60 frames must cover a distance of 5.
        for (var i = 0; i < 20; i++)
        {
            Load("BallBehaviourOne");
            Run("wait 0.02");
            var start = Find("Ball").transform.position;
            Run("wait 1");
            var end = Find("Ball").transform.position;
            float dx = end.x - start.x, dy = end.y - start.y, length = (float)Math.Sqrt(dx * dx + dy * dy);
            Assert.Equal(5f, length, 3);
            // |dx| / length ≥ 0.5 means the path is within 60° of horizontal; 0.4999 leaves room
            // for float error.
            Assert.True(Math.Abs(dx) / length >= 0.4999f, $"served at ({dx}, {dy})");
        }
    }

    [Fact]
    public void Ball_behaviour_two_grows_each_bounce_and_its_paddles_move_at_three()
    {
        Load("BallBehaviourTwo");
        Run("wait 0.02");
        var ball = Find("Ball").GetComponent<BallBehaviourTwo>();
        (ball.positionX, ball.positionY) = (9.74f, 4.74f);
        Run("wait 0.02");
        Assert.Equal(-1.1f, ball.velX, 4);
        Assert.Equal(-1.1f, ball.velY, 4);
        ball.positionX = -9.74f;
        Run("wait 0.02");
        // A second bounce, off the left wall, gives 1.1 × 1.1 = 1.21.
        Assert.Equal(1.21f, ball.velX, 4);

        Run("hold W 1");
        // Holding W for one second moves the paddle 3 units, so the paddles move at 3 a second.
        Assert.Equal(3f, Find("LeftPaddle").transform.position.y, 2);
        Run("hold DownArrow 1");
        Assert.Equal(-3f, Find("RightPaddle").transform.position.y, 2);
    }

    [Fact]
    public void Ball_behaviour_three_bounces_at_a_constant_speed()
    {
        Load("BallBehaviourThree");
        Run("wait 0.02");
        var ball = Find("Ball").GetComponent<BallBehaviourThree>();
        (ball.positionX, ball.positionY) = (9.74f, 4.74f);
        Run("wait 0.02");
        // In this scene the components only reverse on each bounce and their size never changes.
        Assert.Equal((-1f, -1f), (ball.velX, ball.velY));
        (ball.positionX, ball.positionY) = (-9.74f, -4.74f);
        Run("wait 0.02");
        Assert.Equal((1f, 1f), (ball.velX, ball.velY));
    }

    [Fact]
    public void Ball_behaviour_four_scores_without_end_and_serves_from_the_centre()
    {
        Load("BallBehaviourFour");
        var ball = Find("Ball").GetComponent<BallBehaviourFour>();
        Run("wait 0.02");
        // One frame from the centre moves x by 4/60, so the serve goes to the right at 4 units a
        // second.
        Assert.Equal(4f / 60, ball.positionX, 4);
        for (var goal = 1; goal <= 8; goal++)
        {
            (ball.positionX, ball.positionY) = (goal % 2 == 0 ? 9.9f : -9.9f, 0);
            Run("wait 0.02");
            Run("wait 2.1");
            Assert.InRange(ball.positionX, -0.5f, 0.5f);
            Assert.InRange(ball.positionY, 0, 0.5f);
        }
        Assert.Equal(("4", "4"), (Text("ScorePlayerOne"), Text("ScorePlayerTwo")));
    }

    [Fact]
    public void Rotate_turns_the_cube_75_degrees_a_second_about_its_own_x_then_z()
    {
        Load("Rotate");
        Run("wait 0.02");
        // One frame turns the cube 1.25° about x and 1.25° about z; s and c are the sine and
        // cosine of half that angle. Composed as x then z, this gives (sc, -s², sc, c²).
        float s = (float)Math.Sin(75.0 / 60 / 2 * Math.PI / 180), c = (float)Math.Cos(75.0 / 60 / 2 * Math.PI / 180);
        var r = Find("Cube").transform.rotation;
        Assert.Equal(new[] { s * c, -s * s, s * c, c * c }, new[] { r.x, r.y, r.z, r.w }, (a, b) => Math.Abs(a - b) < 1e-5f);
    }

    [Fact]
    public void An_untagged_box_leaves_the_ball_alone()
    {
        Load("Multiplayer");
        Run("wait 0.02");
        var ball = Find("Ball").GetComponent<MultiplayerBall>();
        var block = new GameObject("Block");
        // Offset by half a unit on each axis, the 1 × 1 block overlaps the 0.5 ball at once, since
        // 0.5 < 0.75. Velocity and scores must still come out unchanged.
        block.transform.position = new Vector3(ball.positionX + 0.5f, ball.positionY + 0.5f, 0);
        block.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
        Run("wait 0.05");
        Assert.Equal((4f, 4f), (ball.velX, ball.velY));
        Assert.Equal(("0", "0"), (Text("ScorePlayerOne"), Text("ScorePlayerTwo")));
    }
}
