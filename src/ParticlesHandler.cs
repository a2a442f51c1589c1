/*
 * Singleton that exposes particle prefabs for bottles, targets and winning.
 */
using UnityEngine;

public class ParticlesHandler : GenericSingleton<ParticlesHandler> {
	
	public GameObject ParticleForBottles;
	public GameObject ParticleForTargets;
	public GameObject ParticlesForWinnig;

}
