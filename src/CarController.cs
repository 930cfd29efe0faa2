/*
 * Drives a 2D car through a WheelJoint2D motor from two on-screen buttons. OnGUI turns touches and
 * GUI repeat buttons into forward and backward flags. FixedUpdate linecasts to the terrain to
 * decide whether the car is airborne. It then either tilts the body in the air or changes the
 * motor speed, plays dust particles, brakes on steep tilts and eases the motor toward zero. The
 * flags are cleared on every physics step where no GUI control is held, so input has to be re-sent
 * each frame.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
	public Rigidbody2D torqueTarget;
	public Texture btnFFTexture;
	public Texture btnBBTexture;
	public Transform groundCheckPoint;
	public ParticleSystem particleClay;
	public Transform centerOfMass;


	private JointMotor2D jointMotor;
	private WheelJoint2D[] wheelJoints;


	private bool isBtnForwardPressed;
	private bool isBtnBackwardPressed;
	public static int inAirTime = 0;
	private bool isInAir;
	
	private float slope;
	/// <summary>
	/// Motor speed is negative for forward. The clamps keep it between -7000 (forward) and 5000
	/// (backward).
	/// </summary>
	private float maxFwdSpeed = -7000f;
	private float maxBwdSpeed = 5000f;
    private float accelerationRate = 900f;
    private float decelerationRate = -200f;
    private float brakeSpeed = 600f;
	private float gravity = 9.81f;


void Start(){
	// Resets the time scale, which the finishing flag sets to 0, so that a restarted level runs.
	Time.timeScale = 1f;
	inAirTime = 0;
	particleClay.Stop();
	torqueTarget.centerOfMass = centerOfMass.transform.localPosition;
	wheelJoints = gameObject.GetComponents<WheelJoint2D>();
	// jointMotor is a struct copy, so every change has to be written back to wheelJoints[0].motor.
	// Only the first joint is motorised, but two WheelJoint2D components are required here.
	jointMotor = wheelJoints[0].motor;
	JointSuspension2D suspension = wheelJoints[0].suspension;
	suspension.angle = 90f;
	wheelJoints[0].suspension = suspension;
	JointSuspension2D suspension2 = wheelJoints[1].suspension;
	suspension2.angle = 90f;
	wheelJoints[1].suspension = suspension2;
}


void OnGUI()
{
    Rect Btn_Backward = new Rect(70, Screen.height - 250, 180, 180);
	Rect Btn_Forward = new Rect(Screen.width - 250, Screen.height - 250, 180, 180);
	
	foreach (Touch touch in Input.touches)
    {
        Vector2 tStorage = touch.position;
        // Touch positions start at the bottom-left and GUI rects at the top-left, so y is flipped
        // before hit testing.
        tStorage.y = Screen.height - tStorage.y;
		
        if (Btn_Backward.Contains(tStorage))
        {
            isBtnBackwardPressed = true;
            isBtnForwardPressed = false;
        }
			
        if (Btn_Forward.Contains(tStorage))
        {
            isBtnForwardPressed = true;
            isBtnBackwardPressed = false;
        }
    }
	
	if (!UISceneManager.isPauseDialogShowing) {
		GUI.backgroundColor = Color.clear;
		Color guiColor = GUI.color;
		if (isBtnBackwardPressed) {
			guiColor.a = 0.7f;
			GUI.color = guiColor;
		} else {
			guiColor.a = 0.4f;
			GUI.color = guiColor;
		}
		if (GUI.RepeatButton(Btn_Backward, btnBBTexture)) {
			isBtnBackwardPressed = true;
			isBtnForwardPressed = false;
		}
			
		if (isBtnForwardPressed){
			guiColor.a = 0.7f;
			GUI.color = guiColor;
		} else {
			guiColor.a = 0.4f;
			GUI.color = guiColor;
		}
		if (GUI.RepeatButton(Btn_Forward, btnFFTexture)) {
			isBtnBackwardPressed = false;
			isBtnForwardPressed = true;
		}
	}
}


void FixedUpdate(){
	Debug.DrawLine(transform.position, groundCheckPoint.position, Color.red);
	// Only the myTerrain layer counts as ground. If nothing on that layer lies between the car and
	// groundCheckPoint, the car is in the air.
	bool groundHit = Physics2D.Linecast(transform.position, groundCheckPoint.position, 1 << LayerMask.NameToLayer("myTerrain"));
	isInAir = !groundHit;
	if (isInAir == true)
	{
		// Counts consecutive physics steps spent airborne.
		inAirTime++;
		GetComponent<Rigidbody2D>().gravityScale = 0.1f;
	}
	else
	{
		inAirTime = 0;
		GetComponent<Rigidbody2D>().gravityScale = 0.7f;
	}
	slope = transform.localEulerAngles.z;
	// Euler z runs from 0 to 360. Folding it into -180 to 180 gives a signed tilt; for example,
	// 350 becomes -10.
	if (slope >= 180f)
	{
	slope -= 360f;
	}
	if ((slope > -90f) && (slope < 90f))
	{
	// Follows the slope alone, from the 900 base: 450 on level ground, 750 at slope 30.
	accelerationRate = (Mathf.Abs(slope) * 900f / 90) + 450f;
	}
	if (isBtnBackwardPressed)
	{
		if (isInAir == true)
		{
			ForceRotationOnAir(-0.7f);
		}
		else
		{
			moveTheCarByElmevo(-1f);
		}
	}
	else if (isBtnForwardPressed)
	{
		if (isInAir == true)
		{
			ForceRotationOnAir(0.7f);
		}
		else
		{
			moveTheCarByElmevo(1f);
		}
	}
	if (isBtnForwardPressed)
	{
		if ((Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) < 5f) && !isInAir)
		{
			if (!particleClay.isPlaying)
			{
				particleClay.Play();
			}
		}
		else 
		{
			if (!particleClay.isStopped)
			{
				particleClay.Stop();
			}
		}
	}
	else 
	{
			if (!particleClay.isStopped)
			{
				particleClay.Stop();
			}
	}
	// A tilt between 65 and 120 degrees brakes the motor toward zero before the idle easing runs.
	if ((slope > 65) && (slope < 120))
	{
	 applyBreakToTheCarByElmevo();
	}
	stopCarWhenNoUserInput(isInAir);
		
	// hotControl is 0 when no GUI control is held, so releasing a button stops the input on the
	// next step.
	if (GUIUtility.hotControl == 0)
	{
	    isBtnForwardPressed = false;
	    isBtnBackwardPressed = false;
	}
}


void useTorque(float rotationSpeed, int direction)
{
	torqueTarget.AddTorque(torqueTarget.mass * rotationSpeed * direction);
}


void ForceRotationOnAir(float myValue)
{
	// Rotates the transform directly by the given degrees each step, outside the physics solver.
	transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + myValue);
}


void moveTheCarByElmevo(float direction)
{
	UISceneManager.isCarStarted = true;
	// On level ground, with accelerationRate 450 and a 0.02 s step, forward changes the speed by 9
	// per step, e.g. from 0 to -9. The sine term adds gravity × sin(slope) × 10 against the
	// throttle; at slope 30 that is 49.05, or about 0.98 per step.
	jointMotor.motorSpeed = Mathf.Clamp((jointMotor.motorSpeed - ((direction * accelerationRate) - gravity * Mathf.Sin(slope * 3.1415927f / 180f) * 10f) * Time.deltaTime), maxFwdSpeed, maxBwdSpeed);
	wheelJoints[0].motor = jointMotor;
}


void stopCarWhenNoUserInput(bool isCarInAir)
{
	if (!isCarInAir){
		// This runs on every grounded step, even after throttle. A negative speed gains (200 +
		// slope term) × dt and is capped at 0, so at slope 0 with a 0.02 s step, -100 becomes -96
		// without flipping to reverse. The positive branch mirrors this.
		if ((jointMotor.motorSpeed < 0f) || ((jointMotor.motorSpeed == 0f) && (slope < 0f))){
			jointMotor.motorSpeed = Mathf.Clamp((jointMotor.motorSpeed - ((decelerationRate) - gravity * Mathf.Sin(slope * 3.1415927f / 180f) * 80f) * Time.deltaTime) , maxFwdSpeed, 0f);
		}
        else if ((jointMotor.motorSpeed > 0f) || ((jointMotor.motorSpeed == 0f) && (slope > 0f))){
			jointMotor.motorSpeed = Mathf.Clamp((jointMotor.motorSpeed - ((-decelerationRate) - gravity * Mathf.Sin(slope * 3.1415927f / 180f) * 80f) * Time.deltaTime), 0f, maxBwdSpeed);
		}
	}
	// The motor is written back even in the air, where its speed is left unchanged.
	wheelJoints[0].motor = jointMotor;
}


void applyBreakToTheCarByElmevo(){
	if (jointMotor.motorSpeed > 0f){
		// Removes 600 × dt per step, which is 12 at 0.02 s. The clamp stops the speed at 0 instead
		// of letting it cross over.
		jointMotor.motorSpeed = Mathf.Clamp((jointMotor.motorSpeed - brakeSpeed * Time.deltaTime),0f, maxBwdSpeed);
	}
    else if (jointMotor.motorSpeed < 0f){
		jointMotor.motorSpeed = Mathf.Clamp((jointMotor.motorSpeed + brakeSpeed * Time.deltaTime),maxFwdSpeed, 0f);
	}
	wheelJoints[0].motor = jointMotor;
}
}
