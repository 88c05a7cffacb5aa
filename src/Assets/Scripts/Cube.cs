/*
 * Builds the ground out of single blocks and tells the Cart's Player which blocks it is standing
 * on. When the Cart's box or circle collider touches a block from above, the block adds its own
 * collider to Player.touchingColliders, and removes it when contact ends. Player treats a
 * non-empty list as being grounded.
 */
using UnityEngine;

public class Cube : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		// Contact with any polygon collider reloads the first scene, restarting the run.
		if(coll.collider.GetType() == typeof(PolygonCollider2D))
		{
			Application.LoadLevel(0);
		}
		else if(coll.gameObject.name == "Cart")
		{ 
			// A block below the Cart's centre counts as ground; side or underside hits add
			// nothing.
			if(transform.position.y < coll.collider.gameObject.transform.position.y)
	
				{
					if(coll.collider.GetType() == typeof(BoxCollider2D) || coll.collider.GetType() == typeof(CircleCollider2D))
					{
				coll.gameObject.GetComponent<Player>().touchingColliders.Add(collider2D);
           		}
			}
		}
		
	}
	void OnCollisionExit2D(Collision2D coll)
	{
		if(coll.gameObject.name == "Cart")
		{			
			// The Contains check keeps a contact that never registered, such as a side hit, from
			// being removed.
			if(coll.gameObject.GetComponent<Player>().touchingColliders.Contains(this.collider2D))
			{
				if(coll.collider.GetType() == typeof(BoxCollider2D) || coll.collider.GetType() == typeof(CircleCollider2D))
				{
				coll.gameObject.GetComponent<Player>().touchingColliders.Remove(collider2D);
	       		}
		}
		}
	}
}
