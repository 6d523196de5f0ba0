/*
 * When a collider named player(Clone) enters this trigger, it sends that object ShootFootball.
 */
using UnityEngine;

public class ShootingTrigger : MonoBehaviour 
{
	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "player(Clone)")
        {   
            other.gameObject.SendMessage("ShootFootball");
        }       
    }
}
