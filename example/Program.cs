// Plays the engine's part: sets up what the scene would hold, then runs the frames.
using UnityEngine;

public static class Program
{
	// A fresh scene: the goal at the origin, the prefabs, and the player 4 m before shootPosZ, which it returns.
	public static GameObject SetUpScene(bool sound)
	{
		Engine.Reset();
		if (sound) PlayerPrefs.SetInt("IS_SOUND_ON", 1);
		new GameObject("goal") { tag = "GameGoal" };

		GameObject shadow = Engine.Prefab("shadow");
		shadow.tag = "Shadow";
		shadow.AddComponent<Renderer>();

		GameObject football = Engine.Prefab("football");
		football.tag = "Football";
		football.AddComponent<Football>().shadow = shadow;
		football.AddComponent<Renderer>();

		GameObject player = Engine.Prefab("player");
		player.tag = "Player";
		Player script = player.AddComponent<Player>();
		script.football = football;
		script.speed = 4;
		script.kickSFXList = new[] { new AudioClip { name = "kick1" }, new AudioClip { name = "kick2" } };
		player.AddComponent<Animation>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<Renderer>();

		return (GameObject)GameObject.Instantiate(player, new Vector3(5, 0, script.shootPosZ - 4), Quaternion.identity);
	}

	static void Main(string[] args)
	{
		SetUpScene(args.Length > 0 && args[0] == "sound");
		for (int frame = 1; frame <= 6 * 60; frame++)
		{
			Engine.Frame(1 / 60f);
			if (frame % 60 == 0)
				System.Console.WriteLine($"{frame / 60} s: player at {Where("Player")}, ball at {Where("Football")}");
		}
	}

	static string Where(string tag)
	{
		GameObject found = GameObject.FindWithTag(tag);
		return found == null ? "(gone)" : $"{found.transform.position} alpha {found.renderer.material.color.a:F2}";
	}
}
