using UnityEngine;

/// <summary>
/// On the main camera: stays distance behind the target along wantedRotationAngle and height
/// above it, easing into both, and looks at the target.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 20;
	public float height = 6;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	public float wantedRotationAngle;

	public void LateUpdate () {
		if (target == null)
			return;
		float currentAngle = Mathf.LerpAngle(transform.eulerAngles.y, wantedRotationAngle, rotationDamping * Time.deltaTime);
		float currentHeight = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);
		Vector3 newPosition = target.position - Quaternion.Euler(0, currentAngle, 0) * Vector3.forward * distance;
		newPosition.y = currentHeight;
		transform.position = newPosition;
		transform.LookAt(target);
	}
}
