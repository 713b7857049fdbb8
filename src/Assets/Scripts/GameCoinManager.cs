using UnityEngine;

/// <summary>
/// Lays the coins out on the cells of the track and takes them away again.
/// </summary>
public class GameCoinManager : MonoBehaviour
{
    private const float CoinSpacing = 0.5f;

    public GameObject CoinPrefab;

    /// <summary>
    /// Lays a line of coins along the middle of the cell.
    /// </summary>
    public void PlaceCoins(stCell cell)
    {
        Vector3 along = stCell.Step(cell.CellDirection) / GameConstants.CellSpacing;
        float first = -CoinSpacing * (GameConstants.CoinNumberPerSpawn - 1) / 2f;

        for (int i = 0; i < GameConstants.CoinNumberPerSpawn; i++)
        {
            Coin coin = PoolingManager.Create(CoinPrefab).GetComponent<Coin>();
            coin.IsActive = true;
            coin.MonetaryValue = 1;
            coin.m_ObjectTransform = coin.transform;
            coin.Position = cell.CellPosition + along * (first + CoinSpacing * i) + new Vector3(0f, GameConstants.CoinHeight, 0f);
            coin.transform.position = coin.Position;
            cell.m_Coins.Add(coin);
            GameData.CoinsSpawned++;
        }
    }

    public void DestroyCoin(Coin coin, CoinDestroyReason reason)
    {
        if (reason == CoinDestroyReason.LEFT_BEHIND)
        {
            GameData.CoinsMissed++;
        }
        coin.IsActive = false;
        PoolingManager.Recycle(coin.gameObject);
    }
}
