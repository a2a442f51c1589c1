using UnityEngine;

/// <summary>
/// This only holds references set in the Inspector, and Start and Update do nothing.
/// </summary>
public class WaveHandler : MonoBehaviour
{
    public Transform PlayerPos;
    public GameObject EnemiesWave;
    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }

}
