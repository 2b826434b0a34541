/*
 * In play mode and in edit mode, Awake collects the Renderer of this object, if it has a
 * ParticleSystem, and of every ParticleSystem below it. It then gives each renderer the sorting
 * layer and order from the two fields.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class VFXSorter : MonoBehaviour
{
    public int sortingOrder;
    public string sortingLayer = "Default";

    /// <summary>
    /// Filled once in Awake; later edits to sortingLayer or sortingOrder are not applied again,
    /// because the setter runs only from Awake.
    /// </summary>
    readonly List<Renderer> _allRenderers = new List<Renderer>();

    void Awake()
    {
        GetAllRenderers();
        SetRenderingLayerProperties();
    }

    void SetRenderingLayerProperties()
    {
        foreach (var r in _allRenderers)
        {
            r.sortingLayerName = sortingLayer;
            r.sortingOrder = sortingOrder;
        }
    }

    void GetAllRenderers()
    {
        var ps = GetComponent<ParticleSystem>();
        var ps_childs = GetComponentsInChildren<ParticleSystem>();

        if (ps != null)
        {
            _allRenderers.Add(gameObject.GetComponent<Renderer>());
        }

        foreach (var child in ps_childs)
        {
            _allRenderers.Add(child.GetComponent<Renderer>());
        }
    }
}
