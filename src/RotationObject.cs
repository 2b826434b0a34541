/*
 * Spins this object endlessly about one axis, in world space or in local space. Start picks one of
 * six tweens from the local flag and the Rotate axis; each eases linearly toward 180 degrees on
 * that axis over Time seconds. Incremental looping adds the same change again on every loop, so
 * the rotation never snaps back. From a zero start, each loop turns 180 degrees and a full turn
 * takes 2 × Time, which is 6 seconds for the default 3.
 */
using UnityEngine;
using DG.Tweening;

public class RotationObject : MonoBehaviour
{
    public enum Direct
    {
        X,
        Y,
        Z
    }

    private Quaternion Starter;
    public Direct Rotate;
    public bool local;
    /// <summary>
    /// Seconds per loop of the rotation tween.
    /// </summary>
    public float Time = 3;
    // Use this for initialization
    void Start ()
    {
        Starter = transform.rotation;
        // Each branch tests one enum value, so exactly one tween starts for X, Y or Z.
        if (!local)
        {
            if (Rotate == Direct.X)
            {
                transform.DORotate(new Vector3(180, 0, 0), Time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);

            }
            if (Rotate == Direct.Y)
            {
                transform.DORotate(new Vector3(0, 180, 0), Time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);

            }
            if (Rotate == Direct.Z)
            {
                transform.DORotate(new Vector3(0, 0, 180), Time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);

            }
        }
        else
        {
            if (Rotate == Direct.X)
            {
                transform.DOLocalRotate(new Vector3(180, 0, 0), Time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
                
            }
            if (Rotate == Direct.Y)
            {
                transform.DOLocalRotate(new Vector3(0, 180, 0), Time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);

            }
            if (Rotate == Direct.Z)
            {
                transform.DOLocalRotate(new Vector3(0, 0, 180), Time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);

            }
        }
    }
}
