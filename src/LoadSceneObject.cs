using UnityEngine;


using CodeStage.AntiCheat.ObscuredTypes;	// 코드 스테이지 - 압축할 때 제외

public class LoadSceneObject : MonoBehaviour {

	public string load_object_name;
	public bool Create_Scene_flag = true;
	// prefab must be in Resources folder
	public void Create_SceneObject(){
		Debug.Log("Create_SceneObject======================================");
		
		if( Create_Scene_flag ){
			PhotonNetwork.InstantiateSceneObject(load_object_name, transform.position, transform.rotation, 0, null);
		}else{
			PhotonNetwork.Instantiate(load_object_name, transform.position, transform.rotation, 0);	
		}
	}
	
}
