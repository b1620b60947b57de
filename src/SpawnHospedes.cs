/*
 * Spawns a guest under this transform whenever the waiting line's PrecisoAddHospede returns true,
 * first after 10 seconds and then every 10 to 34 seconds. Invoke uses scaled time, so pausing the
 * game stops spawning.
 */
using UnityEngine;

public class SpawnHospedes : MonoBehaviour
{

    float tempo = 10;
    float tempoSpawn = 30;

    [SerializeField]
    private GameObject hospede_Go;

    void Start()
    {
        Invoke("Spawn", tempo);
    }

    
    void Update()
    {
    }

    public void Spawn()
    {
        if (GameManager.instance.filaEsperando.PrecisoAddHospede())
        {
            Instantiate(hospede_Go, transform);
        }
        Invoke("Spawn", Random.Range(10, 35));
    }
}
