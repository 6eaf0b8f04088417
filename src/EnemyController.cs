/*
 * Holds an enemy's life, which SetLife overwrites without any check.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
	public int life;

	public void SetLife(int life)
	{
		this.life = life;
	}
}
