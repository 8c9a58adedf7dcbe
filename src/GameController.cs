using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
    // Reference to the enemy spawner
    private EnemySpaw enemySpaw;
    private bool startToSpaw;

    // Use this for initialization
    private void Start()
    {
        // Get the component reference
        enemySpaw = GetComponent<EnemySpaw>();

        // Start the spawing task after 2 seconds
        StartCoroutine(WaitToSpaw(2f));
    }

    // Update is called once per frame
    private void Update()
    {
        // Stays false until WaitToSpaw finishes, 2 seconds after Start.
        if (startToSpaw)
        {
            // Call the spaw task
            SpawUpdate();
        }

        // Restart the game when R is pressed
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Reloads the scene that is playing.
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    // Method to check when spaw some enemy
    private void SpawUpdate()
    {
        // This check runs every frame, so it spawns at most one enemy per frame while the count is
        // under 3 and the total is below the cap.
        if (enemySpaw.GetEnemysSpawned() < 3 && enemySpaw.GetTotalEnemysSpawned() < enemySpaw.GetMaxEnemys())
        {
            //Call the spaw method
            enemySpaw.Spaw();
        }
    }

    private IEnumerator WaitToSpaw(float secs)
    {
        yield return new WaitForSeconds(secs);

        startToSpaw = true;
    }
}
