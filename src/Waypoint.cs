/*
 * Steers a Rigidbody toward each waypoint in turn at Speed, moves on to the next one when within 1
 * unit, and faces the target. After the last point it wraps to the first when doPatrol is set and
 * otherwise stops. Update overwrites the body's velocity every frame.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {

	public bool doPatrol = true;
	public Transform [] waypooints;
	public float Speed;
	public int curwayPoint;
	public Vector3 Target;
	public Vector3 MoveDirection;
	public Vector3 Velocity;


	void Start () {
		
		Time.timeScale = 1f;
		
	}

	
	void Update () {


		if (curwayPoint < waypooints.Length) {
			Target = waypooints [curwayPoint].position;
			MoveDirection = Target - transform.position;
			Velocity = GetComponent<Rigidbody> ().velocity;
			if (MoveDirection.magnitude < 1f) {
				curwayPoint++;

			} else {

				Velocity = MoveDirection.normalized * Speed;
			}

		} else if (doPatrol) {
			curwayPoint = 0;

		} else {
			Velocity = Vector3.zero;
		}

		GetComponent<Rigidbody> ().velocity = Velocity;
		transform.LookAt (Target);

	


	}
}
