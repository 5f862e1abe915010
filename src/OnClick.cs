/*
 * Acts as a toggle switch whose public state other scripts read. Left clicks on layer 8 flip it.
 * When covered is set, the switch has a case that right clicks open and close, and left clicks
 * only flip it while the case is open. Sprites for the covered variant come from a four-entry
 * table indexed by case position and state.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClick : MonoBehaviour
{
	public bool state = true;

	public bool covered = false;
	private bool cover = true;
	private int current = 0;

	public Sprite on;
	public Sprite off;

	public Sprite case_down_ON;
	public Sprite case_down_OFF;
	public Sprite case_up_ON;
	public Sprite case_up_OFF;

	private Image image;

	/// <summary>
	/// Indexes 0 and 1 are closed with state on and off; 2 and 3 are open with state on and off.
	/// </summary>
	private Sprite[] caseSprites = new Sprite[4];

	// Use this for initialization
	void Start ()
	{
		image = gameObject.GetComponentsInChildren<Image> ()[0];

		caseSprites [0] = case_down_ON;
		caseSprites [1] = case_down_OFF;
		caseSprites [2] = case_up_ON;
		caseSprites [3] = case_up_OFF;

		if (covered) {
			if (state) {
				image.sprite = caseSprites [0];
			} else {
				image.sprite = caseSprites [1];
			}
		} else {
			if (state) {
				image.sprite = on;
			} else {
				image.sprite = off;
			}
		}
	}

	private void clicked (int button)
	{
		if (covered) {
			if (button == 0) {
				if (!cover) {
					if (state) {
						state = false;
						current = 3;
					} else {
						state = true;
						current = 2;
					}
				}
			}

			if (button == 1) {
				if (!cover) {
					Debug.Log("Covering");
					cover = true;
					if (state) {
						print ("ON");
						current = 0;
					} else {
						print ("OFF");
						current = 1;
					}
				} else if (cover) {
					cover = false;
					if (state) {
						current = 2;
					} else {
						current = 3;
					}
				}
			}
			Debug.Log(current);
			image.sprite = caseSprites[current];

		} else if (button == 0) {

			if (state) {
				state = false;
				image.sprite = off;	
			} else {
				state = true;
				image.sprite = on;
			}
		}

	}

	// Update is called once per frame
	void Update() {
		// Both buttons are checked every frame, so one frame can handle both a left and a right
		// click.
		string leftClick = ClickCheck.check (0, 8);
		string rightClick = ClickCheck.check (1, 8);
		if (leftClick.Equals (gameObject.name)) {
			clicked(0);

		}
		if (rightClick.Equals (gameObject.name)) {
			clicked(1);
		}

	}


}
