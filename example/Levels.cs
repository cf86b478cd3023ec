// The game's levels and prefabs, built in code in place of Unity's scene files: each object is
// named as the scripts look it up, and the art and sounds are blank placeholders with only a name.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Levels
{
	// In build order: MenuScript_Main loads 1, 2 and 3 for Easy, Medium and Difficult, and 4 to load.
	public static void Register()
	{
		// Player loads index 0 first, so Menu_Thond must stay the first level added; the prefabs
		// registered here sit outside the scene until a level instantiates them or hands them out
		// with Resources.Load.
		Add(Resources.Add("MainMenu"), typeof(GUITexture), typeof(MenuScript_Main), typeof(SubMenuScript));
		Add(Resources.Add("Pause_Menu"), typeof(GUITexture), typeof(MenuScript_Pause));
		Add(Resources.Add("HighscoreMenu"), typeof(GUITexture), typeof(HScorePause));
		Add(Resources.Add("Firework"), typeof(Rigidbody)).rigidbody.useGravity = false;
		Engine.AddLevel("Menu_Thond", Menu);
		Engine.AddLevel("Thond", () => Game(false));
		Engine.AddLevel("Thond_Medium", () => Game(true));
		Engine.AddLevel("Thond_Hard", () => Game(false));
		Engine.AddLevel("LoadScene", Loading);
	}

	/// <summary>
	/// Attaches the types in the order given and returns the same object, so that calls can chain
	/// on it; with no types the object comes back unchanged.
	/// </summary>
	static GameObject Add(GameObject o, params Type[] components)
	{
		foreach (Type type in components)
			o.AddComponent(type);
		return o;
	}

	static GameObject Body(string name, Vector3 position, Vector3 size, bool gravity)
	{
		// A free body: a rigidbody with a collider whose size the caller sets, used for the ball,
		// the stumps, the bails and the far wall.
		GameObject o = Add(new GameObject(name), typeof(Rigidbody), typeof(Collider));
		o.transform.position = position;
		o.collider.size = size;
		o.rigidbody.useGravity = gravity;
		return o;
	}

	// The stumps and bails stand at z 13, past where a straight ball pitches.
	static CubeScript Stump(string name, float x, float y, float width, float height)
	{
		return Body(name, new Vector3(x, y, 13), new Vector3(width, height, 0.3f), false).AddComponent<CubeScript>();
	}

	/// <summary>
	/// The name is the only content of these placeholders, and it is what AudioSource.Play prints
	/// and what Player.Show lists as a button's image.
	/// </summary>
	static T Art<T>(T asset, string name) where T : Object
	{
		asset.name = name;
		return asset;
	}

	static void Sound()
	{
		SoundScript sound = new GameObject("Sound").AddComponent<SoundScript>();
		sound.buttonTextureMute = Art(new Texture2D(1, 1), "Mute");
		sound.buttonTextureUnMute = Art(new Texture2D(1, 1), "UnMute");
	}

	static void Menu()
	{
		Add(new GameObject("GameCam"), typeof(Camera));
		// The name is set on the copy here instead of relying on what Instantiate calls it.
		Object.Instantiate(Resources.Load("MainMenu")).name = "MainMenu";
		// It starts disabled, and Player.Show lists only enabled images, so it appears only once a
		// script enables it.
		Add(new GameObject("InstuctionsImg"), typeof(GUITexture)).guiTexture.enabled = false;
		Add(new GameObject("Instuctions"), typeof(Instructions));
		Sound();
		// Only the menu's object carries ManagerScript; the game levels build the same object
		// without it.
		Add(new GameObject("PlayservicesAdmobChartboost"), typeof(AdmobScript), typeof(PlayServicesScript), typeof(ManagerScript));
		Add(new GameObject("debug"), typeof(TextMesh));
	}

	// Easy and Difficult bowl with Thond, Medium with Thond_Medium. The camera stands 4.5 behind
	// the ball, which waits at the crease where the script puts it back.
	static void Game(bool medium)
	{
		// For example, Medium puts the ball at z -15.5 and the camera at z -20; the other two
		// levels use z -9.5 and -14.
		Vector3 crease = medium ? new Vector3(0, 1.4f, -15.5f) : new Vector3(0, 1.7f, -9.5f);
		Add(new GameObject("GameCam"), typeof(Camera)).transform.position = new Vector3(0, 2.7f, crease.z - 4.5f);
		GameObject ball = Body("Ball", crease, new Vector3(0.12f, 0.12f, 0.12f), true);
		// The ball gets two separate audio sources.
		Add(ball, typeof(AudioSource), typeof(AudioSource));
		// Order matters: the bowler takes these by index below, 0 to 2 for the stumps and 3 and 4
		// for the bails; each bail's x of ±0.055 is midway between the middle stump and an outer
		// one at ±0.11.
		CubeScript[] stumps = {
			Stump("StumpLeg", -0.11f, 0.37f, 0.04f, 0.72f), Stump("StumpM", 0, 0.37f, 0.04f, 0.72f), Stump("StumpOff", 0.11f, 0.37f, 0.04f, 0.72f),
			Stump("Bail1", -0.055f, 0.745f, 0.1f, 0.03f), Stump("Bail2", 0.055f, 0.745f, 0.1f, 0.03f)
		};
		// The ground has a collider but no rigidbody, so it is added without Body and neither
		// falls nor moves.
		GameObject plane = Add(new GameObject("Plane"), typeof(Collider));
		plane.transform.position = new Vector3(0, -0.5f, 5);
		plane.collider.size = new Vector3(40, 1, 50);
		foreach (string name in new[] { "GuiTextureTorque_Left", "GuiTextureTorque_Right", "ScoreBGLeft", "ScoreBGRight" })
			Add(new GameObject(name), typeof(GUITexture));
		foreach (string name in new[] { "Text_HScore", "Text_Score", "Text_Score_Temp", "Text_Torque", "Text_TouchStart", "Text_TouchEnd" })
			Add(new GameObject(name), typeof(GUIText));
		Add(new GameObject("PlayservicesAdmobChartboost"), typeof(AdmobScript), typeof(PlayServicesScript));
		Add(new GameObject("debug"), typeof(TextMesh));
		Sound();
		PauseButtonScript pause = new GameObject("PauseButton").AddComponent<PauseButtonScript>();
		pause.buttonTextureMute = Art(new Texture2D(1, 1), "Resume");
		pause.buttonTextureUnMute = Art(new Texture2D(1, 1), "Pause");

		// Thond and Thond_Medium share these field names but not a type used here, so the
		// assignments below bind at run time, and a field missing from either class throws only
		// when the level builds.
		dynamic bowler;
		if (medium) {
			// Only Medium has this 40-wide wall at z 20.
			Body("Cube", new Vector3(0, 2.01f, 20), new Vector3(40, 4, 1), false);
			bowler = ball.AddComponent<Thond_Medium>();
			// Resources.Load hands back the registered prefab itself, not a copy.
			bowler.firework = (GameObject)Resources.Load("Firework");
		} else {
			Thond thond = ball.AddComponent<Thond>();
			thond.ballWhoosh = Art(new AudioClip(), "whoosh");
			thond.floorHit = Art(new AudioClip(), "floor");
			thond.stumpHit = Art(new AudioClip(), "stump");
			thond.bailHit = Art(new AudioClip(), "bail");
			thond.applause = Art(new AudioClip(), "applause");
			thond.awww = Art(new AudioClip(), "aww");
			bowler = thond;
		}
		// Find relies on the text objects made earlier in this method, so these lines must come
		// after them.
		bowler.guitextBallTorque = GameObject.Find("Text_Torque").guiText;
		bowler.guitextStart = GameObject.Find("Text_TouchStart").guiText;
		bowler.guitextEnd = GameObject.Find("Text_TouchEnd").guiText;
		bowler.stumpLeg = stumps[0];
		bowler.stumpMid = stumps[1];
		bowler.stumpOff = stumps[2];
		bowler.bail1 = stumps[3];
		bowler.bail2 = stumps[4];
		ball.AddComponent<Score>();
	}

	static void Loading()
	{
		Add(new GameObject("LoadingText"), typeof(GUIText)).guiText.text = "Loading...";
		// This makes Loading1 to Loading4.
		for (int i = 1; i <= 4; i++)
			Add(new GameObject("Loading" + i), typeof(GUITexture));
		Add(new GameObject("Loader"), typeof(NewBehaviourScript));
	}
}
