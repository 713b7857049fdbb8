using UnityEngine;

/// <summary>
/// A pet that runs beside Gran and improves her stats. No pet can be had in this part of the game.
/// </summary>
public class Pet
{
    public static Pet CurrentPet = null;

    public GameObject MeshPrefab;
    public string Name;

    /// <summary>
    /// What the current pet adds to a stat: nothing without a pet.
    /// </summary>
    public static float GetStat(string stat)
    {
        return 0f;
    }
}
