/*
 * Slides an object horizontally between two offsets relative to its parent, and switches its
 * destination when it is clicked on layer 5.
 */
using UnityEngine;

public class HideScript : MonoBehaviour
{
	public bool opened;
	public int openX;
	public int openY;
	private Vector2 open;

	public int closeX;
	public int closeY;
	private Vector2 close;

	public int speed = 1;

	private Vector2 target;
	// Use this for initialization
	void Start ()
	{
		open = new Vector2 (openX, openY);
		close = new Vector2 (closeX, closeY);
		if (opened) {
			target = open;
		} else {
			target = close;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Clicks are only accepted once the offset exactly equals the target; while travelling,
		// each frame calls move instead.
		if (((Vector2) gameObject.transform.position) - ((Vector2)gameObject.transform.parent.position) == target) {
			string check = ClickCheck.check (0, 5);
			if (check.Equals (gameObject.name)) {
				if (opened) {
					target = close;
					opened = false;
				} else {
					target = open;
					opened = true;
				}
			}
		}
		else {
			move ();
		}
	}

	private void move() {

		Vector2 loc = gameObject.transform.position;

		loc -= (Vector2) gameObject.transform.parent.position;

		// Steps speed units per frame along x only; the y of the offset is left unchanged.
		if (loc.x > target.x) {
			loc.x -= speed;
		} else if (loc.x < target.x) {
			loc.x += speed;
		}

		loc += (Vector2) gameObject.transform.parent.position;

		gameObject.transform.position = loc;

	}
}
