/*
 * Checks at startup that the game runs on Android, iOS or the macOS editor, records the built-in
 * client versions, then downloads a server settings XML. Each child of a FORCE_ONLINE element is
 * matched by name: a higher server version for the current platform opens an update popup, and the
 * other values are stored in ObscuredPrefs. end_flag becomes true once the download is handled,
 * including after a request error.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

using CodeStage.AntiCheat.ObscuredTypes;	// 코드 스테이지 - 압축할 때 제외

public class Load_Server_Info : MonoBehaviour {

	public int server_combine;
	public int unity3d_ads;
	
	public int admob_institial;
	public int admob_banner;
	
	public float SERVER_VERSION_ANDROID  = 1.0f;
	public float SERVER_VERSION_IOS = 1.0f;
	public string url = "http://www.gameserver.example/Dinos_Online/Dinos_Online_ServerInfo.xml";

	public bool end_flag = false;
	
	public bool Popup_Server_flag = false;
	
	void Start(){
		// Any other platform, including the Windows editor, quits the application at once, so no
		// settings are loaded there.
		if( Application.platform != RuntimePlatform.Android  
			&& Application.platform != RuntimePlatform.IPhonePlayer 
			&& Application.platform != RuntimePlatform.OSXEditor ){
		
				Application.Quit();
				return;
		}
		
		// The inspector values are written before loading, so the prefs hold this build's versions
		// even if the download fails.
		ObscuredPrefs.SetFloat("SERVER_VERSION_ANDROID", SERVER_VERSION_ANDROID );
		ObscuredPrefs.SetFloat("SERVER_VERSION_IOS", SERVER_VERSION_IOS );
		Debug.Log("SERVER_VERSION_ANDROID: "+ObscuredPrefs.GetFloat("SERVER_VERSION_ANDROID") );		
		Debug.Log("SERVER_VERSION_IOS: "+ObscuredPrefs.GetFloat("SERVER_VERSION_IOS") );	
		
					
		StartLoad();
	}
	
	public void StartLoad ()
	{
		StartCoroutine("StartLoadXML");
		
	}
	
	
	IEnumerator StartLoadXML(){
		
		WWW www = new WWW(url);
		yield return www;
		
		if (www.error == null)
		{

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			// A parse error is logged, and the code goes on to the tag search rather than
			// stopping.
			try {
				xmlDoc.LoadXml(www.text.Trim());
			} catch (System.Exception ex) {
				  Debug.Log("StartLoadXML Error: "+ex);
			}
			
			
			XmlNodeList forceOnlineList = xmlDoc.GetElementsByTagName("FORCE_ONLINE");
			foreach (XmlNode forceOnline in forceOnlineList)
			{
				XmlNodeList items = forceOnline.ChildNodes;	
				foreach(XmlNode item in items){
					
					if(item.Name == "SERVER_VERSION_ANDROID" ){
						// InvariantCulture makes the decimal point a dot whatever the device
						// locale, so "1.1" reads as 1.1.
						float server_version_android = System.Convert.ToSingle(item.InnerText, System.Globalization.CultureInfo.InvariantCulture);	
						Debug.Log("SERVER_VERSION_ANDROID: "+server_version_android);	
						// Only a strictly higher server version opens the popup: 1.1 against the
						// built-in 1.0 does, 1.0 does not.
						if( Application.platform == RuntimePlatform.Android && server_version_android > SERVER_VERSION_ANDROID ){
							this.Popup_Update();
						}
					}else if(item.Name == "SERVER_VERSION_IOS" ){
						float server_version_ios = System.Convert.ToSingle(item.InnerText, System.Globalization.CultureInfo.InvariantCulture);	
						Debug.Log("SERVER_VERSION_IOS: "+server_version_ios);	
						if( Application.platform == RuntimePlatform.IPhonePlayer && server_version_ios > SERVER_VERSION_IOS ){
							this.Popup_Update();
						}
					}else if(item.Name == "SERVER_COMBINE" ){
						// ToInt16 throws on non-numeric or out-of-range text, which ends the
						// coroutine before end_flag is set; the same holds for each conversion
						// below.
						server_combine = System.Convert.ToInt16(item.InnerText);	
						Debug.Log("server_combine: "+server_combine);	
						ObscuredPrefs.SetInt("SERVER_COMBINE", server_combine);	
					}else if(item.Name == "UNITY3D_ADS" ){
						unity3d_ads = System.Convert.ToInt16(item.InnerText);	
						Debug.Log("UNITY3D_ADS: "+unity3d_ads);	
						ObscuredPrefs.SetInt("UNITY3D_ADS_FLAG", unity3d_ads);	
					}else if(item.Name == "ADMOB_INTERTITIAL" ){
						admob_institial = System.Convert.ToInt16(item.InnerText);	
						Debug.Log("ADMOB_INTERTITIAL: "+admob_institial);	
						ObscuredPrefs.SetInt("ADMOB_INTERTITIAL_FLAG", admob_institial);	
					}else if(item.Name == "ADMOB_BANNER" ){
						admob_banner = System.Convert.ToInt16(item.InnerText);	
						Debug.Log("ADMOB_BANNER: "+admob_banner);	
						ObscuredPrefs.SetInt("ADMOB_BANNER_FLAG", admob_banner);	
					}else if(item.Name == "SERVER_PERFORMANCE" ){
						int SERVER_PERFORMANCE = System.Convert.ToInt16(item.InnerText);	
						Debug.Log("SERVER_PERFORMANCE: "+SERVER_PERFORMANCE);	
						ObscuredPrefs.SetInt("SERVER_PERFORMANCE", SERVER_PERFORMANCE);	
					}else if(item.Name == "HACK_FREE_MAX_POINT" ){
						// The Int64 value is widened to float, which keeps whole numbers exact
						// only up to 16777216; above that they round, so 30000001 is stored as
						// 30000000.
						float HACK_FREE_MAX_POINT = System.Convert.ToInt64(item.InnerText);	
						Debug.Log("HACK_FREE_MAX_POINT: "+HACK_FREE_MAX_POINT);	
						ObscuredPrefs.SetFloat("HACK_FREE_MAX_POINT", HACK_FREE_MAX_POINT);
					}else if(item.Name == "HACK_FREE_MAX_POINT_21" ){
						float HACK_FREE_MAX_POINT_21 = System.Convert.ToInt64(item.InnerText);	
						Debug.Log("HACK_FREE_MAX_POINT_21: "+HACK_FREE_MAX_POINT_21);	
						ObscuredPrefs.SetFloat("HACK_FREE_MAX_POINT_21", HACK_FREE_MAX_POINT_21);
					}else if(item.Name == "HACK_FREE_MAX_POINT_41" ){
						float HACK_FREE_MAX_POINT_41 = System.Convert.ToInt64(item.InnerText);	
						Debug.Log("HACK_FREE_MAX_POINT_41: "+HACK_FREE_MAX_POINT_41);	
						ObscuredPrefs.SetFloat("HACK_FREE_MAX_POINT_41", HACK_FREE_MAX_POINT_41);
					}else if(item.Name == "HACK_FREE_MAX_POINT_71" ){
						float HACK_FREE_MAX_POINT_71 = System.Convert.ToInt64(item.InnerText);	
						Debug.Log("HACK_FREE_MAX_POINT_71: "+HACK_FREE_MAX_POINT_71);	
						ObscuredPrefs.SetFloat("HACK_FREE_MAX_POINT_71", HACK_FREE_MAX_POINT_71);
					}else if(item.Name == "HACK_PAY_MAX_POINT" ){
						float HACK_PAY_MAX_POINT = System.Convert.ToInt64(item.InnerText);	
						Debug.Log("HACK_PAY_MAX_POINT: "+HACK_PAY_MAX_POINT);	
						ObscuredPrefs.SetFloat("HACK_PAY_MAX_POINT", HACK_PAY_MAX_POINT);
					}					
					
				}
			}
		}
		else
		{
			Debug.Log("ERROR: "+www.error);
		}
		
		// Reached after both a successful load and a request error.
		end_flag = true;
	}	
	
	private void Popup_Update(){
		
		Popup_Server_flag = true;
		
		GameObject _prefab = Instantiate(Resources.Load("Popup_Server"), Vector3.zero, Quaternion.identity) as GameObject;		
		// The popup is parented under HUDRoot_Popup.go without the tag check GameUI uses, so each
		// call adds a new instance.
		NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, _prefab);
	}
}
