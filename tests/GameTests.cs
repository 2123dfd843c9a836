/*
 * Tests drive game scripts inside one in-memory scene. Each test builds its objects by hand, then
 * plays the engine's part by sending "Start" or "Update" as messages and calling methods directly.
 * The scene list, PlayerPrefs and the platform are static and shared, so parallel runs are
 * switched off and the constructor resets them. Server data comes from files in a "server" folder
 * beside the test binaries, fetched through file URLs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static string Url(string file) { return new Uri(Path.Combine(AppContext.BaseDirectory, "server", file)).AbsoluteUri; }

	/// <summary>
	/// xUnit makes a new instance for every test, so this reset runs before each one; LoadScene
	/// empties the static scene list.
	/// </summary>
	public GameTests() {
		SceneManager.LoadScene("Test");
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.Android;
	}

	// Takes the messages that a popup sends to the player and the main camera.
	class Receiver : MonoBehaviour {
		/// <summary>
		/// Collects messages from both Receivers in the order they arrive, so one string shows
		/// which calls happened and how many times; tests clear it first.
		/// </summary>
		public static string got;
		/// <summary>
		/// Private receivers are still reached, because message delivery also searches non-public
		/// methods.
		/// </summary>
		void AttackOFF() { got += "AttackOFF "; }
		void CharacterHUD_SetOnOff(bool on) { got += "CharacterHUD_SetOnOff " + on; }
	}

	[Fact]
	public void Popup_opens_once_under_the_HUD_root_and_needs_a_player() {
		new GameObject("HUDRoot_Popup").AddComponent<HUDRoot_Popup>();
		GameUI gameUI = new GameObject("Game").AddComponent<GameUI>();
		// With no player or main camera in the scene, this call must not open any popup.
		gameUI.Create_Map();
		Assert.Null(GameObject.FindWithTag("Popup_Map"));

		// Camera.main finds this object by its "MainCamera" tag.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Receiver>().gameObject.AddComponent<Camera>();
		new GameObject("Player") { tag = "Player" }.AddComponent<Receiver>();
		UIJoystick joystick = new GameObject("Joystick") { tag = "NGUI_JOYSTICK" }.AddComponent<UIJoystick>();
		joystick.position = new Vector3(3, 4, 0);
		Admob.bannerView = new BannerView();
		Receiver.got = "";
		// Called twice, yet the assertions below expect a single popup and each message only once.
		gameUI.Create_Map();
		gameUI.Create_Map();

		GameObject popup = Assert.Single(GameObject.FindGameObjectsWithTag("Popup_Map"));
		Assert.Same(HUDRoot_Popup.go.transform, popup.transform.parent);
		Assert.Equal(Vector3.zero, joystick.position);
		Assert.Equal("AttackOFF CharacterHUD_SetOnOff False", Receiver.got);
		Assert.True(Admob.bannerView.hidden);
	}

	/// <summary>
	/// The HUD root must exist because popups are parented under it. appVersion is stored as
	/// SERVER_VERSION_ANDROID, and results are checked as soon as Start returns.
	/// </summary>
	static Load_Server_Info LoadServerInfo(string url, float appVersion = 1.0f) {
		new GameObject("HUDRoot_Popup").AddComponent<HUDRoot_Popup>();
		GameObject game = new GameObject("Game");
		Load_Server_Info serverInfo = game.AddComponent<Load_Server_Info>();
		serverInfo.url = url;
		serverInfo.SERVER_VERSION_ANDROID = appVersion;
		game.SendMessage("Start");
		return serverInfo;
	}

	[Fact]
	public void Server_info_is_stored_and_a_newer_version_opens_Popup_Server() {
		Load_Server_Info serverInfo = LoadServerInfo(Url("server_info.xml"));

		// Values are joined into one string for a compact comparison. Whole-number floats print
		// with no decimal separator, so the current culture does not change the text.
		Assert.Equal("1 1 0 1 2", string.Join(" ", new[] { "SERVER_COMBINE", "UNITY3D_ADS_FLAG", "ADMOB_INTERTITIAL_FLAG", "ADMOB_BANNER_FLAG", "SERVER_PERFORMANCE" }.Select(ObscuredPrefs.GetInt)));
		Assert.Equal("1 5000 7000 9000 12000 20000", string.Join(" ", new[] { "SERVER_VERSION_ANDROID", "HACK_FREE_MAX_POINT", "HACK_FREE_MAX_POINT_21", "HACK_FREE_MAX_POINT_41", "HACK_FREE_MAX_POINT_71", "HACK_PAY_MAX_POINT" }.Select(ObscuredPrefs.GetFloat)));
		GameObject popup = Assert.Single(GameObject.FindGameObjectsWithTag("Popup_Server"));
		Assert.Same(HUDRoot_Popup.go.transform, popup.transform.parent);
		Assert.True(serverInfo.Popup_Server_flag && serverInfo.end_flag);
	}

	[Fact]
	public void Server_info_branches() {
		// Under a culture that writes decimal commas, a server version still must not count as
		// newer than 1.1.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Load_Server_Info notNewer = LoadServerInfo(Url("server_info.xml"), 1.1f);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.True(notNewer.end_flag && !notNewer.Popup_Server_flag);
		Assert.Null(GameObject.FindWithTag("Popup_Server"));

		// A truncated XML file and a missing file must both still end loading with end_flag set.
		string badXml = Path.GetTempFileName();
		File.WriteAllText(badXml, "<FORCE_ONLINE><SERVER_COMBINE>1");
		Assert.True(LoadServerInfo(new Uri(badXml).AbsoluteUri).end_flag);
		File.Delete(badXml);
		Assert.True(LoadServerInfo(Url("missing.xml")).end_flag);

		// On a platform other than the ones the game targets, loading must not reach its end
		// state.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.False(LoadServerInfo(Url("server_info.xml")).end_flag);
	}

	[Fact]
	public void Room_count_loads_only_when_online() {
		GameObject game = new GameObject("Game");
		game.AddComponent<LoadXML>().url = Url("room_info.xml");
		game.SendMessage("Start");
		// With no NETWORK pref set, the room count is not loaded.
		Assert.Equal(0, PlayerPrefs.GetInt("ROOM COUNT"));

		PlayerPrefs.SetInt("NETWORK", 1);
		game.SendMessage("Start");
		Assert.Equal(12, PlayerPrefs.GetInt("ROOM COUNT"));
	}

	[Fact]
	public void Hack_check_flags_need_point_plus_150_at_or_over_heck_point() {
		HackCheck hackCheck = new GameObject("Player").AddComponent<HackCheck>();
		hackCheck.need_point = 1000;
		hackCheck.Check_Hack();
		Assert.False(hackCheck.hack_flag);

		hackCheck.heck_point = 1150;
		hackCheck.Check_Hack();
		Assert.True(hackCheck.hack_flag);
	}

	[Fact]
	public void Hack_search_takes_player_data_by_RPC_and_counts_time() {
		GameObject other = new GameObject("Other Player");
		HackSearch hackSearch = other.AddComponent<HackSearch>();
		// The RPC is delivered locally to the components on this same object, so HackSearch
		// receives the six values at once.
		other.AddComponent<PhotonView>().RPC("Net_Player_Set_Data", PhotonTargets.All, 10, 20, 1, 2, 3, 4);
		other.SendMessage("Update");
		other.SendMessage("Update");

		Assert.True(hackSearch.check_flag);
		// need_point is private, so it is read by reflection.
		Assert.Equal(90f, typeof(HackSearch).GetField("need_point", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hackSearch));
		// Two Updates add deltaTime twice: 2 × 0.02 = 0.04.
		Assert.Equal(2 * Time.deltaTime, hackSearch.check_time);
	}

	[Fact]
	public void Scene_object_spawns_at_the_objects_place_either_way() {
		// Runs once for each value of Create_Scene_flag; both paths must give the same placement.
		foreach (bool sceneObject in new[] { true, false }) {
			GameObject spawner = new GameObject("Spawner");
			spawner.transform.position = new Vector3(1, 2, 3);
			spawner.transform.rotation = new Quaternion(0, 1, 0, 0);
			LoadSceneObject loadSceneObject = spawner.AddComponent<LoadSceneObject>();
			loadSceneObject.load_object_name = "SceneObject";
			loadSceneObject.Create_Scene_flag = sceneObject;
			loadSceneObject.Create_SceneObject();

			// Resources.Load tags the prefab with its path and Instantiate copies that tag, so the
			// clone is found by "SceneObject".
			GameObject spawned = GameObject.FindWithTag("SceneObject");
			Assert.Equal("SceneObject(Clone)", spawned.name);
			Assert.Equal(new Vector3(1, 2, 3), spawned.transform.position);
			Assert.Equal(new Quaternion(0, 1, 0, 0), spawned.transform.rotation);
			// Clears the scene so that the next loop's lookup finds only its own clone.
			SceneManager.LoadScene("Test");
		}
	}

	[Fact]
	public void Hack_test_logs_need_point() {
		HackTest hackTest = new GameObject("Player").AddComponent<HackTest>();
		hackTest.need_point = 42;
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		// Debug.Log writes to Console, so the output is captured here and restored before the
		// assertion.
		Console.SetOut(log);
		hackTest.Check_Hack();
		Console.SetOut(stdout);
		Assert.Equal("need_point: 42" + Environment.NewLine, log.ToString());
	}
}
