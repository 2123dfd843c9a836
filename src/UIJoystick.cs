using UnityEngine;

public class UIJoystick : MonoBehaviour {

	public Vector3 position;		// the stick's offset from centre
	
	public void ResetJoystick(){
		position = Vector3.zero;
	}
}
