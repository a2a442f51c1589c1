using UnityEngine;

public class ButtonIdHandler : MonoBehaviour
{
	// Index of the level in ScManager.LevelsInstantiate that this level button selects.
	public int ButtonId;
}
