using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts the chavs on the chav-bash cells and clears them away once the player has passed.
/// </summary>
public class ChavManager : MonoBehaviour
{
    private const int ChavKinds = 2;

    public GameObject ChavPrefab;
    public List<Chav> Chavs = new List<Chav>();

    /// <summary>
    /// Stands a chav in the middle of the cell, in the player's way.
    /// </summary>
    public void PlaceChavs(stCell cell)
    {
        Chav chav = PoolingManager.Create(ChavPrefab).GetComponent<Chav>();
        chav.Smashed = false;
        chav.ChavActive = true;
        chav.AttackAnimationApplied = false;
        chav.index = Random.Range(0, ChavKinds);
        chav.Position = cell.CellPosition;
        chav.transform.position = chav.Position;
        chav.animation.Play("idle");
        Chavs.Add(chav);
        GameData.ChavsAboutToSpawn++;
    }

    public void DestroyAll()
    {
        foreach (Chav chav in Chavs)
        {
            chav.ChavActive = false;
            PoolingManager.Recycle(chav.gameObject);
        }
        Chavs.Clear();
    }
}
