using UnityEngine;

public class BottleRotation : MonoBehaviour {
	public float MoveSpeed;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per frame, so spin speed depends on frame rate.
		transform.Rotate(MoveSpeed,0,0);
	}
}
