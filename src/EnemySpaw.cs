using UnityEngine;
using System.Collections.Generic;

public class EnemySpaw : MonoBehaviour
{
    // Prefab of the enemy ship, tagged "Enemy"
    public GameObject Enemy;
    // Places where the enemys appear, taken in turn
    public Vector3[] SpawPoints;
    // Most enemys spawned in one game
    public int MaxEnemys = 10;

    // Enemys spawned and still in the scene
    private List<GameObject> enemysSpawned = new List<GameObject>();
    private int totalEnemysSpawned;

    // Put one enemy in the scene at the next spaw point
    public void Spaw()
    {
        Vector3 point = SpawPoints[totalEnemysSpawned % SpawPoints.Length];

        enemysSpawned.Add((GameObject)Instantiate(Enemy, point, Quaternion.identity));
        totalEnemysSpawned += 1;
    }

    public int GetEnemysSpawned()
    {
        // A destroyed enemy equals null and no longer counts
        enemysSpawned.RemoveAll(enemy => enemy == null);

        return enemysSpawned.Count;
    }

    public int GetTotalEnemysSpawned()
    {
        return totalEnemysSpawned;
    }

    public int GetMaxEnemys()
    {
        return MaxEnemys;
    }
}
