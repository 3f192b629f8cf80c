/*
 * Draws an on-screen steering wheel with OnGUI and turns it by touch. A touch that begins inside
 * the wheel's rect grabs the wheel by fingerId. While held, the change in the finger's angle
 * around the wheel centre is added to wheelAngle, clamped to ±maximumAngle. When released, the
 * wheel springs back to 0. Each frame the angle is published through the static SendVariable and
 * through num_to_send.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour {

	public float maximumAngle;
	public float wheelSize;
	public float wheelFreeSpeed = 200f;
	public Texture2D wheelTexture;

	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private float wheelAngle;
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	private Vector2 deltaPivot = Vector2.zero;
	private int touchId = -1;
	public static float SendVariable;
	 private Vector2 touchPosition;
	public float vSliderValue = 0.0F;
	public bool hand_side;
	public float num_to_send;

	// Use this for initialization
	void Start () {

		wheelBeingHeld = false;
		
		// Any inspector value of wheelSize is replaced here. The wheel is a square a quarter of
		// the screen width, placed bottom-right when hand_side is true and bottom-left otherwise.
		wheelSize = Screen.width/4;

		if(hand_side){
			wheelPosition = new Rect(Screen.width - wheelSize - 45, Screen.height - wheelSize - 50, wheelSize, wheelSize);
		}else{
			wheelPosition = new Rect(20,Screen.height - wheelSize - 50, wheelSize, wheelSize);
		}

		// wheelPosition uses GUI coordinates, where y grows downward. Touches use screen
		// coordinates, where y grows upward. The centre's y is therefore flipped so it can be
		// compared directly with touch.position.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0f;

	}
	
	public float GetAngle(){
		return wheelAngle;
	}
	
	
	
	// Update is called once per frame
	void Update () {

		SendVariable = wheelAngle/100;
		// num_to_send is the fraction of full lock, from -1 to 1. For example, with maximumAngle
		// 90 and wheelAngle 45, it is 0.5 and SendVariable is 0.45.
		num_to_send = wheelAngle/maximumAngle;
		
		if(wheelBeingHeld)
		{
			foreach (Touch touch in Input.touches) {
				if(touch.fingerId == touchId){
					
					touchPosition = touch.position;
					
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						wheelBeingHeld = false;
					}
				}
			}
			
			// Vector2.Angle is unsigned (0 to 180), so the side of the centre the finger is on
			// decides whether the change is added or subtracted. Within 20 px of the centre the
			// angle changes too sharply, so those touches are ignored. wheelTempAngle still
			// updates below.
			float angle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			if (Vector2.Distance(touchPosition, wheelCenter)> 20) {
				if (touchPosition.x > wheelCenter.x) {
					wheelAngle = wheelAngle+(angle-wheelTempAngle);
				} else {
					wheelAngle = wheelAngle-(angle-wheelTempAngle);
				}
			}
			
			if (wheelAngle > maximumAngle){
				wheelAngle = maximumAngle;
			}else if (wheelAngle < -maximumAngle){
				wheelAngle = -maximumAngle;
			}
			wheelTempAngle = angle;
			
			
		}else{
			
			foreach (Touch touch in Input.touches) {
				
				
				if(touch.phase == TouchPhase.Began){
					// The touch y is flipped here to test it against the GUI-space rect.
					if(wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))){
						wheelBeingHeld = true;
						
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			
			
			if(!Mathf.Approximately(0f, wheelAngle)){
				// The return speed is wheelFreeSpeed degrees per second. At 200 and 60 fps, each
				// frame removes about 3.3 degrees. Once that step would pass zero, the angle snaps
				// to exactly 0 instead of swinging past it.
				float angle = wheelFreeSpeed * Time.deltaTime;
				if(Mathf.Abs(angle) > Mathf.Abs(wheelAngle)){
					wheelAngle = 0f;
				}else if(wheelAngle > 0){
					wheelAngle -= angle;
				}else{
					wheelAngle += angle;
				}
			}	
			
		}
		
	}

	void OnGUI(){
		Matrix4x4 matrixBackup = GUI.matrix;

		// The GUI matrix is rotated about the wheel's centre for this one texture, then restored
		// so later GUI drawing is not rotated.
		GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);
		GUI.DrawTexture(wheelPosition, wheelTexture);

		GUI.matrix = matrixBackup;
	}
}
