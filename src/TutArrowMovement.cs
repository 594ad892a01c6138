using UnityEngine;

/// <summary>
/// Bobs the tutorial arrow back and forth along the way it points, around the spot where
/// GameEngine last placed it.
/// </summary>
public class TutArrowMovement : MonoBehaviour {

	private float bobDistance = 10.0f;
	private float bobSpeed = 6.0f;

	private Vector3 centre;
	private Vector3 lastPos;
	private float bobTime = 0.0f;

	void Start () {
		centre = transform.position;
		lastPos = centre;
	}

	void Update () {
		// A position other than the one set last frame was placed by GameEngine, so the bob
		// moves its centre there.
		if (Vector3.Distance(transform.position, lastPos) > 0.01f) {
			centre = transform.position;
		}

		bobTime += Time.deltaTime;
		transform.position = centre + transform.up * (Mathf.Sin(bobTime * bobSpeed) * bobDistance);
		lastPos = transform.position;
	}
}
