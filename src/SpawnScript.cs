/*
 * Singleton that only stores spawn settings for the inspector: named groups of target prefabs, a
 * clones object, wait timings, a stop flag and spawn values.
 */
using UnityEngine;

public class SpawnScript : GenericSingleton<SpawnScript>
{
	
	[Header("GameObjects")]
	public EnemyGameObject[] EnemyObject;

	public GameObject clones;

	[Space]
	public int waitForSecond;

	public bool stop;

	public float SpawnWait;
	public float SpawnMostWait;
	public float SpawnLeastWait;
	public Vector3 SpawnValues;

	[System.Serializable]
	public class EnemyGameObject{
		public string GroupName;
		public GameObject[] EnemyTarget;
		public GameObject[] OtherTarget;
	}

}
