// Stand-in for Photon networking, in offline mode: what is sent over the network is done in this scene.
using UnityEngine;

public class PunRPC : System.Attribute { }

public class PhotonPlayer { }

public enum PhotonTargets { All }

public class PhotonView : MonoBehaviour {
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) {
		gameObject.Deliver(methodName, parameters, SendMessageOptions.RequireReceiver);
	}
}

public static class PhotonNetwork {
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group) {
		return (GameObject)Object.Instantiate(Resources.Load(prefabName), position, rotation);
	}

	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data) {
		return Instantiate(prefabName, position, rotation, group);
	}
}
