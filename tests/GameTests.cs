/*
 * Runs level 0 under the stub player loop and checks driving, the camera, jumping, level reloads
 * and the stored jump records. The stub keeps the scene, time scale and keys in static fields, so
 * the constructor resets them and builds a fresh level before each test. Loaded steps frames and
 * reports whether a level was reloaded. TakeOutCamera removes the Main Camera object so its
 * scripts stop running, and hands back the cube template held by its Survival script.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	GameObject cart;
	public GameTests() {
		Application.scene.Clear();
		Time.timeScale = 1;
		Input.axes.Clear();
		Program.Level0();
		cart = GameObject.Find("Cart");
	}
	/// <summary>
	/// Stops at the first frame that reloads a level, so Loaded(400) is true only if a reload
	/// happens within 400 frames.
	/// </summary>
	static bool Loaded(int frames) { for(int i = 0; i < frames; i++) if(Application.Frame()) return true; return false; }
	static GameObject TakeOutCamera() {
		var camera = GameObject.Find("Main Camera");
		Application.scene.Remove(camera);
		return camera.GetComponent<Survival>().cube;
	}

	[Fact]
	public void CartDrivesAndCameraLaysPlatformsAhead() {
		Loaded(10);
		var p = cart.transform.position;
		Assert.Equal(4, p.x, 2);
		Assert.Equal(p + new Vector3(35, 0, 2), GameObject.Find("Background").transform.position);
		Assert.Equal(p + new Vector3(35, 0, -10), GameObject.Find("Main Camera").transform.position);
		Assert.True(Time.timeScale > 1);
		Assert.Contains(Application.scene, g => g.transform.position.x > 50);
	}

	[Fact]
	public void StuckCartIsNudgedForward() {
		cart.GetComponent<Player>().speed = 0;
		Loaded(2);
		Assert.Equal(2.2f, cart.transform.position.x, 3);
	}

	[Fact]
	public void JumpsPast53CountUntilTheTrialStopsTheGame() {
		var cube = TakeOutCamera();
		for(int x = 50; x < 1200; x++) Object.Instantiate(cube, new Vector2(x, 0), Quaternion.identity);
		Input.axes.Add("Jump");
		int jumps = 0;
		while(cart.transform.position.x < 53) if(!Loaded(1) && cart.GetComponent<Rigidbody2D>().velocity.y > 9.9f) jumps++;
		Assert.Equal(3, jumps);
		Assert.Contains("Jumps: 0", GUI.labels);
		for(int i = 0; i < 9000 && Time.timeScale > 0; i++) Application.Frame();
		Assert.Equal(new[] { "BUY FULL GAME TO CONTINUE SCORE AND UNLOCK HARDCORE MODE!", "Record Jumps (Noob mode): 51", "Record Jumps (Harcore mode): 0", "Jumps: 51" }, GUI.labels);
	}

	[Fact]
	public void FallingOffOrHittingACubeLoadsLevel0Again() {
		PlayerPrefs.SetInt("Noob points", 7);
		TakeOutCamera();
		Assert.True(Loaded(400));
		Assert.NotSame(cart, GameObject.Find("Cart"));
		Object.Instantiate(TakeOutCamera(), new Vector2(10, 1), Quaternion.identity);
		Assert.True(Loaded(50));
		Loaded(1);
		Assert.Contains("Record Jumps (Noob mode): 7", GUI.labels);
		Assert.Contains("Jumps: 0", GUI.labels);
	}

	[Fact]
	public void HardcoreModeStaysLocked() {
		PlayerPrefs.SetInt("Hardcore mode", 1);
		Loaded(1);
		Assert.Equal(0, PlayerPrefs.GetInt("Hardcore mode"));
		Assert.True(cart.GetComponent<Rigidbody2D>().fixedAngle);
	}
}
