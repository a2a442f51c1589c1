/*
 * Holds per-level settings set in the Inspector; each Awake overwrites the static instance field
 * for global access.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour {
	public static LevelHandler instance;
	public GameObject Waves;
	public GameObject LevelDesign;
	public int LevelPassScore = 0;
	public int GoldenPointsScore = 0;
	public float LevelTime = 0;
	public int NumberOfBullets;
	public int GrayPointScore;
	void Awake(){
		instance = this;
	}


}
