/*
 * Stores its own GameObject in the public field Obj at scene start.
 */
using UnityEngine;


public class CameraScened : MonoBehaviour
{
    public GameObject Obj;

   


    void Start()
    {
        Obj = gameObject;
    }
}
