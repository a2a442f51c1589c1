using UnityEngine;
using UnityEngine.SceneManagement;

public class RotateImage : MonoBehaviour {
	public float rotateSpeed;
	void Start () {
		// Starts loading build index 1 while this image spins as a loading indicator.
		SceneManager.LoadSceneAsync(1);
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per frame around Z, so spin speed depends on frame rate.
		transform.Rotate(0,0,rotateSpeed);
	}
}
