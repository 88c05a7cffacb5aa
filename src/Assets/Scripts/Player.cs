/*
 * Drives the Cart at a fixed horizontal speed, with a jump that works only while touchingColliders
 * holds a block. It restarts the scene on a fast fall, counts jumps and stores per-mode records in
 * PlayerPrefs. It also draws the score labels. In hardcore mode, device tilt turns the body.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public int speed;
	bool canJump = true;
	public int jumpForce;
	/// <summary>
	/// Seconds after a jump before another jump can fire.
	/// </summary>
	float cantJumpTimerMax = 0.05f;
	int points = 0;
	RaycastHit2D hit;
	bool hasTouched = false;
	float cantJumpTimer = 0;
	public GUISkin guiSkin;
	bool showLeaderboards = false;
	float pTimeScale; //Previous time scale
	/// <summary>
	/// Filled and emptied by Cube collision callbacks; Count &gt; 0 means the Cart is grounded.
	/// </summary>
	public System.Collections.ArrayList touchingColliders = new System.Collections.ArrayList();
	/// <summary>
	/// Tilt read from the accelerometer each frame; only z steers the body.
	/// </summary>
	Vector3 deviceDir = new Vector3();
	void Awake () {
	}
	void Start () {
		
		rigidbody2D.velocity = new Vector2(speed, 0);
		PlayerPrefs.SetInt ("Hardcore mode", 0);
		if(PlayerPrefs.GetInt("Hardcore mode", 0) == 0)//If not hardcore mode
		{
			rigidbody2D.fixedAngle = true;
		}
		Input.gyro.updateInterval = 0.01f;

	}
	// Update is called once per frame
	void Update () 
	{
		deviceDir.x = -Input.acceleration.y;
		deviceDir.z = Input.acceleration.x;
		if(showLeaderboards)
		{
			return;
		}
		if(Input.touchCount > 0)
		{
			hasTouched = true; 
		}

		//So player does not get stuck on walls, starts
		if(rigidbody2D.velocity.x == 0)
		{
			// Zero horizontal speed means the Cart is blocked, so it is shifted 0.1 units forward.
			transform.position = new Vector2(transform.position.x+0.1f, transform.position.y);
		}
		//So player does not get stuck on walls, ends	



		if(!(hit.collider != null && hit.collider.gameObject.tag == "Collider"))
		{
		//Noob mode start
			if(rigidbody2D.velocity.y < Physics2D.gravity.y * rigidbody2D.gravityScale *2)
			{
				Application.LoadLevel(0);
			}
		//Noob mode end
		}

		// Horizontal speed is reset every frame so collisions cannot slow the Cart; vertical speed
		// is kept.
		rigidbody2D.velocity = new Vector2(speed, rigidbody2D.velocity.y);
		GameObject.Find ("Background").transform.position = transform.position + new Vector3(35, 0, 2);
		

		// A held key or touch repeats the jump once the timer passes, but only while a block is
		// registered.
		if(Time.timeSinceLevelLoad > cantJumpTimer && touchingColliders.Count > 0 && (Input.GetAxisRaw("Jump") == 1 || Input.touchCount > 0))
		{
            	    canJump = false;
					rigidbody2D.AddForce(Vector2.up * jumpForce * rigidbody2D.gravityScale);
					if(PlayerPrefs.GetInt("Hardcore mode", 0) == 1)//If hardcore mode
					{
						rigidbody2D.AddForceAtPosition(Vector2.up * jumpForce * rigidbody2D.gravityScale*0.0001f,transform.position + new Vector3(1, -1, 0));

					}
					// With a 0.05 cooldown, a jump at 3.00 seconds blocks the next until after
					// 3.05.
					cantJumpTimer = Time.timeSinceLevelLoad + cantJumpTimerMax;
				//Noob mode start
					if(transform.position.x > 53)
					{
					points +=1;
						if(points > PlayerPrefs.GetInt("Noob points", 0) && PlayerPrefs.GetInt("Hardcore mode", 0) == 0)//Noob mode points
						{
							PlayerPrefs.SetInt("Noob points", points);
						}
						else if(points > PlayerPrefs.GetInt("Harcore points", 0) && PlayerPrefs.GetInt("Hardcore mode", 0) == 1)//Hardcore mode points
						{
							PlayerPrefs.SetInt("Harcore points", points);
						}
					}
				//Noob mode end
		}
		else if(Input.GetAxisRaw("Jump") == 0 || (Input.touchCount == 0 && hasTouched))
		{

  				canJump = true;

		}
		if(PlayerPrefs.GetInt ("Hardcore mode") == 1)//Hardcore mode start
		{
			float force = 8;
			if(deviceDir.z > 0)
			{
				// The two forces point opposite ways at points two units apart, so they turn the
				// body without lifting it. A tilt z of 0.5 gives 4 units each.
				rigidbody2D.AddForceAtPosition(-Vector2.up * force * deviceDir.z, transform.position + new Vector3(1, 1, 0));
				rigidbody2D.AddForceAtPosition(Vector2.up * force * deviceDir.z, transform.position + new Vector3(-1, 1, 0));
			}
			else
			{
				rigidbody2D.AddForceAtPosition(-Vector2.up * force * -deviceDir.z, transform.position + new Vector3(-1, 1, 0));
				rigidbody2D.AddForceAtPosition(Vector2.up * force * -deviceDir.z, transform.position + new Vector3(1, 1, 0));
			}
		}//Hardcore mode end
	}

	void OnGUI()
	{
		GUI.skin = guiSkin;
		if(points > 50)
		{
			// Past 50 jumps the game freezes, which also stops Survival from speeding up time.
			Time.timeScale = 0;
			GUI.Label(new Rect(0,Screen.height/2, 99999, 99999), "BUY FULL GAME TO CONTINUE SCORE AND UNLOCK HARDCORE MODE!");
		}
		GUI.Label (new Rect(0, 0, 99999, 99999), "Record Jumps (Noob mode): " + PlayerPrefs.GetInt("Noob points", 0));
		GUI.Label (new Rect(0, 25, 99999, 99999), "Record Jumps (Harcore mode): " + PlayerPrefs.GetInt("Harcore points", 0));
		GUI.Label (new Rect(0, 50, 99999, 99999), "Jumps: " + points);
	}
	void FailToReportScore(bool isTrue)
	{
	}
	void FailToLoadScores(UnityEngine.SocialPlatforms.IScore[] scores)
	{
		Debug.Log (scores[0]);
		// Draws one box per score in a single row, inset 100 pixels from each screen edge.
		GUILayout.BeginArea(new Rect(100, 100, Screen.width-200, Screen.height-200));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		for(int i = 0; i < scores.Length; i++)
		{
			Debug.Log (scores.Length);
			GUILayout.Box("Score: " + scores[i].value);
		}
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
