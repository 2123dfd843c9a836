// The start: plays the engine's part for the game's scripts. Run from the repository's root:
// dotnet run --project example [server settings URL] [rooms URL]
using System;
using System.IO;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// The default is a file URI built from an absolute path, so WWW can fetch it the same way as an
// http URL; the path resolves from the current directory, which is why the example runs from the
// repository root.
string serverUrl = args.Length > 0 ? args[0] : new Uri(Path.GetFullPath("stubs/server/server_info.xml")).AbsoluteUri;
string roomUrl = args.Length > 1 ? args[1] : new Uri(Path.GetFullPath("stubs/server/room_info.xml")).AbsoluteUri;

// The scene: the objects that the scripts look for.
new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
new GameObject("Player") { tag = "Player" };
// The offset is non-zero so that a reset to Vector3.zero shows in the object's state.
new GameObject("Joystick") { tag = "NGUI_JOYSTICK" }.AddComponent<UIJoystick>().position = new Vector3(3, 4, 0);
GameObject hudRoot = new GameObject("HUDRoot_Popup");
hudRoot.AddComponent<HUDRoot_Popup>();
// Any call through Admob.bannerView throws while the static field is still null.
Admob.bannerView = new BannerView();

// Deliver calls components in the order they were added, so each message reaches GameUI first and
// HackSearch last.
GameObject game = new GameObject("Game");
GameUI gameUI = game.AddComponent<GameUI>();
// AddComponent has already run Awake, so url is set only by the time Start runs.
game.AddComponent<Load_Server_Info>().url = serverUrl;
game.AddComponent<LoadXML>().url = roomUrl;
HackCheck hackCheck = game.AddComponent<HackCheck>();
HackTest hackTest = game.AddComponent<HackTest>();
HackSearch hackSearch = game.AddComponent<HackSearch>();
game.AddComponent<PhotonView>();
GameObject spawner = new GameObject("Spawner");
spawner.transform.position = new Vector3(1, 2, 3);
LoadSceneObject loadSceneObject = spawner.AddComponent<LoadSceneObject>();
loadSceneObject.load_object_name = "SceneObject";

// The game's menu goes online, then the engine starts the scene and runs a few frames.
PlayerPrefs.SetInt("NETWORK", 1);
// Coroutines started here run to their end at once, so the server and room files are loaded before
// this call returns.
game.SendMessage("Start");
// With Time.deltaTime fixed at 0.02, three frames add up to 0.06 seconds.
for (int frame = 0; frame < 3; frame++) {
	game.SendMessage("Update");
}

// The HUD's buttons, the hack checks, a spawn and an RPC from the network.
gameUI.Create_Map();
gameUI.Create_Info();
gameUI.Create_Notice();
gameUI.Create_Report();
gameUI.Create_PVP_Ranking();
hackTest.need_point = hackCheck.need_point = 1000;
game.SendMessage("Check_Hack");
loadSceneObject.Create_SceneObject();
// Call picks the first method with this name and six parameters, and Invoke throws if the boxed
// ints don't fit its parameter types.
game.GetComponent<PhotonView>().RPC("Net_Player_Set_Data", PhotonTargets.All, 10, 20, 1, 2, 3, 4);

Console.WriteLine("PlayerPrefs ROOM COUNT: " + PlayerPrefs.GetInt("ROOM COUNT"));
// GetInt gives 0 both for a missing key and for a key stored as a float.
foreach (string key in new[] { "SERVER_COMBINE", "UNITY3D_ADS_FLAG", "ADMOB_INTERTITIAL_FLAG", "ADMOB_BANNER_FLAG", "SERVER_PERFORMANCE" }) {
	Console.WriteLine("ObscuredPrefs " + key + ": " + ObscuredPrefs.GetInt(key));
}
foreach (string key in new[] { "SERVER_VERSION_ANDROID", "SERVER_VERSION_IOS", "HACK_FREE_MAX_POINT", "HACK_FREE_MAX_POINT_21", "HACK_FREE_MAX_POINT_41", "HACK_FREE_MAX_POINT_71", "HACK_PAY_MAX_POINT" }) {
	Console.WriteLine("ObscuredPrefs " + key + ": " + ObscuredPrefs.GetFloat(key));
}
Load_Server_Info serverInfo = game.GetComponent<Load_Server_Info>();
Console.WriteLine("end_flag: " + serverInfo.end_flag + ", Popup_Server_flag: " + serverInfo.Popup_Server_flag);
foreach (string popup in new[] { "Popup_Server", "Popup_Map", "Popup_Info", "Popup_Point", "Popup_Player_List", "Popup_PVP_Ranking_List" }) {
	GameObject open = GameObject.FindWithTag(popup);
	// The implicit bool conversion makes a popup that isn't found print False instead of throwing.
	Console.WriteLine("popup " + popup + " under the HUD root: " + (open && open.transform.parent == hudRoot.transform));
}
Console.WriteLine("hack_flag: " + hackCheck.hack_flag);
Console.WriteLine("check_flag: " + hackSearch.check_flag + ", check_time: " + hackSearch.check_time);
// FindWithTag returns null when no object has the tag, and reading transform from that null
// throws.
Console.WriteLine("spawned SceneObject at " + GameObject.FindWithTag("SceneObject").transform.position);
