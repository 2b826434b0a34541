/*
 * Moves the camera between five fixed stops, p1 to p4 and pEnd, driven by taps, swipes and the
 * Left/Right buttons. The current stop is tracked in the static CamPos ("Pos1" to "Pos5") and
 * Place (1 to 5). A left swipe or RightPos advances, while a right swipe or LeftPos goes back, and
 * the fifth stop requires MainGame.place[4]. Taps go to the Shop and ShopNew objects found in
 * Start whose GBase is the gesture's start object. ShopNew objects that weren't targeted get
 * NotTap or NotSwipe.
 */
using UnityEngine;
using DG.Tweening;
public class MoveCamera : MonoBehaviour {
	// Transform
	private Shop[] 	Shops;
	private ShopNew[] 	ShopsNew;
	// Gesture
	public static string 	CamPos = "Pos1";
	/// <summary>
	/// CamPos and Place must stay in step: CameraMove sets both, OnSwipe sets only CamPos, and a
	/// finished tap copies the number from CamPos back into Place.
	/// </summary>
	public static int		Place  = 1;
	public Transform 		p1,p2,p3,p4,pEnd;
	private bool 			moved;

	public float 			baseSpeed 			= 4;
	public float 			swipeVelocityScale 	= 0.001f;
	private Vector3 		StartPosation ;


	void Start () {
		Shops				= FindObjectsOfType<Shop> ();
		ShopsNew			= FindObjectsOfType<ShopNew> ();
	}



	//============================================
	void OnTap(TapGesture gesture) {

		StartPosation = transform.position;
		if(gesture.State == GestureRecognitionState.Ended) {
			// Re-derives Place from CamPos; after a swipe to "Pos3", a tap sets Place to 3, and an
			// unlisted CamPos leaves Place unchanged.
			switch(CamPos){
				case "Pos1":
				CamPos = "Pos1";
				Place  = 1;
				break;
				case "Pos2":
				CamPos = "Pos2";
				Place  = 2;
				break;
				case "Pos3":
				CamPos = "Pos3";
				Place  = 3;
				break;
				case "Pos4":
				CamPos = "Pos4";
				Place  = 4;
				break;
				case "Pos5":
				CamPos = "Pos5";
				Place  = 5;
				break;
				default:
					break;
			}
		}
		//----
		GameObject MainPoint 		= gesture.StartSelection;
		// Only Shops whose GBase is the tapped object are told about the tap.
		foreach(Shop Zone in Shops) {
			if(MainPoint == Zone.GBase) {
				Zone.OnTap(gesture);
			}
		}
		foreach(ShopNew Zone in ShopsNew) {
			if(MainPoint == Zone.GBase) {
				Zone.OnTap(gesture);
			}else{
				Zone.NotTap(gesture);
			}
		}

	}
	//===========================================
	void OnDrag( DragGesture gesture )
	{
		Debug.Log(gesture.DeltaMove);
		//----
		GameObject MainPoint 		= gesture.StartSelection;
		foreach(Shop Zone in Shops) {
			if(MainPoint == Zone.GBase) {
			}
		}
		foreach(ShopNew Zone in ShopsNew) {
			if(MainPoint == Zone.GBase) {
			}
		}
	}

	public void LeftPos() {
		MainGame.EffectUi = string.Empty;
		// The names are crossed: LeftPos sends "Right", which moves back toward p1 like a right
		// swipe, and RightPos sends "Left".
		CameraMove("Right");
		
	}
	public void RightPos() {
		MainGame.EffectUi = string.Empty;
		CameraMove("Left");
		
	}
	/// <summary>
	/// In Pos2 to Pos5, any value other than "Right" counts as forward, while Pos1 and the default
	/// branch need exactly "Left".
	/// </summary>
	private void CameraMove(string _i) {
		MainGame.EffectUi = string.Empty;
		switch(CamPos) {
			// Pos 1 =========================
			case "Pos1":
				if(_i == "Left") {
					// DOMove takes one second, but CamPos changes at once, so input during the
					// tween is planned from the target stop.
					transform.DOMove(p2.position,1f);
					CamPos = "Pos2";
					Place  = 2;
				}
				break;
			// Pos 2 ==============================
			case "Pos2":
				if(_i == "Right") {
					transform.DOMove(p1.position,1f);
					CamPos = "Pos1";
					Place  = 1;
				} else {
					transform.DOMove(p3.position,1f);
					CamPos = "Pos3";
					Place  = 3;
				}
				break;
			// Pos 3 =============================
			case "Pos3":
				if(_i == "Right") {
					transform.DOMove(p2.position,1f);
					CamPos = "Pos2";
					Place  = 2;
				} else {
					transform.DOMove(p4.position,1f);
					CamPos = "Pos4";
					Place  = 4;
				}
				break;
			// Pos 4 =============================
			case "Pos4":
				if(_i == "Right") {
					transform.DOMove(p3.position,1f);
					CamPos = "Pos3";
					Place  = 3;
				} else {
					// If place[4] is false, moving forward from Pos4 does nothing.
					if(MainGame.place[4]) {
						transform.DOMove(pEnd.position,1f);
						CamPos = "Pos5";
						Place  = 5;
					}
				}
				break;
			// Pos 5 ================
			case "Pos5":
				if(_i == "Right") {
					transform.DOMove(p4.position,1f);
					CamPos = "Pos4";
					Place  = 4;
				} else {
				}
				break;
			default:
				// For an unlisted CamPos, "Left" jumps to p2 and Place is left unchanged.
				if(_i == "Left") {
					transform.DOMove(p2.position,1f);
					CamPos = "Pos2";
				}
				break;
		}
	}



