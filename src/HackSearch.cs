/*
 * Photon-networked component that adds frame time to check_time and, when a Net_Player_Set_Data
 * RPC arrives, turns the received wolf-fire, grade and four level values into a weighted
 * need_point score and sets check_flag.
 */
using UnityEngine;
using System.Collections.Generic;			// List

using CodeStage.AntiCheat.ObscuredTypes;	// 코드 스테이지 - 압축할 때 제외

using System.Security.Cryptography;

public class HackSearch : MonoBehaviour {

	public bool check_flag = false;
	
	public string search_player_name;
	public float check_time;
	public float hack_time = 180f;
	
	private PhotonView _PhotonView;
	
	private float need_point = 0;
	
	
	void Start(){
	}
	
	// Update is called once per frame
	void Update () {
	
		
		// Grows by the frame's elapsed seconds every frame, so it measures time since the
		// component began updating, offset by any value set in the inspector.
		check_time += Time.deltaTime;				


	}
	
	
	[PunRPC]
	private void Net_Rcv_Player_Data(PhotonPlayer player,  string _USER_ID, int _EFFECT_WOLF_FIRE, int _PLAYER_GRADE,
				int level_attack, int level_defence, int level_move, int level_strength,
				int honor,
				string deviceUniqueIdentifier, float REPORT_HACK, string PLAYER_START_TIME){
	}
		
	[PunRPC]
	private void Net_Player_Quit(){
	}			
	
	
	[PunRPC]
	private void Net_Player_UnHack(){
	}
	

	[PunRPC]
	private void Net_Player_Set_Data(int _EFFECT_WOLF_FIRE, int _PLAYER_GRADE,
					int level_attack, int level_defence, int level_move, int level_strength){
		// Wolf fire counts four times, grade twice and each level once: fire 1, grade 3 and levels
		// 2, 2, 2, 2 give 4 + 6 + 8 = 18.
		need_point 			
				= 4*_EFFECT_WOLF_FIRE
				+2*_PLAYER_GRADE
				+1*level_attack
				+1*level_defence						
				+1*level_move 
				+1*level_strength;
			check_flag = true;	
		}	
		
	
	
	public void Send_Player_Data(){
	}

	[PunRPC]
	private void Net_Rcv_And_Send_Player_Data(PhotonPlayer player){
	}

	
	private void Search_Player_Set_Data(){
	}

	private void Search_Player_Set_Hack(){
	}
	
	public void Search_Player_Set_UnHack(){
	}

	void OnGUI(){
	}
	
}
