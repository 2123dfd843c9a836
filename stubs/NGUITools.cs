// Replacement for NGUI's NGUITools: only the member that the game's scripts call.
using UnityEngine;

public static class NGUITools {
	// Puts the already instantiated child under parent.
	public static GameObject AddChild_NoCreateObject(GameObject parent, GameObject child) {
		child.transform.parent = parent.transform;
		return child;
	}
}
