using UnityEngine;

/// <summary>
/// A rocket: homes on its Target (a ship's root) and keeps that ship's alert up, or flies straight
/// and hits the first other ship in its path. An EMP (MovingAllowed false) or a laser ends it.
/// </summary>
public class RocketAI : MonoBehaviour {

	public Transform MyParent;
	public Transform Target;
	public Transform MyOwner;
	public Transform GameEngine;
	public bool ShootFront = true;
	public bool MovingAllowed = true;
	// Units per frame at 60 fps, faster than a ship on nitro (6).
	public float Speed = 10;
	public float HitDistance = 5;
	public float LifeTime = 5;
	private float EndTime;

	public void Start () {
		EndTime = Time.time + LifeTime;
	}

	public void Update () {
		if (MovingAllowed == false) {
			Destroyer();
			return;
		}
		float step = Speed * Time.smoothDeltaTime * 60;
		if (Target != null) {
			transform.LookAt(Target);
			transform.Translate(0, 0, step);
			ShipController ship = Target.GetChild(0).GetComponent<ShipController>();
			float distance = Vector3.Distance(transform.position, Target.position);
			ship.InComingAlert = true;
			ship.RocketDistance = (int) distance;
			ship.IncomingRocket = transform;
			if (distance < HitDistance)
				Hit(ship);
		}else{
			Vector3 direction = ShootFront ? transform.forward : -transform.forward;
			transform.Translate(direction * step, Space.World);
			RaycastHit hit;
			if (Physics.Raycast(new Ray(transform.position, direction), out hit, step + 3)
			    && hit.transform.name == "SpaceShip" && hit.transform != MyOwner && hit.transform != MyParent)
				Hit(hit.transform.GetComponent<ShipController>());
			else if (EndTime < Time.time)
				Destroy(gameObject);
		}
	}

	void Hit (ShipController ship) {
		ship.ApplyDamage(20);
		GameEngine.GetComponent<GameEngine>().ReportHit("rocket", MyOwner, ship.transform);
		Destroyer();
	}

	/// <summary>
	/// Clears the alert this rocket set on its target and removes the rocket.
	/// </summary>
	public void Destroyer () {
		if (Target != null) {
			ShipController ship = Target.GetChild(0).GetComponent<ShipController>();
			if (ship.IncomingRocket == transform) {
				ship.InComingAlert = false;
				ship.IncomingRocket = null;
			}
		}
		Destroy(gameObject);
	}
}
