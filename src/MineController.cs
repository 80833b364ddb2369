using UnityEngine;

/// <summary>
/// A mine: a ship other than its owner that runs into it takes 15 damage, and the mine is gone.
/// </summary>
public class MineController : MonoBehaviour {

	public bool ShootFront = true;
	public Transform MyOwner;
	public Transform GameEngine;

	public void OnTriggerEnter (Collider other) {
		if (other.transform.name == "SpaceShip" && other.transform != MyOwner) {
			other.transform.GetComponent<ShipController>().ApplyDamage(15);
			GameEngine.GetComponent<GameEngine>().ReportHit("mine", MyOwner, other.transform);
			Suicide();
		}
	}

	public void Suicide () {
		Destroy(gameObject);
	}
}
