/*
 * Runs the game scripts on the scene that Program.SetUpScene builds and checks what they do, at 60
 * frames a second. Each test starts a fresh scene, then moves it on by a fixed number of frames
 * with Run, or with RunUntilPrinted until a given text shows up in the captured console output.
 * After that it checks positions, velocities, alpha values, and which tagged objects can still be
 * found.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: the tests stay in one class, which runs them one after another.
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own empty writer that the
	/// constructor installs as the console output.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests() => Console.SetOut(output);

	static GameObject Ball => GameObject.FindWithTag("Football");
	static GameObject Shadow => GameObject.FindWithTag("Shadow");
	static Vector3 Goal => GameObject.FindWithTag("GameGoal").transform.position;

	static void Run(int frames)
	{
		for (int frame = 0; frame < frames; frame++)
			Engine.Frame(1 / 60f);
	}

	/// <summary>
	/// The output is checked before each frame, so text that is already there returns 0. The
	/// 600-frame cap, 10 s of game time, keeps a text that never appears from looping forever.
	/// </summary>
	int RunUntilPrinted(string text)
	{
		int frames = 0;
		for (; !output.ToString().Contains(text) && frames < 600; frames++)
			Engine.Frame(1 / 60f);
		return frames;
	}

	static void AssertClose(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		// The sum of the absolute differences of the components must be under 0.001.
		Assert.True(MathF.Abs(d.x) + MathF.Abs(d.y) + MathF.Abs(d.z) < 0.001f);
	}

	[Fact]
	public void PlayerRunsToTheLineAimsAtTheGoalShootsAndIsDestroyedASecondLater()
	{
		GameObject player = Program.SetUpScene(false);
		float shootPosZ = player.GetComponent<Player>().shootPosZ;
		RunUntilPrinted("player_aim");
		float z = player.transform.position.z;
		Assert.InRange(z, shootPosZ, shootPosZ + 0.1f);
		Run(30);
		Assert.Equal(z, player.transform.position.z);
		AssertClose((Goal - player.transform.position).normalized, player.transform.forward);
		// The shot must follow the aim after 29 to 33 frames, about half a second.
		Assert.InRange(RunUntilPrinted("player_shoot"), 29, 33);
		// 54 frames after the shot the player is still there, and by 66 frames it is gone, so it
		// is removed close to 60 frames, one second.
		Run(54);
		Assert.NotNull(GameObject.FindWithTag("Player"));
		Run(12);
		Assert.Null(GameObject.FindWithTag("Player"));
	}

	[Fact]
	public void KickSoundPlaysOnlyWhenSoundIsOn()
	{
		Program.SetUpScene(false);
		RunUntilPrinted("player_shoot");
		Assert.DoesNotContain("plays sound", output.ToString());
		Program.SetUpScene(true);
		// Without clearing, the first run's "player_shoot" would already be in the output, and
		// RunUntilPrinted would return at once.
		output.GetStringBuilder().Clear();
		RunUntilPrinted("player_shoot");
		Assert.Matches(@"player\(Clone\) plays sound kick[12]", output.ToString());
	}

	[Fact]
	public void BallIsCarriedWithItsShadowAndStopsSpinningForTheAim()
	{
		GameObject player = Program.SetUpScene(false);
		Run(30);
		Vector3 ball = Ball.transform.position;
		AssertClose(player.transform.position + new Vector3(0, 1, 1.6f), ball);
		// The shadow follows the ball's x and z but stays at one fixed height.
		AssertClose(new Vector3(ball.x, 0.07625389f, ball.z), Shadow.transform.position);
		Quaternion spin = Ball.transform.rotation;
		Run(1);
		Assert.NotEqual(spin, Ball.transform.rotation);
		RunUntilPrinted("player_aim");
		Run(2);
		spin = Ball.transform.rotation;
		Run(30);
		Assert.Equal(spin, Ball.transform.rotation);
	}

	[Fact]
	public void ShotBallFliesThenFadesWithItsShadowAndBothAreDestroyed()
	{
		GameObject player = Program.SetUpScene(false);
		RunUntilPrinted("player_shoot");
		GameObject ball = Ball, shadow = Shadow;
		Assert.Null(ball.transform.parent);
		// The ball is released from the player and flies toward the goal at Football.speed.
		AssertClose((Goal - player.transform.position).normalized * ball.GetComponent<Football>().speed, ball.GetComponent<Rigidbody>().velocity);
		Run(54);
		Assert.Equal(1, ball.renderer.material.color.a);
		Run(66);
		Assert.InRange(ball.renderer.material.color.a, 0.4f, 0.6f);
		Assert.InRange(shadow.renderer.material.color.a, 0.4f, 0.6f);
		// The red channel stays 1 while alpha drops, so the tween fades only the transparency.
		Assert.Equal(1, ball.renderer.material.color.r);
		Assert.Equal(1, shadow.renderer.material.color.r);
		Run(66);
		Assert.Null(Ball);
		Assert.Null(Shadow);
	}

	[Fact]
	public void ShootingTriggerShootsOnlyThePlayerClone()
	{
		GameObject player = Program.SetUpScene(false);
		Run(1);
		GameObject trigger = new GameObject("trigger");
		trigger.AddComponent<ShootingTrigger>();
		Collider body = player.GetComponent<CapsuleCollider>();
		player.name = "goalkeeper";
		// The same collider is sent twice and only its object's name changes, so the name alone
		// decides whether a Rigidbody is added to the ball, which marks the shot.
		trigger.SendMessage("OnTriggerEnter", body);
		Assert.Null(Ball.GetComponent<Rigidbody>());
		player.name = "player(Clone)";
		trigger.SendMessage("OnTriggerEnter", body);
		Assert.NotNull(Ball.GetComponent<Rigidbody>());
	}

	[Fact]
	public void GoalInIsLogged()
	{
		Program.SetUpScene(false);
		Run(1);
		Ball.SendMessage("GoalIn");
		Assert.Contains("GoalIn", output.ToString());
	}
}
