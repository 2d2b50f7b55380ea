using UnityEngine;

public class ChangeMaterials : MonoBehaviour
{
    /// <summary>
    /// One paint material per garage car, indexed like CarSelect.cars.
    /// </summary>
    public Material[] materials;
    /// <summary>
    /// The colour panel's choices, one per button.
    /// </summary>
    public Color[] colors;

    /// <summary>
    /// A colour button paints the car that CarSelect shows. Apply keeps the paint; cancel restores
    /// the last applied colour.
    /// </summary>
    public void ChangeColor(int index)
    {
        materials[PlayerPrefs.GetInt("CarID")].color = colors[index];
    }
}
