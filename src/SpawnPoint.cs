using UnityEngine;

/// <summary>
/// Data holder set from outside: a spawn transform, a reach transform and an isUsed flag.
/// </summary>
public class SpawnPoint : MonoBehaviour {
    public bool isUsed;

    public Transform spawnPoint;
    public Transform ReachPoint;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
