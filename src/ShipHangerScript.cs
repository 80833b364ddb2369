using UnityEngine;

/// <summary>
/// On child 0 of a hangar ship: "exit" flies the ship off and removes it once out of view;
/// "rotate" turns it once around its vertical axis.
/// </summary>
public class ShipHangerScript : MonoBehaviour {

	public string status;
	public float ExitSpeed = 100;
	public float ExitDistance = 100;
	public float RotateSpeed = 360;
	private float Travelled;
	private float Angle;

	public void Update () {
		if (status == "exit") {
			transform.Translate(0, 0, ExitSpeed * Time.deltaTime);
			Travelled += ExitSpeed * Time.deltaTime;
			if (Travelled > ExitDistance)
				Destroy(transform.parent.gameObject);
		}else if (status == "rotate") {
			Angle += RotateSpeed * Time.deltaTime;
			if (Angle >= 360) {
				Angle = 0;
				status = "";
			}
			transform.localRotation = Quaternion.Euler(0, Angle, 0);
		}
	}
}
