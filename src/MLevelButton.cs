/*
 * Level-select button that, on start, shows or hides its star sprites from the global useStars
 * setting and sizes its 2D collider to its sprite's bounds.
 */
using UnityEngine;

public class MLevelButton : MButton {

	public BoxCollider2D collider;
	public MStar[] stars = new MStar[3];
	// Use this for initialization
	public override void Start () {
		base.Start ();
		showStar ();
		collider.size = new Vector2(GetComponent<SpriteRenderer>().sprite.bounds.size.x, GetComponent<SpriteRenderer>().sprite.bounds.size.y);
	}

	public void SetStars(int max)
	{
		// Enables only the first max stars; stars at or past max keep their current state, and a
		// max above the array length enables all of them.
		for (int i = 0; i < stars.Length; ++i)
		{
			if(i < max)
			{
				stars[i].enabled = true;
			}
		}
	}

	private void showStar()
	{
		if(MApplication.instance.useStars)
		{
			for (int i = 0; i < stars.Length; ++i)
			{
				stars[i].renderer.enabled  = true;
			}
		}
		else
		{
			for (int i = 0; i < stars.Length; ++i)
			{
				 stars[i].renderer.enabled  = false;
			}
		}
	}
}
