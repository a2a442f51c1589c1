using UnityEngine;

public class RotateScript : MonoBehaviour {
	public float Speed;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per frame around Y, so spin speed depends on frame rate.
		transform.Rotate (0, Speed, 0);
	}
}
