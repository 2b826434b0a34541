/*
 * Steers every live particle of the attached ParticleSystem along a two-leg path, from this object
 * to target1 and then on toward target2, by rewriting particle velocities each frame according to
 * how much of each particle's lifetime remains.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

public class follower2Pos: MonoBehaviour {

	public Transform target1;
	public Transform target2;
	public float time = 2f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Trail ();

	}

	void Trail()
	{
		// The buffer is a little larger than the current count; GetParticles returns how many it
		// filled, and only that many are looped over and written back.
		ParticleSystem.Particle[] parts = new ParticleSystem.Particle[GetComponent<ParticleSystem>().particleCount + 5];
		int particles = GetComponent<ParticleSystem>().GetParticles (parts);

		Vector3 vector1 = target1.position - transform.position;
        Vector3 vector2 = target2.position - target1.position;

        for (int i = 0; i < particles; i++) {
			if (parts [i].remainingLifetime < parts [i].startLifetime / 12) {
				parts [i].velocity = (time / parts [i].startLifetime) * vector2;
			} else if (parts [i].remainingLifetime < (3f * parts [i].startLifetime / 4)) {
				// With L the start lifetime and r the remaining lifetime, t = (3L/4 - r) / (L/2),
				// which is 0 at r = 3L/4 and 1 at r = L/4.
				float t = ((parts [i].startLifetime / 2f) - (parts [i].remainingLifetime - parts [i].startLifetime / 4)) / (parts [i].startLifetime / 2);
				parts [i].velocity = (time / parts [i].startLifetime) * Bezier (vector1, vector2, t);
			} else {
                parts [i].velocity = (time / parts [i].startLifetime) * vector1;
			}
		}

		GetComponent<ParticleSystem>().SetParticles(parts, particles);
	}

	/// <summary>
	/// Because m is the midpoint of P0 and P2, the expression simplifies to (1 - t) * P0 + t * P2,
	/// a straight blend; t = 0.5 gives m.
	/// </summary>
	Vector3 Bezier (Vector3 P0 , Vector3 P2 , float t) 
	{
			
		Vector3 m = (P0 + P2) / 2f;
		return (1 - t) * ((1 - t) * P0 + t * m) + t * ((1 - t) * m + t * P2);

	}
}
