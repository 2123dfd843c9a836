/*
 * Opens a named popup prefab from Resources, at most one per tag, and switches the game into a
 * popup state: player attack off, joystick reset, character HUD off and banner ad hidden.
 */
using UnityEngine;
using System.Collections.Generic;			// List

using System.Security.Cryptography;

public class GameUI : MonoBehaviour {
	
	public void Create_Map(){
		Create_Popup("Popup_Map");
	}
	
	public void Create_Info(){
		Create_Popup("Popup_Info");
	}
	
	public void Create_Notice(){
		Create_Popup("Popup_Point");
	}
	
	public void Create_Report(){ Create_Popup("Popup_Player_List"); }
	public void Create_PVP_Ranking(){ Create_Popup("Popup_PVP_Ranking_List"); }
	
	
	/// <summary>
	/// The name is both the tag searched for an open instance and the Resources path loaded;
	/// nothing happens if one is already open or if no Player-tagged object exists.
	/// </summary>
	private void Create_Popup(string popup){
		GameObject _Popup = GameObject.FindWithTag(popup);
		Debug.Log("_Popup: "+_Popup);
		if(_Popup){
			return;
		}
		GameObject _Player = GameObject.FindWithTag("Player");
		if(_Player==null){
			return;
		}
		_Player.SendMessage("AttackOFF", SendMessageOptions.DontRequireReceiver );
		GameObject _prefab = Instantiate(Resources.Load(popup), Vector3.zero, Quaternion.identity) as GameObject;
		Debug.Log("_prefab "+_prefab);
		NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, _prefab);
		UIJoystick _UIJoystick = GameObject.FindWithTag("NGUI_JOYSTICK").GetComponent<UIJoystick>();
	    _UIJoystick.ResetJoystick();
		
		Camera.main.SendMessage("CharacterHUD_SetOnOff" , false, SendMessageOptions.DontRequireReceiver );

		if(Admob.bannerView != null ){
			Admob.bannerView.Hide();
		}
	}
	
}
