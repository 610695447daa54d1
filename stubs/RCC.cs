// Stand-in for the car-controller asset (the RCC… classes): the members that src/ calls, plus the
// steering that the host's input (the example's move command) and the AI give. No physics: a car
// goes straight to the point it is steered to, at its own speed.
using System.Collections.Generic;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool canControl = true;
	public Collider FrontLeftWheelCollider;
	public bool engineRunning = true;
	public float speed = 40;
	public Vector3 steerTo;
	public bool steering;

	public void KillOrStartEngine () {
		engineRunning = !engineRunning;
	}

	// A car drives only while it is freed, can be controlled and its engine runs.
	void FixedUpdate () {
		Rigidbody body = GetComponent<Rigidbody> ();
		if (!steering)
			return;
		bool drives = canControl && engineRunning && body.constraints == RigidbodyConstraints.None;
		if (drives) {
			transform.LookAt (steerTo);
			transform.position = Vector3.MoveTowards (transform.position, steerTo, speed * Time.deltaTime);
			steering = (steerTo - transform.position).magnitude > 0;
		}
		body.velocity = drives && steering ? transform.forward * speed : Vector3.zero;
	}
}

// Steers its car from waypoint to waypoint of the scene's container, counting the ones passed.
public class RCCAICarController : MonoBehaviour {
	public int totalWaypointPassed;
	int currentWaypoint;
	RCCCarControllerV2 car;
	RCCAIWaypointsContainer waypointsContainer;

	void Start () {
		car = GetComponent<RCCCarControllerV2> ();
		waypointsContainer = FindObjectOfType (typeof (RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;
		car.steerTo = waypointsContainer.waypoints [0].position;
		car.steering = true;
	}

	void FixedUpdate () {
		if (car.steering)
			return;
		totalWaypointPassed++;
		currentWaypoint = (currentWaypoint + 1) % waypointsContainer.waypoints.Count;
		car.steerTo = waypointsContainer.waypoints [currentWaypoint].position;
		car.steering = true;
	}
}

public class RCCAIWaypointsContainer : MonoBehaviour {
	public List<Transform> waypoints = new List<Transform> ();
}

public class RCCCarCamera : MonoBehaviour { }
