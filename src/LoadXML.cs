/*
 * Once at start, if the NETWORK pref is nonzero, downloads an XML file and copies each ROOM
 * element's COUNT child into the ROOM COUNT pref.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class LoadXML : MonoBehaviour
{
	public string url = "http://www.gameserver.example/LifeOfBlackTiger/Info/ServerInfo.xml";

	// Use this for initialization
	void Start ()
	{
		Debug.Log("NETWORK: "+PlayerPrefs.GetInt("NETWORK") );
		if(PlayerPrefs.GetInt("NETWORK") ==0 ){
			return;	
		}
		
		StartCoroutine("StartLoadXML");
		
	}
	
	
	IEnumerator StartLoadXML(){
		
		WWW www = new WWW(url);
		yield return www;
		
		if (www.error == null)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver keeps the parser from fetching external DTDs or entities.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text.Trim());
			XmlNodeList roomList = xmlDoc.GetElementsByTagName("ROOM");
			foreach (XmlNode room in roomList)
			{
				XmlNodeList items = room.ChildNodes;	
				foreach(XmlNode item in items){
					if(item.Name == "COUNT"){
						// ToInt16 throws on non-numeric or out-of-short-range text, which ends the
						// coroutine.
						int count = System.Convert.ToInt16(item.InnerText);	
						PlayerPrefs.SetInt("ROOM COUNT", count);
						Debug.Log("ROOM COUNT: "+count);
						
						// Waits one frame after each stored count; a later ROOM overwrites the
						// earlier value.
						yield return true;
					}
				}
			}
		}
		else
		{
			Debug.Log("ERROR: "+www.error);
		}
	}
}
