/*
 * Records the object this component sits on for static lookup as popup parent.
 */
using UnityEngine;

public class HUDRoot_Popup : MonoBehaviour {

	static public GameObject go;
	
	void Awake(){
		go = gameObject;
	}
}
