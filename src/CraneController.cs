/*
 * At start, turns Crane once about the world up axis through the origin.
 */
using UnityEngine;

public class CraneController : CarUserControl {

	public GameObject Crane;
	public float TurningSpeed;


	// Use this for initialization
	void Start () {
		Crane.transform.RotateAround(Vector3.zero, Vector3.up, 20 * Time.deltaTime);
	}
	

}
