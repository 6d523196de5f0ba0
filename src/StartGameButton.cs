/*
 * Component whose Start and Update are empty, so it adds no behavior.
 */
using UnityEngine;
public class StartGameButton : MonoBehaviour 
{    
    void Start () {
	
	}
	
  	void Update () {
	
	}    
}
