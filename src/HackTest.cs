/*
 * Holds the same level, limit and flag fields as HackCheck, but its Check_Hack only logs
 * need_point and never changes hack_flag.
 */
using UnityEngine;
using System.Collections.Generic;			// List
using CodeStage.AntiCheat.ObscuredTypes;	// 코드 스테이지 - 압축할 때 제외

using System.Security.Cryptography;

public class HackTest : MonoBehaviour {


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
		Debug.Log("need_point: "+need_point);
	}
}
