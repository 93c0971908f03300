using UnityEngine;
using Xunit;

/// <summary>
/// Each test lays out the few objects that its control needs, as a scene would. The cameras look
/// along +z from z = -10; at 960 × 640 a pixel is 1/64 of a unit from the screen's centre.
/// </summary>
public class ControlTests : EngineTest
{
    /// <summary>
    /// Step used for the input frames, a thirtieth of a second.
    /// </summary>
    const float Frame = 1 / 30f;

    /// <summary>
    /// A camera at z = -10 looking along +z; the tag is how the scene's controls find it, while
    /// "Untagged" is reached only through the joystick's own reference.
    /// </summary>
    static GameObject Camera(string tag, float x)
    {
        GameObject camera = new GameObject("Camera") { tag = tag };
        camera.transform.position = new Vector3(x, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>
    /// An object with a box collider of the given full size centred on position, so mouse rays and
    /// moved colliders can hit it.
    /// </summary>
    static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        GameObject box = new GameObject(name);
        box.transform.position = position;
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    // The mouse at a point of the world, x and y from the camera's axis, for one frame.
    static void Mouse(float x, float y, bool held)
    {
        // World units to pixels: the screen's centre is at (480, 320) and a unit is 64 pixels, so
        // x = 1.5 gives 576; this holds only for the default 960 × 640 screen.
        Input.mousePosition = new Vector3(480 + 64 * x, 320 + 64 * y, 0);
        // Button 0 is the left button; held false on a frame after a held one reads as a release.
        Input.mouseButtons[0] = held;
        Engine.Frame(Frame);
    }

    static void Touch(float x, TouchPhase phase)
    {
        // The list is replaced, not appended to, so each call reports one touch in the given
        // phase.
        Input.touches.Clear();
        Input.touches.Add(new Touch { position = new Vector2(480 + 64 * x, 320), phase = phase });
        Engine.Frame(Frame);
    }

    // A knob of radius 3 at x = 100, well away from the rest, with its own camera.
    static AnimalJoystick Joystick()
    {
        // The knob's box is 1 unit wide, and its camera at x = 100 puts the screen's centre on it,
        // so Mouse and Touch offsets are offsets from the knob.
        AnimalJoystick joystick = Box("Knob", new Vector3(100, 0, 0), Vector3.one).AddComponent<AnimalJoystick>();
        joystick.cameraObject = Camera("Untagged", 100);
        return joystick;
    }

    [Fact]
    public void TheKnobFollowsADragWithinItsRadiusAndSnapsBack()
    {
        AnimalJoystick joystick = Joystick();
        Engine.Frame(0);
        Mouse(0, 0, true);
        // A drag of 1.5 within the radius of 3 reads as 1.5 / 3 = 0.5.
        Mouse(1.5f, 0, true);
        Assert.Equal(0.5f, joystick.GetPosition().x, 3);
        // A drag of 6 is clamped: the knob stops 3 from its centre and reads 3 / 3 = 1.
        Mouse(6, 0, true);
        Assert.Equal(3, joystick.transform.position.x - 100, 3);
        Assert.Equal(1, joystick.GetPosition().x, 3);
        // Releasing returns the knob exactly to its centre.
        Mouse(6, 0, false);
        Assert.Equal(new Vector3(100, 0, 0), joystick.transform.position);
    }

    [Fact]
    public void OnAndroidOnlyATouchThatBeginsOnTheKnobMovesIt()
    {
        Application.platform = RuntimePlatform.Android;
        AnimalJoystick joystick = Joystick();
        Engine.Frame(0);
        // This touch begins 2 units from the knob, off its box, so the drag after it must leave
        // the reading at 0.
        Touch(2, TouchPhase.Began);
        Touch(2.5f, TouchPhase.Moved);
        Assert.Equal(0, joystick.GetPosition().x);
        Touch(2.5f, TouchPhase.Ended);
        // Beginning on the knob and moving 1 gives 1 / 3.
        Touch(0, TouchPhase.Began);
        Touch(1, TouchPhase.Moved);
        Assert.Equal(1 / 3f, joystick.GetPosition().x, 3);
    }

    [Fact]
    public void TheAnimalWalksRunsTurnsAndStaysOnItsGround()
    {
        AnimalJoystick joystick = Joystick();
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
        GameObject body = new GameObject("Animal");
        body.transform.position = new Vector3(0, 1, 0);
        body.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
        GameObject model = new GameObject("Rabbit");
        Animation animation = model.AddComponent<Animation>();
        Animal animal = body.AddComponent<Animal>();
        animal.moveJoystickObject = joystick.gameObject;
        animal.AnimalObjectArray = new[] { model };
        Engine.Frame(0);
        // With the knob at its centre there is no push, so the idle animation plays.
        Mouse(0, 0, true);
        Assert.True(animation.IsPlaying("Idle"));
        // The knob pulled up by its full radius pushes forward; after two frames the walk plays,
        // the body moves along +z, and its centre stays 1 above the ground's top face at y = 0,
        // half the controller's height of 2.
        Mouse(0, 3, true);
        Mouse(0, 3, true);
        Assert.True(animation.IsPlaying("Walk"));
        Assert.True(body.transform.position.z > 0);
        Assert.Equal(1, body.transform.position.y, 3);
        // After the run button the same push plays the run animation, here backward along -z.
        animal.OnRunButtonDown();
        Mouse(0, -3, true);
        Mouse(0, -3, true);
        Assert.True(animation.IsPlaying("Run"));
        Assert.True(body.transform.position.z < 0);
        // A push to the right turns the body to face +x.
        Mouse(3, 0, true);
        Assert.True(body.transform.forward.x > 0);

        // After a while on the ground, a step off its edge starts the fall from rest.
        Mouse(0, 0, false);
        // Ten one-second frames idle on the ground, then the body is set down at z = 30, beyond
        // the ground's half-width of 20.
        for (int i = 0; i < 10; i++)
            Engine.Frame(1);
        body.transform.position = new Vector3(0, 1, 30);
        Engine.Frame(Frame);
        Assert.True(body.transform.position.y > 0.9f);
    }

    [Fact]
    public void ADialogButtonClicksOnlyWhenReleasedOverIt()
    {
        // At x = 0 this camera puts the mouse at (0, 0) over the button's 1-unit box.
        Camera("HUDCamera", 0);
        GameObject o = Box("Button", Vector3.zero, Vector3.one);
        SpriteRenderer render = o.AddComponent<SpriteRenderer>();
        DialogButton button = o.AddComponent<DialogButton>();
        button.hasTexture = true;
        button.texture1 = render.sprite = new Sprite { name = "up" };
        button.texture2 = new Sprite { name = "down" };
        int clicks = 0;
        button.TouchDown_Click_Event += _ => clicks++;
        Engine.Frame(0);
        // Two held frames: the press shows texture2 and shrinks the button below its scale of 1.
        Mouse(0, 0, true);
        Mouse(0, 0, true);
        Assert.Same(button.texture2, render.sprite);
        Assert.True(o.transform.localScale.x < 1);
        // The release fires the click; the half-second frame lets the scale settle back at 1.
        Mouse(0, 0, false);
        Engine.Frame(0.5f);
        Assert.Equal(1, clicks);
        Assert.Same(button.texture1, render.sprite);
        Assert.Equal(1, o.transform.localScale.x, 3);

        // Pressed over the button but released at (3, 3), off its box, so no click.
        Mouse(0, 0, true);
        Mouse(3, 3, false);
        Assert.Equal(1, clicks);

        // Disabled, a press leaves texture1 showing, yet the release still adds a click.
        button.SetDisable(true);
        Mouse(0, 0, true);
        Assert.Same(button.texture1, render.sprite);
        Mouse(0, 0, false);
        Assert.Equal(2, clicks);

        // Once the object is inactive, neither press nor release counts.
        button.SetActive(false);
        Mouse(0, 0, true);
        Mouse(0, 0, false);
        Assert.Equal(2, clicks);
    }

    [Fact]
    public void ADialogButtonStretchesForAWiderScreen()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Camera("HUDCamera", 0);
        GameObject o = Box("Button", new Vector3(1, 0, 0), Vector3.one);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<DialogButton>();
        Engine.Frame(0);
        // The 960 × 640 layout on a 1280 × 720 screen: (640 / 960) × (1280 / 720) = 0.667 × 1.778
        // ≈ 1.185, applied to both the scale of 1 and the x position of 1.
        float stretch = 640f / 960 * 1280 / 720;
        Assert.Equal(stretch, o.transform.localScale.x, 4);
        Assert.Equal(stretch, o.transform.localPosition.x, 4);
    }

    /// <summary>
    /// The ground's top face is at y = 0, so at height 0.5 the ball's 1-unit box rests on it and at
    /// 5 it is in the air.
    /// </summary>
    static GameObject Ball(float height)
    {
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
        GameObject ball = Box("Ball", new Vector3(0, height, 0), Vector3.one);
        ball.AddComponent<Ball>();
        ball.AddComponent<BallUserControl>();
        return ball;
    }

    [Fact]
    public void TheBallMovesAlongTheMainCamerasFlattenedForwardAndRight()
    {
        // Euler(30, 90, 0) tilts the camera down 30° and turns it to face +x; flattened, its
        // forward is +x and its right is -z, which the moves below follow.
        Camera("MainCamera", 0).transform.localRotation = Quaternion.Euler(30, 90, 0);
        GameObject ball = Ball(0.5f);
        // Vertical 1 for two 0.1-second frames moves the ball 0.5 along +x.
        Input.axes["Vertical"] = 1;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(0.5f, ball.transform.position.x, 3);
        Assert.Equal(0, ball.transform.position.z, 3);
        Input.axes["Vertical"] = 0;
        Input.axes["Horizontal"] = 1;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        // Horizontal 1 moves it along the camera's right, -z, while it stays on the ground at 0.5.
        Assert.Equal(-0.5f, ball.transform.position.z, 3);
        Assert.Equal(0.5f, ball.transform.position.y, 3);
    }

    [Fact]
    public void WithoutAMainCameraTheBallMovesAlongTheWorldsAxes()
    {
        // No camera is tagged MainCamera, so Horizontal moves along world x and the warning shows
        // in the captured console.
        GameObject ball = Ball(0.5f);
        Input.axes["Horizontal"] = 1;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(0.5f, ball.transform.position.x, 3);
        Assert.Contains("no main camera", output.ToString());
    }

    [Theory]
    [InlineData(0.5f, true)]
    [InlineData(5, false)]
    public void JumpLiftsTheBallOnlyFromTheGround(float height, bool lifts)
    {
        GameObject ball = Ball(height);
        // Jump stays held for both frames; only the grounded ball ends higher than it started.
        Input.buttons.Add("Jump");
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(lifts, ball.transform.position.y > height);
    }
}
