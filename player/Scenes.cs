/*
 * Builds each scene's objects in code. Register ties every scene name to a builder method, and the
 * builders in the Scenes files make named GameObjects through Build, add the scene's scripts and
 * fill their inspector fields with the objects just made. Buttons send their messages either to
 * the scene's own script or to a shared object holding Move, which Move() creates. Object names
 * matter: PlayerSession finds the targets of tap, press and release with GameObject.Find, so
 * renaming a button changes the command that reaches it.
 */
using UnityEngine;

/// <summary>
/// The scene table: for each scene name that LoadLevel uses, the objects that its scripts look
/// up, with their inspector fields filled.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		// PlayerSession.Start passes this exact string to EngineHost.Boot, so the logo scene must
		// stay registered under it.
		EngineHost.RegisterScene("IxlatorLogo", IxlatorLogo);
		EngineHost.RegisterScene("Start_adtest", StartAdtest);
		EngineHost.RegisterScene("AreaSelect", AreaSelect);
		EngineHost.RegisterScene("AreaAction", AreaAction);
		EngineHost.RegisterScene("Main7", Main7);
		EngineHost.RegisterScene("HitAction3", HitAction3);
		EngineHost.RegisterScene("Result", Result);
		EngineHost.RegisterScene("Library3", Library3);
		EngineHost.RegisterScene("Credit", Credit);
	}

	/// <summary>The object whose Move handlers the scene's buttons call.</summary>
	static GameObject Move()
	{
		GameObject move = Build.Object("Move");
		move.AddComponent<Move>();
		return move;
	}

	/// <summary>ItemCount with its bait and potion labels.</summary>
	static ItemCount Items()
	{
		// Each call makes a new ItemCount object, with three labels as children that start with
		// empty text.
		GameObject items = Build.Object("ItemCount");
		ItemCount itemCount = items.AddComponent<ItemCount>();
		itemCount.makieLabel = Build.Label("MakieCount", items.transform, "");
		itemCount.healItemLabel = Build.Label("PotionCount", items.transform, "");
		itemCount.maxHealItemLabel = Build.Label("PotionMax", items.transform, "");
		return itemCount;
	}

	static void IxlatorLogo()
	{
		GameObject logo = Build.Object("IxlatorLogo");
		GUITexture guiTexture = logo.AddComponent<GUITexture>();
		guiTexture.texture = Build.Texture("logo_bg", 960, 640);
		logo.AddComponent<AnimatedTex>();
		IxlatorLogo script = logo.AddComponent<IxlatorLogo>();
		script.font = new Font();
		script.guiTexture = guiTexture;
		// Makes 74 frames named logo00 to logo73 by the "00" format, each 480 by 320, which is
		// half the 960 by 640 background in each direction.
		script.frames = new Texture2D[74];
		for (int i = 0; i < script.frames.Length; i++)
		{
			script.frames[i] = Build.Texture("logo" + i.ToString("00"), 480, 320);
		}

		Build.Object("TextRead").AddComponent<TextRead>();
		ScreenResolution resolution = Build.Object("ScreenResolution").AddComponent<ScreenResolution>();
		resolution.ScreenWidth = 960;
		resolution.ScreenHeight = 640;
		// PlayerSession.Start sets Debug.isDebugBuild from the --debug argument before it boots
		// this scene, so the FPS counter exists only in debug runs.
		if (Debug.isDebugBuild)
		{
			Build.Object("FpsCounter").AddComponent<FpsCounter>();
		}

		GameObject sound = Build.Object("SoundManager");
		SoundManager manager = sound.AddComponent<SoundManager>();
		// Build.Clips indexes the clips by enum value. The lengths are placeholder durations in
		// seconds: 140 for music, 0.5 for sound effects and 1.5 for voices.
		manager.bgmClips = Build.Clips(typeof(Enums.SoundListBGM), 140.0f);
		manager.seClips = Build.Clips(typeof(Enums.SoundListSE), 0.5f);
		manager.voiceClips = Build.Clips(typeof(Enums.SoundListVoice), 1.5f);
	}

	static void StartAdtest()
	{
		GameObject move = Move();

		GameObject title = Build.Object("StartScene");
		StartSceneScript script = title.AddComponent<StartSceneScript>();
		Transform menu = Build.Object("Menu").transform;
		// Buttons that target move switch scenes, and the rest send to StartSceneScript on the
		// title object. The script receives them in this array order.
		script.buttons = new UIButton[]
		{
			Build.Button("StartButton", menu, move, "MoveAreaSelect"),
			Build.Button("LibraryButton", menu, move, "MoveLibrary"),
			Build.Button("CreditButton", menu, move, "MoveCredit"),
			Build.Button("ConfigButton", menu, title, "ConfigPanelOpen"),
			Build.Button("RankingButton", menu, title, "ShowScore"),
			Build.Button("SendScoreButton", menu, title, "SendScore"),
			Build.Button("CloseButton", menu, title, "ClosePanelOpen"),
		};

		Transform config = Build.Object("ConfigPanel").transform;
		Build.Button("ConfigCloseButton", config, title, "ConfigPanelClose");
		script.helpButtons = new UIButton[]
		{
			Build.Button("HelpOnButton", config, title, "SetHelpOn"),
			Build.Button("HelpOffButton", config, title, "SetHelpOff"),
		};
		script.muteButtons = new UIButton[]
		{
			Build.Button("SoundOnButton", config, title, "SetSoundOn"),
			Build.Button("SoundOffButton", config, title, "SetSoundOff"),
		};
		script.vibrationButtons = new UIButton[]
		{
			Build.Button("VibrationOnButton", config, title, "SetVibrationOn"),
			Build.Button("VibrationOffButton", config, title, "SetVibrationOff"),
		};
		// Made before modeButtons so that its label can be parented to it. It then sits second in
		// the array, after the normal-mode button.
		UIButton hardMode = Build.Button("HardModeButton", config, title, "SetHardModeOn");
		Build.Label("HardModeLabel", hardMode.transform, "Hard mode");
		script.modeButtons = new UIButton[]
		{
			Build.Button("NormalModeButton", config, title, "SetHardModeOff"),
			hardMode,
		};

		Transform close = Build.Object("ClosePanel").transform;
		Build.Button("ClosePanelCloseButton", close, title, "ClosePanelClose");

		UISprite adArea = Build.Sprite("AdArea", null, "ad_area");
		// The width of 960 matches the ScreenResolution width set in the logo scene.
		adArea.transform.localScale = new Vector3(960, 100, 1);
		script.adAreaSprits = new UISprite[] { adArea };

		GameObject quit = Build.Object("AppliQuit");
		AppliQuit appliQuit = quit.AddComponent<AppliQuit>();
		// The panel holds both 0.5 s clips, neither played automatically. Its yes and no buttons
		// send to the AppliQuit object, not to the panel.
		appliQuit.Panels = Build.Object("AppliQuitPanel");
		Build.Animation(appliQuit.Panels, 0.5f, "AppliQuitYesNo", "AppliQuitNo");
		Build.Button("AppliQuitYesButton", appliQuit.Panels.transform, quit, "AppliQuitYes");
		Build.Button("AppliQuitNoButton", appliQuit.Panels.transform, quit, "AppliQuitNo");
	}
}
