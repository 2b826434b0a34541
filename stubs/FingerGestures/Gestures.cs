// Stand-in for FingerGestures: a tap or swipe is a gesture object sent with SendMessage to the object
// the gesture started on, then to the main camera's object.
using UnityEngine;

public enum GestureRecognitionState { Started, Ended }

public class Gesture
{
	public GameObject StartSelection;
	public GestureRecognitionState State = GestureRecognitionState.Ended;
}

public class TapGesture : Gesture { }

public class SwipeGesture : Gesture
{
	public FingerGestures.SwipeDirection Direction;
}

public class DragGesture : Gesture
{
	public Vector2 DeltaMove;
}

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down, UpRight, UpLeft, DownRight, DownLeft }

	public static void Tap(GameObject on) { Send("OnTap", new TapGesture { StartSelection = on }); }

	public static void Swipe(SwipeDirection direction) { Send("OnSwipe", new SwipeGesture { Direction = direction }); }

	static void Send(string message, Gesture gesture)
	{
		Camera main = Camera.main;
		if (gesture.StartSelection && (!main || gesture.StartSelection != main.gameObject))
			gesture.StartSelection.SendMessage(message, gesture);
		if (main) main.gameObject.SendMessage(message, gesture);
	}
}
