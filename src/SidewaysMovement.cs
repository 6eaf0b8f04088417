/*
 * Moves a Rigidbody2D sideways in random dodges while keeping its starting vertical speed and
 * holding it inside a boundary. Evade sets a target horizontal speed, and FixedUpdate eases the
 * body's speed toward that target.
 */
using System.Collections;
using UnityEngine;

public class SidewaysMovement : MonoBehaviour
{
	public Boundary boundary;
	public Vector2 maneuverTime;       // {x: min, y:max}
	public Vector2 maneuverWait;       // {x: min, y:max}
	public float dodge;

	private float target;
	private float currentSpeed;
	private Rigidbody2D rb;

	void Start()
	{
		rb = GetComponent<Rigidbody2D>();
		// The vertical speed is read once here and reapplied on every physics step.
		currentSpeed = rb.velocity.y;
		StartCoroutine(Evade());
	}

	void FixedUpdate()
	{
		// The horizontal speed changes by at most 1 unit per second each second, so dodges ramp up
		// smoothly.
		float xSpeed = Mathf.MoveTowards(rb.velocity.x, target, Time.deltaTime);
		rb.velocity = new Vector2(xSpeed, currentSpeed);
		rb.position = new Vector2
		(
			Mathf.Clamp(rb.position.x, boundary.xMin, boundary.xMax),
			Mathf.Clamp(rb.position.y, boundary.yMin, boundary.yMax)
		);
	}

	IEnumerator Evade()
	{
		while (true)
		{
			// The dodge heads away from the current side; at x = 2 with dodge = 4, the target
			// falls in [-4, -1].
			target = Random.Range(1.0f, dodge) * -Mathf.Sign(transform.position.x);
			yield return new WaitForSeconds(Random.Range(maneuverTime.x, maneuverTime.y));
			target = 0.0f;
			yield return new WaitForSeconds(Random.Range(maneuverWait.x, maneuverWait.y));
		}
	}
}
