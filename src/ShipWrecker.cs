using UnityEngine;

/// <summary>
/// On each ship's root: when its health runs out the ship explodes and leaves the race; for the
/// player's ship the end screen is shown.
/// </summary>
public class ShipWrecker : MonoBehaviour {

	public Transform Explosion;
	public Transform GameEngine;

	public void WreckShip (bool isDriverAI) {
		Transform ExplosionClone = Instantiate(Explosion, transform.position, Quaternion.identity) as Transform;
		ExplosionClone.gameObject.SetActive(true);
		gameObject.SetActive(false);
		if (isDriverAI == false)
			GameEngine.GetComponent<GameEngine>().EndScreen.gameObject.SetActive(true);
	}
}
