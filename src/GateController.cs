/*
 * Slides a pair of gate doors open when an object whose name contains Ship enters its trigger.
 * Update eases the local x of each door toward its open or closed value with SmoothDamp over about
 * 1.5 seconds. Any GateFunction other than open or close leaves the doors where they are.
 */
using UnityEngine;

public class GateController : MonoBehaviour {
	
	public Transform LeftDoor;
	public Transform RightDoor;
	/// <summary>
	/// These door x targets are in local space, relative to the gate.
	/// </summary>
	private float LeftClosedPosition = -9.461102F;
	private float LeftOpenPosition = -52.60259F;
	private float RightClosedPosition = 40.95886F;
	private float RightOpenPosition = 83.78848F;
	public bool IsGateClosed;
	public string GateFunction;
	private float smoothTime = 1.5F;
	/// <summary>
	/// SmoothDamp updates these velocities through ref and they carry over between frames, so they
	/// must be fields; they start at 5, not at rest.
	/// </summary>
	private float lvelocity = 5.0F;
	private float rvelocity = 5.0F;
	public float LeftPosition;
	public float RightPosition;
	// Use this for initialization
	public void Start ()  {
	
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (GateFunction == "open"){
		LeftPosition = Mathf.SmoothDamp(LeftDoor.localPosition.x, LeftOpenPosition, ref lvelocity, smoothTime);
			LeftDoor.localPosition = new Vector3(LeftPosition, LeftDoor.localPosition.y, LeftDoor.localPosition.z );
			
				RightPosition = Mathf.SmoothDamp(RightDoor.localPosition.x, RightOpenPosition, ref rvelocity, smoothTime);
			RightDoor.localPosition = new Vector3(RightPosition, RightDoor.localPosition.y, RightDoor.localPosition.z );
		}else if (GateFunction == "close"){
			
			LeftPosition = Mathf.SmoothDamp(LeftDoor.localPosition.x, LeftClosedPosition, ref lvelocity, smoothTime);
			LeftDoor.localPosition = new Vector3(LeftPosition, LeftDoor.localPosition.y, LeftDoor.localPosition.z );
			
				RightPosition = Mathf.SmoothDamp(RightDoor.localPosition.x, RightClosedPosition, ref rvelocity, smoothTime);
			RightDoor.localPosition = new Vector3(RightPosition, RightDoor.localPosition.y, RightDoor.localPosition.z );
			
		}//CloseGates
		
			
		
	}//Update
	
	public void OnTriggerEnter(Collider other){
		if (other.transform.name.Contains("Ship"))
			GateFunction = "open";
		
	}
	
	public void Main(){}
	
}
