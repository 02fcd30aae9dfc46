/*
 * Plays the particle system on its object; Awake publishes it as Instance.
 */
using UnityEngine;

public class EmitShineParticles : MonoBehaviour
{
	public static EmitShineParticles Instance;

	void Awake()
	{
		Instance = this;
	}

	public void EmitTheParticles()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
