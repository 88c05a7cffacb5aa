// Does the engine's part: builds level 0 in code and runs a frame a line of input.
using UnityEngine;

public static class Program {
	public static void Main() {
		Level0();
		string line;
		// Each line of standard input drives one frame, and the loop ends when input runs out.
		for(int frame = 1; (line = System.Console.ReadLine()) != null; frame++) {
			// Keys are rebuilt for every line, so Jump counts as held only on lines that contain
			// "jump".
			Input.axes.Clear();
			if(line.Contains("jump")) Input.axes.Add("Jump");
			Input.touchCount = line.Contains("touch") ? 1 : 0;
			// Logs on a frame that has just reloaded a level, and on every 50th frame (50, 100,
			// ...).
			if(Application.Frame() | frame % 50 == 0) {
				// Looked up each time, because a reload replaces the Cart object with a new one.
				var cart = GameObject.Find("Cart").transform.position;
				Debug.Log($"{frame}: cart {cart.x:F1} {cart.y:F1}, time {Time.timeScale:F3}, {Application.scene.FindAll(g => g.name == "Cube").Count} cubes | {string.Join(" | ", GUI.labels)}");
			}
		}
	}
	public static void Level0() {
		Application.levels = new System.Action[] { Level0 };
		var cube = new GameObject("Cube");
		cube.AddComponent<Cube>();
		cube.AddComponent<BoxCollider2D>();
		// The template is taken out of the scene, so only its 50 copies, at x 0 to 49, form the
		// floor.
		Application.scene.Remove(cube);
		for(int x = 0; x < 50; x++) Object.Instantiate(cube, new Vector2(x, 0), Quaternion.identity);
		new GameObject("Background");
		var survival = new GameObject("Main Camera").AddComponent<Survival>();
		survival.timeSpeedUpRate = 0.0001f;
		survival.cube = cube;
		var cart = new GameObject("Cart");
		cart.transform.position = new Vector2(2, 1.5f);
		var player = cart.AddComponent<Player>();
		player.speed = 10;
		player.jumpForce = 500;
		cart.AddComponent<Rigidbody2D>();
		cart.AddComponent<PolygonCollider2D>().size = new Vector2(3, 1);
		cart.AddComponent<CircleCollider2D>().offset = new Vector2(-1, -0.5f);
		cart.AddComponent<CircleCollider2D>().offset = new Vector2(1, -0.5f);
	}
}
