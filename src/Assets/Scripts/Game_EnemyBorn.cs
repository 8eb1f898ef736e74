/*
 * Spawns an enemy by cloning the enemyOB template under this object and handing the spawn data to
 * its Game_EnemyCtrl.EBorn. DestroyEnemys removes every child, and the short overload passes a
 * null parent.
 */
using UnityEngine;

public class Game_EnemyBorn : MonoBehaviour
{
	public GameObject enemyOB;

	public GameObject EnemyBorn (int id, int num, float x, float y, bool die, float act0, float act1)
	{
		return EnemyBorn (id, num, x, y, die, act0, act1, null);
	}

	public GameObject EnemyBorn (int id, int num, float x, float y, bool die, float act0, float act1, GameObject parent)
	{
		GameObject enme = Instantiate (enemyOB);
		enme.transform.parent = transform;
		enme.GetComponent<Game_EnemyCtrl> ().EBorn (id, num, x, y, die, act0, act1, parent);
		return enme;
	}

	public void DestroyEnemys ()
	{
		foreach (Transform child in transform) {
			Destroy (child.gameObject);
		}
	}
}
