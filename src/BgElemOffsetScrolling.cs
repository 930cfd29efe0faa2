using UnityEngine;

/// <summary>
/// Scrolls a background texture by offsetting its material from the camera position instead of
/// moving the object.
/// </summary>
public class BgElemOffsetScrolling : MonoBehaviour
{		
	// Scrolling speed
	public float scrollSpeed = 0.2f;	
	
	public bool  isHorizontalScroll = false;	
	public bool  isVerticalScroll = false;	
	
	// The object (preferably a camera + its script) which provide's your scrolling's axis and scroll speed.
	public Camera BGCamera;

	private GameObject thisGameObj;	
	private Transform camTransform;	
	private Material textureMaterial;		
	
	// Automatically called by Unity when the project starts. Used to define the starting values for our variables.
	void Awake()
	{
		thisGameObj = this.gameObject;
	}
	/// <summary>
	/// The checks below only log; FixedUpdate still reads camTransform and textureMaterial, so both
	/// the material and BGCamera must be assigned.
	/// </summary>
	void Start ()
	{
		// If there's no material present, the script won't do anything. This will check for a presence of a material. If a material is present, it'll work with it.
		if ((bool) thisGameObj.GetComponent<Renderer> ().material == false)
			Debug.LogError ("There is no texture attached. Please assign one in the inspector.");
		else
			textureMaterial = thisGameObj.GetComponent<Renderer> ().material;
		
		// If there's no camera present, the script won't do anything. This will check for a presence of a camera. We'll also define several variables.		
		if((bool) BGCamera == false)
			Debug.LogError("There is no camera attached. Please assign one in the inspector.");
		else
		{
			camTransform = BGCamera.transform;
			// The camera's starting height, used as the base for the vertical offset in
			// FixedUpdate.
			yAxisValue = camTransform.localPosition.y;
		}
	}
	
	void FixedUpdate ()
	{
		float yAxis = camTransform.localPosition.y;
		// Vertical drift from the start height, pulled 0.01 toward zero; the scroll vector below
		// uses only x and z.
		float curYAxis = yAxis - yAxisValue;
		if(curYAxis > 0) {
			curYAxis -= 0.01f;
		}
		else if(curYAxis < 0) {
			curYAxis += 0.01f;
		}
		// Offset is camera position times scrollSpeed, e.g. x 10 at 0.2 gives 2, which wraps to a
		// repeat of the texture.
		Vector3 scroll = new Vector3(camTransform.localPosition.x * scrollSpeed, 0, camTransform.localPosition.z * scrollSpeed);
		textureMaterial.SetTextureOffset ("_MainTex", scroll);
	}

	private float yAxisValue;
}
