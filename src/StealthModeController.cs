/*
 * A trigger zone that wins the level when the player enters it during stealth mode. It removes the
 * boss, every enemy and every enemy bullet, then calls WinLevel on the controller found by tag at
 * start.
 */
using UnityEngine;

public class StealthModeController : MonoBehaviour
{
	private GameController gameController;

	void Start()
	{
		GameObject gameControllerObject = GameObject.FindWithTag("GameController");

		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		if (gameController == null)
		{
			Debug.Log("Cannot find 'GameController' script");
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		GameObject boss = GameObject.FindGameObjectWithTag("Boss");

		if (boss != null && other.tag == "Player" && gameController.GetStealthMode())
		{
			// Life is set to 0 before Destroy, which Unity defers until the end of the frame.
			boss.GetComponent<EnemyController>().SetLife(0);
			Destroy(boss);

			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			GameObject[] enemyshots = GameObject.FindGameObjectsWithTag("EnemyBullet");

			foreach (GameObject enemy in enemies)
			{
				Destroy(enemy);
			}
			foreach (GameObject enemyshot in enemyshots)
			{
				Destroy(enemyshot);
			}

			gameController.WinLevel();
		}
	}
}
