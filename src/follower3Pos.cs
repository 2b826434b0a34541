/*
 * Plays and shapes a particle trail running from this object through target1 and target2 to
 * target3. Each frame Update parses this clone's entry in MainGame.MonaySecond into a BigInteger
 * and keeps the effect playing only while that value is positive, the camera is at Place and a tap
 * is active. Trail then rewrites every particle's velocity by lifetime stage.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ScottGarland;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

public class follower3Pos: MonoBehaviour {

	public Transform target1;
	public Transform target2;
	public Transform target3;
    private ParticleSystem particule;
    public int NumberClone;
    public float time = 3f;
    public string Place = "Pos1";
    private BigInteger Scened = new BigInteger(0);
	void Start () {
        particule = GetComponent<ParticleSystem>();
    }
	
	void Update () {

        // An empty entry is read as zero, which leads to the Stop branch below.
        if (MainGame.MonaySecond[NumberClone] != string.Empty)
            Scened = new BigInteger(MainGame.MonaySecond[NumberClone]);
        else
            Scened = new BigInteger(0);

        if (particule == false)
            particule = GetComponent<ParticleSystem>();

        if (MainGame.MonaySecond != null)

        {
            if (Scened > 0)
            {
                if (MoveCamera.CamPos == Place){
                    if (TapsAction.IsTap)
                    {
                        MainGame.EffectUi = "Taps";
                        particule.loop = true;
                        if (particule.loop == false)
                        {
                            particule.Play();
                        }

                        if (particule.isPlaying == false)
                        {
                            particule.Play();
                        }
                    }
                    else
                    {
                        // Clearing loop lets the current cycle end on its own, rather than
                        // stopping at once as the other branches do.
                        particule.loop = false;
                    }
                }

                else
                {
                    particule.Stop();
                }
            }


            else
            {
                particule.Stop();
            }
        }
        else

        {
            particule.Stop();
        }

        Trail();
        
    }
    

	void Trail()
	{
		ParticleSystem.Particle[] parts = new ParticleSystem.Particle[GetComponent<ParticleSystem>().particleCount+ 5];
		int particles = GetComponent<ParticleSystem>().GetParticles (parts);

		Vector3 vector1 = target1.position - transform.position;
		Vector3 vector2 = target2.position - target1.position;
		Vector3 vector3 = target3.position - target2.position;

		for (int i = 0; i < particles; i++) {
			// With L the start lifetime and r the remaining lifetime, particles follow leg one
			// above 5L/6, blend legs one and two down to L/2, blend legs two and three down to
			// L/6, then follow leg three; with L = 6 s the changes fall at 5, 3 and 1 s remaining.
			if (parts [i].remainingLifetime < parts [i].startLifetime / 6) {
				parts [i].velocity = (time / parts [i].startLifetime) * vector3;
			} else if (parts [i].remainingLifetime < (3f * parts [i].startLifetime / 6)) {
				// t is 0 at r = L/2 and 1 at r = L/6, bending from the second leg toward the third.
				float t = ((parts [i].startLifetime / 3f) - (parts [i].remainingLifetime - parts [i].startLifetime / 6)) / (parts [i].startLifetime / 3f);
				parts [i].velocity = (time / parts [i].startLifetime) * Bezier (vector2, vector3, t);
			} else if (parts [i].remainingLifetime < (5f * parts [i].startLifetime / 6)) {
				// t = (5L/6 - r) / (L/3), so it runs from 0 at r = 5L/6 to 1 at r = L/2.
				float t = ((parts [i].startLifetime / 3f) - (parts [i].remainingLifetime - 3f * parts [i].startLifetime / 6)) / (parts [i].startLifetime / 3f);
				parts [i].velocity = (time / parts [i].startLifetime) * Bezier (vector1, vector2, t);
			} else {
				// Scaling by time / L with time 3 and L 6 moves a particle at half the leg vector
				// per second.
				parts [i].velocity = (time / parts [i].startLifetime) * vector1;
			}
		}

		GetComponent<ParticleSystem>().SetParticles(parts, particles);
	}

	/// <summary>
	/// m sits halfway between P0 and P2, so the result equals (1 - t) * P0 + t * P2, a straight
	/// blend between the two legs.
	/// </summary>
	Vector3 Bezier (Vector3 P0 , Vector3 P2 , float t) 
	{
		
		Vector3 m = (P0 + P2) / 2f;
        return (1 - t) * ((1 - t) * P0 + t * m) + t * ((1 - t) * m + t * P2);

	}
}
