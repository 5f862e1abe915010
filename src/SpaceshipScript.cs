using UnityEngine;

public class SpaceshipScript : MonoBehaviour
{
	private float rotation = 0f;

	public Sprite good;
	public Sprite bad;

	private SpriteRenderer sr;

	// Use this for initialization
	void Start ()
	{
		sr = gameObject.GetComponent<SpriteRenderer> ();
		sr.sprite = good;
	}

	// Update is called once per frame
	void Update ()
	{
		// Keeps rotating by the current amount each frame. This is zero until damage().
		gameObject.transform.Rotate (new Vector3 (0f, 0f, rotation));
	}

	public void damage()
	{
		sr.sprite = bad;
		// From now on, spins 0.05 degrees clockwise every frame.
		rotation = -0.05f;
	}
}
