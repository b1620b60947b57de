/*
 * Exit trigger that destroys any object tagged Player when it enters; Unity fires OnTriggerEnter
 * only when this collider is a trigger and one of the pair has a Rigidbody.
 */
using UnityEngine;

public class Saida : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
    {
        if (other.tag == "Player")
        {
            Destroy(other.gameObject);
        }
    }
}
