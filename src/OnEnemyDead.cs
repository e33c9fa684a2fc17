/// <summary>
/// Records one enemy death in LevelManager's static kill counter, then shows and hides scene
/// objects, each by its own rule: on this death, when the level's target is reached, or when
/// NoOfEnemies is reached. enableAfter and disableAfter are parallel arrays that give the rule for
/// each object at the same index. WaitToDisable, once started as a coroutine, waits two seconds and
/// then strips this object's collider, Rigidbody, Animator, NavMeshAgent and scripts.
/// </summary>
public class OnEnemyDead : UnityEngine.MonoBehaviour {
    public int NoOfEnemies;
    public UnityEngine.GameObject[] ObjectsToActivate;
    public UnityEngine.GameObject[] ObjectsToDeActivate;
    /// <summary>
    /// Needs at least as many entries as ObjectsToActivate, since entry i picks the rule for
    /// ObjectsToActivate[i]; a shorter array throws.
    /// </summary>
    public OnEnemyDead.EnabelAfter[] enableAfter;
    public OnEnemyDead.DisabelAfter[] disableAfter;
    private void Start() {
    }
    private void Update() {
    }
    public void EnemyDead() {
        // The counter is static, so every OnEnemyDead in the scene adds to one shared total. It is
        // raised before the checks so that this death counts.
        LevelManager._i_noOfEnemiesKilled++;
        for (int i = 0; i < ObjectsToActivate.Length; i++) {
            if (enableAfter[i] == OnEnemyDead.EnabelAfter.AllEnemyKilled) {
                // The test is equality, so only the death that exactly reaches the target acts.
                // With a target of 5, the fifth call shows the object and a sixth call does
                // nothing.
                if (LevelManager._i_noOfEnemiesKilled == LevelManager._i_EnimiesToKillThisLevel) {
                    ObjectsToActivate[i].SetActive(true);
                }
            } else if (enableAfter[i] == OnEnemyDead.EnabelAfter.NoOfEnemyKilled) {
                if (LevelManager._i_noOfEnemiesKilled == NoOfEnemies) {
                    ObjectsToActivate[i].SetActive(true);
                }
            } else if (enableAfter[i] == OnEnemyDead.EnabelAfter.ThisEnemyKilled) {
                ObjectsToActivate[i].SetActive(true);
            }
        }
        for (int j = 0; j < ObjectsToDeActivate.Length; j++) {
            if (disableAfter[j] == OnEnemyDead.DisabelAfter.AllEnemyKilled) {
                if (LevelManager._i_noOfEnemiesKilled == LevelManager._i_EnimiesToKillThisLevel) {
                    ObjectsToDeActivate[j].SetActive(false);
                }
            } else if (disableAfter[j] == OnEnemyDead.DisabelAfter.NoOfEnemyKilled) {
                if (LevelManager._i_noOfEnemiesKilled == NoOfEnemies) {
                    ObjectsToDeActivate[j].SetActive(false);
                }
            } else if (disableAfter[j] == OnEnemyDead.DisabelAfter.ThisEnemyKilled) {
                ObjectsToDeActivate[j].SetActive(false);
            }
        }
    }
    private System.Collections.IEnumerator WaitToDisable() {
        yield return new UnityEngine.WaitForSeconds(2f);
        if (base.GetComponent<UnityEngine.CapsuleCollider>() != null) {
            UnityEngine.Object.Destroy(base.GetComponent<UnityEngine.CapsuleCollider>());
        }
        if (base.GetComponent<UnityEngine.Rigidbody>() != null) {
            UnityEngine.Object.Destroy(base.GetComponent<UnityEngine.Rigidbody>());
        }
        if (base.GetComponent<UnityEngine.Animator>() != null) {
            UnityEngine.Object.Destroy(base.GetComponent<UnityEngine.Animator>());
        }
        if (base.GetComponent<UnityEngine.NavMeshAgent>() != null) {
            UnityEngine.Object.Destroy(base.GetComponent<UnityEngine.NavMeshAgent>());
        }
        // This list includes OnEnemyDead itself. Destroy is deferred to the end of the frame, so
        // the loop still finishes.
        foreach (UnityEngine.Component comp in base.GetComponents<UnityEngine.MonoBehaviour>()) {
            UnityEngine.Object.Destroy(comp);
        }
    }
    public enum DisabelAfter {
        AllEnemyKilled = 0,
        ThisEnemyKilled = 1,
        NoOfEnemyKilled = 2,
    }
    public enum EnabelAfter {
        AllEnemyKilled = 0,
        ThisEnemyKilled = 1,
        NoOfEnemyKilled = 2,
    }
}