	void OnSwipe(SwipeGesture gesture)
	{
		MainGame.EffectUi = string.Empty;
		Debug.Log (gesture.Direction);
		//----
		switch(CamPos) {
			// Pos 1 =========================
			case "Pos1":
				// GetSwipeDirection turns diagonals into "Left" or "Right", and pure up or down
				// swipes into an empty string, which matches no branch.
				if( GetSwipeDirection(gesture.Direction) == "Left" ) {
					transform.DOMove(p2.position,1f);
					CamPos = "Pos2";
					// The selection is cleared only when the camera actually moves.
					ClearSelection();
				}
				break;
			// Pos 2 ==============================
			case "Pos2":
				if( GetSwipeDirection(gesture.Direction) == "Right" ) {
					transform.DOMove(p1.position,1f);
					CamPos = "Pos1";
					ClearSelection();
				} else if( GetSwipeDirection(gesture.Direction) == "Left" ) {
					transform.DOMove(p3.position,1f);
					CamPos = "Pos3";
					ClearSelection();
				}
				break;
			// Pos 3 =============================
			case "Pos3":
				if( GetSwipeDirection(gesture.Direction) == "Right" ) {
					transform.DOMove(p2.position,1f);
					CamPos = "Pos2";
					ClearSelection();
				} else if( GetSwipeDirection(gesture.Direction) == "Left" ) {
					transform.DOMove(p4.position,1f);
					CamPos = "Pos4";
					ClearSelection();
				}
				break;
			case "Pos4":
				if( GetSwipeDirection(gesture.Direction) == "Right" ) {
					transform.DOMove(p3.position,1f);
					CamPos = "Pos3";
					ClearSelection();
				} else if( GetSwipeDirection(gesture.Direction) == "Left" ) {
					if(MainGame.place[4]) {
						transform.DOMove(pEnd.position,1f);
						CamPos = "Pos5";
						ClearSelection();
					}
				}
				break;
			case "Pos5":
				if( GetSwipeDirection(gesture.Direction) == "Right" ) {
					transform.DOMove(p4.position,1f);
					CamPos = "Pos4";
					ClearSelection();
				} else {
				}
				break;
			default:
				if( GetSwipeDirection(gesture.Direction) == "Left") {
					transform.DOMove(p2.position,1f);
					CamPos = "Pos2";
					ClearSelection();
				}
				break;
		}
		//============================
		GameObject MainPoint 		= gesture.StartSelection;
		foreach(Shop Zone in Shops) {
			if(MainPoint == Zone.GBase) {
			}
		}
		foreach(ShopNew Zone in ShopsNew) {
			if(MainPoint == Zone.GBase) {
			}
		}
		//============================
		MainGame.EffectUi = string.Empty;
		foreach(ShopNew Zone in ShopsNew) {
			if(MainPoint != Zone.GBase) {
				// Every ShopNew not under the swipe's start object gets NotSwipe, whether or not
				// the camera moved.
				Zone.NotSwipe(gesture);
			}
		}
	}
	private void ClearSelection() {
		MainGame.EffectUi = string.Empty;
		SelectBase._base = null;
	}
	//===========================================
	public static string GetSwipeDirection(FingerGestures.SwipeDirection direction)
	{
		MainGame.EffectUi = string.Empty;
		switch( direction )
		{
		// UpRight and DownRight count as "Right", and their left-hand mirrors count as "Left".
		case FingerGestures.SwipeDirection.Right:		return "Right";
		case FingerGestures.SwipeDirection.UpRight:		return "Right";
		case FingerGestures.SwipeDirection.DownRight:	return "Right";
			
		case FingerGestures.SwipeDirection.Left:		return "Left";
		case FingerGestures.SwipeDirection.UpLeft:		return "Left";
		case FingerGestures.SwipeDirection.DownLeft:	return "Left";
			
		default:
			return string.Empty;
		}
	}
	//===========================================
	public static Vector3 GetSwipeDirectionVector( FingerGestures.SwipeDirection direction )
	{
		MainGame.EffectUi = string.Empty;
		switch( direction )
		{
		case FingerGestures.SwipeDirection.Up:			return Vector3.up;
		// Diagonals are halved sums; for example, UpRight gives (0.5, 0.5, 0), with a length of
		// about 0.707 rather than 1.
		case FingerGestures.SwipeDirection.UpRight:		return .5f * (Vector3.up + Vector3.right);
		case FingerGestures.SwipeDirection.Right:		return Vector3.right;
		case FingerGestures.SwipeDirection.DownRight:	return .5f * (Vector3.down + Vector3.right);
		case FingerGestures.SwipeDirection.Down:		return Vector3.down;
		case FingerGestures.SwipeDirection.DownLeft:	return .5f * (Vector3.down + Vector3.left);
		case FingerGestures.SwipeDirection.Left:		return Vector3.left;
		case FingerGestures.SwipeDirection.UpLeft:		return .5f * (Vector3.up + Vector3.left);

		default:
			// Any value outside the eight directions logs an error and returns the zero vector.
			Debug.LogError( "Unhandled swipe direction: " + direction );
			return Vector3.zero;
		}
	}
	public void Emit( FingerGestures.SwipeDirection direction, float swipeVelocity )
	{
		Vector3 v = GetSwipeDirectionVector( direction );
	}
}
