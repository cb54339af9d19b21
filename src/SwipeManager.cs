/*
 * Detects single-touch swipes. Each frame checkSwipe clears swipeX and swipeY, then sets them only
 * on the frame a touch ends far enough from where it began.
 */
using System;
using UnityEngine;

[Serializable]
public class SwipeManager : MonoBehaviour
{
	private Vector2 lastTouchPos;
	private Vector2 firstTouchPos;
	private bool swipeX;
	private bool swipeY;
	private float swipeDistX;
	private float swipeDistY;

	public virtual void Start()
	{
		swipeX = false;
		swipeY = false;
		// Each threshold is an eighth of a screen side; Screen.width / 2 is integer division, so a
		// 1025-pixel width gives 512 * 0.25 = 128 pixels.
		swipeDistX = Screen.width / 2 * 0.25f;
		swipeDistY = Screen.height / 2 * 0.25f;
	}

	public virtual void checkSwipe()
	{
		swipeX = false;
		swipeY = false;
		var touches = Input.touches;

		for (var index = 0; index < touches.Length; ++index)
		{
			// Both branches break out of the loop, so only the first touch that began or ended
			// this frame is handled.
			if (touches[index].phase == TouchPhase.Began)
			{
				firstTouchPos = touches[index].position;
				lastTouchPos = firstTouchPos;
				swipeX = false;
				swipeY = false;
				break;
			}

			if (touches[index].phase == TouchPhase.Ended)
			{
				var distX = Mathf.Abs(touches[index].position.x - firstTouchPos.x);
				var distY = Mathf.Abs(touches[index].position.y - firstTouchPos.y);

				if (distX > swipeDistX)
					swipeX = true;

				if (distY > swipeDistY)
					swipeY = true;

				lastTouchPos = touches[index].position;
				break;
			}
		}
	}

	public virtual void Update()
	{
		checkSwipe();
	}
}
