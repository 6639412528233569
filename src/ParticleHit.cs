/*
 * Logs the energy of the legacy emitter's first particle every frame, and logs "Hit Surface." when
 * that energy exceeds maxEnergy.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleHit : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		Particle[] particles = particleEmitter.particles;
		if (particles.Length == 0)
		{
			return;
		}
		print("Particle" + 1 + "energy is" + particles[0].energy);
		if (particles[0].energy > particleEmitter.maxEnergy)
		{
			print("Hit Surface.");
		}
	}
}
