/*
 * On the char_select scene, reads the first touch and turns a horizontal swipe longer than
 * minSwipeDistX screen pixels into a character toggle.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour
{
	// this script is used to detect swipes
		
	public float minSwipeDistX;
	
	void Update() {
		if (Application.loadedLevelName == "char_select" && Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;
			case TouchPhase.Ended:
				Vector3 newPos = new Vector3(touch.position.x, 0, 0);
				Vector3 origPos = new Vector3(startPos.x, 0, 0);
				float swipeDist = (newPos - origPos).magnitude;
				if (swipeDist > minSwipeDistX) {
					// A rightward swipe calls LeftToggle and a leftward swipe calls RightToggle;
					// vertical movement is ignored.
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					if (swipeValue > 0) {
						MenuCalls.Instance.LeftToggle();
					} else if (swipeValue < 0) {
						MenuCalls.Instance.RightToggle();
					}
				}
				break;
			}
		}
	}
	
	private bool swipeRight;
	private bool swipeLeft;
	private Vector2 startPos;
}
