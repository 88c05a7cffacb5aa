/*
 * Keeps this object 35 units ahead of the Cart and speeds up game time each frame unless paused.
 * It builds random block platforms until the generated edge is 100 units past the Cart.
 */
using UnityEngine;

public class Survival : MonoBehaviour {
	public float timeSpeedUpRate;
	public GameObject cube;
	GameObject go;
	int platformStartX = 50;
	int platformHeight = 0;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = GameObject.Find("Cart").transform.position + new Vector3(35, 0, -10);
		if(Time.timeScale > 0)
		{
			Time.timeScale += timeSpeedUpRate;
		}
		int x;
		while(Mathf.Abs(platformStartX - GameObject.Find("Cart").transform.position.x) < 100)
		{
			int platformWidth = Mathf.RoundToInt(Random.Range(20, 35));
			// The int overloads of Random.Range exclude the maximum, so width is 20–34, height
			// change -3 to 2, and gap 5–19.
			platformHeight += Mathf.RoundToInt(Random.Range(-3, 3));
			platformStartX += Mathf.RoundToInt(Random.Range(5, 20));
			// With the edge at 50 and a gap of 10, blocks fill x = 60 up to 60 + width - 1, and
			// the edge moves to 60 + width.
			for(x = platformStartX; x < platformStartX + platformWidth; x++)
			{
				Instantiate(cube, new Vector2(x, platformHeight), Quaternion.identity);
			}
			platformStartX += platformWidth;
		}
	}
}
