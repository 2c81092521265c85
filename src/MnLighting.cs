/*
 * Runs its lighting setup once from Awake, ahead of the scene's Start calls.
 */
using UnityEngine;

public class MnLighting : MonoBehaviour {
	
	public GameObject directionalLight;
	
	void Awake(){
        SetupLighting();
	}
	
	void SetupLighting(){
    }
}
