/*
 * Each frame it checks every live particle; one whose energy is above maxEnergy spawns a splash at
 * its position that lasts 0.5 s, and its energy is set to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScript_Legacy : MonoBehaviour
{
	public Transform splash;

	public virtual void LateUpdate()
	{
		Particle[] particles = particleEmitter.particles;
		for (int i = 0; i < particleEmitter.particleCount; i++)
		{
			if (particles[i].energy > particleEmitter.maxEnergy)
			{
				Transform splashInstance = (Transform)Instantiate(splash, particles[i].position, Quaternion.identity);
				particles[i].energy = 0f;
				Destroy(splashInstance.gameObject, 0.5f);
			}
		}
		// The particles array is a copy, so the zeroed energies only take effect once it is
		// written back.
		particleEmitter.particles = particles;
	}
}
