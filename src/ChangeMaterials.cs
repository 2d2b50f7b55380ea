using UnityEngine;

public class ChangeMaterials : MonoBehaviour
{
    /// <summary>
    /// One paint material per garage car, indexed like CarSelect.cars.
    /// </summary>
    public Material[] materials;
}
