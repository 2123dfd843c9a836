/*
 * Compares a need_point score with the heck_point limit and sets hack_flag when the score comes
 * within 150 of the limit or goes above it.
 */
using UnityEngine;
using System.Collections.Generic;			// List
using CodeStage.AntiCheat.ObscuredTypes;	// 코드 스테이지 - 압축할 때 제외

using System.Security.Cryptography;

public class HackCheck : MonoBehaviour {


	public int Attack_Level = 0;
	public int Defence_Level = 0;
	public int Speed_Level = 0;
	public int Strngth_Level = 0;
		
	
	public float heck_point = 30000000f;
	public float need_point = 0;
	
	public bool hack_flag = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Check_Hack(){
		int _PLAYER_GRADE = ObscuredPrefs.GetInt(  "PLAYER_GRADE");
		
		int LEVEL_ATTACK	 = ObscuredPrefs.GetInt( "LEVEL_ATTACK");
		int LEVEL_DEFENCE = ObscuredPrefs.GetInt(  "LEVEL_DEFENCE");
		int LEVEL_MOVE 		 = ObscuredPrefs.GetInt(  "LEVEL_MOVE");
		int LEVEL_STRENGTH = ObscuredPrefs.GetInt(  "LEVEL_STRENGTH");
		
		Debug.Log("need_point: "+need_point);
		
		// With the defaults, 30000000 > 0 + 150, so hack_flag stays false; a need_point of
		// 29999850 or more sets it true.
		if(  heck_point	>  need_point+150  ){
			// 정상 사용자		
			hack_flag = false;		
		}else{
			// HACK 사용자
			hack_flag = true;
		}
	}
}
