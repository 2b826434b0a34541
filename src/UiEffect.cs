/*
 * Drives a particle trail and its sounds for a UI reward effect. While MainGame.EffectUi equals
 * NameEffect, the particle system loops and plays, and the first frame of each such stretch
 * schedules the sound sequence 0.2 s later. Once the name stops matching, looping is turned off so
 * the particles die out. While MonaySecond is null, the system stops outright. Trail then steers
 * each live particle through the three targets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UiEffect : MonoBehaviour
{
    public string NameEffect = "Gem";
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public float time = 3;
    public Transform SoundMain;

    public bool _Sound = true;

    AudioSource Starter;
    AudioSource[] Coine;
    AudioSource[] Gem;


    ParticleSystem particule;

    bool Splay = false;
    
    public float test;
    public float test2;
    public float test3;

    void Start()
    {
        particule = GetComponent<ParticleSystem>();
        Starter = SoundMain.Find("_UI/_Start").GetComponent<AudioSource>();
        Coine = SoundMain.Find("_UI/_GetCash").GetComponentsInChildren<AudioSource>();
        Gem = SoundMain.Find("_UI/_GetGem").GetComponentsInChildren<AudioSource>();
    }

    void Update()
    {

        if (!particule)
        {
            particule = GetComponent<ParticleSystem>();

        }

        if (MainGame.MonaySecond != null)
        {
            if (MainGame.EffectUi == NameEffect)
            {
                particule.loop = true;

                if (!particule.loop)
                {
                    particule.Play();
                }

                if (!particule.isPlaying)
                {
                    particule.Play();
                }

                // Splay limits the sound to once per matching stretch and resets as soon as the
                // name no longer matches.
                if (!Splay)
                {
                    DOVirtual.DelayedCall(0.2f, () => {
                        if (_Sound)
                        {
                           StartCoroutine(PlaySound());
                        }


                    });
                    Splay = true;
                }

            }
            else
            {
                Splay = false;
                particule.loop = false;
            }
        }
        else
        {
            Splay = false;
            particule.Stop();
        }

        Trail();

    }

    IEnumerator PlaySound()
    {

        
        // The sequence is the start sound, a pause of test2, the cash sounds spaced by test, a
        // pause of test3, then the gem sounds spaced by test. Any source that is already playing
        // is skipped.
        if (!Starter.isPlaying)
        {
            Starter.Play();
        }


        yield return new WaitForSeconds(test2);

        

        foreach (var _i in Coine)
        {
            if (!_i.isPlaying)
            {
                _i.Play();
            }

            yield return new WaitForSeconds(test);

        }

        yield return new WaitForSeconds(test3);

        foreach (var _i in Gem)
        {
            if (!_i.isPlaying)
            {
                _i.Play();
            }

            yield return new WaitForSeconds(test);

        }

    }

    /// <summary>
    /// Velocity depends on how much of each particle's lifetime is used. The first 1/6 goes
    /// straight to target1, the next 1/3 curves toward target2, the next 1/3 curves toward
    /// target3, and the last 1/6 goes straight along target2 to target3.
    /// </summary>
    private void Trail()
    {

        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[GetComponent<ParticleSystem>().particleCount + 5];
        // Returns how many particles have been stored in the array
        int length = GetComponent<ParticleSystem>().GetParticles(particles);

        

        // These are the leg vectors: emitter to target1, target1 to target2 and target2 to
        // target3.
        Vector3 vector1 = target1.position - transform.position;
        Vector3 vector2 = target2.position - target1.position;
        Vector3 vector3 = target3.position - target2.position;
        

        for (int i = 0; i < length; i++)
        {


            // The phase is chosen by remaining lifetime, so this first branch is the end of a
            // particle's life. For example, with startLifetime 6, a particle with under 1
            // remaining follows vector3.
            if (particles[i].remainingLifetime < particles[i].startLifetime / 6)
            {
                // Speed scales with time over startLifetime: time 3 and a lifetime of 1.5 double
                // the leg vector.
                particles[i].velocity = (time / particles[i].startLifetime) * vector3;
            }
            else if (particles[i].remainingLifetime < 3 * particles[i].startLifetime / 6)
            {
                // t runs from 0 to 1 across this third. With startLifetime 6, a remaining lifetime
                // of 3 gives t = 0 and 1 gives t = 1.
                float t = ((particles[i].startLifetime / 3) - ((particles[i].remainingLifetime) - particles[i].startLifetime / 6)) / (particles[i].startLifetime / 3);
                
                particles[i].velocity = (time / particles[i].startLifetime) * Bezier(vector2, vector3, t);

            }
            else if (particles[i].remainingLifetime < 5 * particles[i].startLifetime / 6)
            {
                // The same mapping applies here: with startLifetime 6, a remaining lifetime of 5
                // gives t = 0 and 3 gives t = 1.
                float t = ((particles[i].startLifetime / 3) - ((particles[i].remainingLifetime) - 3 * particles[i].startLifetime / 6)) / (particles[i].startLifetime / 3);

                particles[i].velocity = (time / particles[i].startLifetime) * Bezier(vector1, vector2, t);
            }
            else {
                

                particles[i].velocity = (time / particles[i].startLifetime) * vector1;
            }

        }

        // Set the modified particles back
        GetComponent<ParticleSystem>().SetParticles(particles, length);

    }

    Vector3 Bezier(Vector3 P0, Vector3 P2, float t)
    {
        
        // With P1 at the midpoint of P0 and P2, this quadratic Bezier reduces to (1 - t) * P0 + t
        // * P2.
        Vector3 P1 = (P0 + P2) / 2;
        return (1 - t) * ((1 - t) * P0 + t * P1) + t * ((1 - t) * P1 + t * P2);


    }


}
