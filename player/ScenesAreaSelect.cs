/*
 * Builds the area-select scene: four area buttons that send to the AreaSelect script, lock markers
 * with their counters, ten stamina sprites, the item and life counters, and the KakinWindow,
 * KaihukuWindow and quit panels, each a named object with placeholder animation clips. It ends
 * with the return-to-title setup that the library scene also uses.
 */
using UnityEngine;

public static partial class Scenes
{
	static void AreaSelect()
	{
		Move();

		GameObject scene = Build.Object("AreaSelect");
		AreaSelect script = scene.AddComponent<AreaSelect>();
		Transform map = Build.Object("Map").transform;
		script.buttons = new UIButton[]
		{
			Build.Button("ShinbashiButton", map, scene, "SelectShinbashi"),
			Build.Button("KaigishituButton", map, scene, "SelectKaigishitu"),
			Build.Button("KabunushiSoukaiButton", map, scene, "SelectKabunushiSoukai"),
			Build.Button("KokkaiGizidouButton", map, scene, "SelectKokkaiGizidou"),
		};
		// There are three locks for four area buttons. Their names run from Lock2 to Lock4, built
		// from i + 2, and each lock carries its two count labels as children.
		script.lockObject = new GameObject[3];
		script.unLockRestCountLabel = new UILabel[3];
		script.unLockBaseCountLabel = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			script.lockObject[i] = Build.Sprite("Lock" + (i + 2), map, "lock").gameObject;
			script.unLockRestCountLabel[i] = Build.Label("LockRestCount" + (i + 2), script.lockObject[i].transform, "");
			script.unLockBaseCountLabel[i] = Build.Label("LockBaseCount" + (i + 2), script.lockObject[i].transform, "");
		}

		Transform stamina = Build.Object("Stamina").transform;
		// Ten sprites named Stamina1 to Stamina10, all children of Stamina along with the label
		// for the remaining time.
		script.staminaSprite = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			script.staminaSprite[i] = Build.Sprite("Stamina" + (i + 1), stamina, "stamina").gameObject;
		}
		script.restLifeTimeLabel = Build.Label("RestLifeTime", stamina, "");
		script.totalScore = Build.Label("TotalScore", null, "");

		script.obj = Build.Sprite("Player", null, "player").gameObject;
		Build.Animation(script.obj, 1.0f, "AreaSelectPlayerMove");

		script.openCommnetObject = Build.Object("OpenComment");
		Build.Animation(script.openCommnetObject, 2.0f, "OpenCommentAnim");
		script.openCommnetLabel = Build.Label("OpenCommentLabel", script.openCommnetObject.transform, "");

		// Kept as a target, because the use button below sends UseKaihuku to this ItemCount
		// object.
		GameObject items = Items().gameObject;

		GameObject lives = Build.Object("LifeCount");
		LifeCount lifeCount = lives.AddComponent<LifeCount>();
		lifeCount.lifeLabel = Build.Label("Life", lives.transform, "");
		lifeCount.maxLifeLabel = Build.Label("LifeMax", lives.transform, "");
		Build.Object("LifeTime").AddComponent<LifeTime>();

		script.kakinWindow = Build.Object("KakinWindow");
		Build.Animation(script.kakinWindow, 0.5f, "kakinmenu", "kakinmenuclose");
		Transform kakin = script.kakinWindow.transform;
		Build.Button("KakinMenuPotion1Button", kakin, scene, "KakinMenuPotion1ButtonPush");
		Build.Button("KakinMenuPotion5Button", kakin, scene, "KakinMenuPotion5ButtonPush");
		Build.Button("KakinMenuPotion15Button", kakin, scene, "KakinMenuPotion15ButtonPush");
		Build.Button("KakinMenuSelectButton", kakin, scene, "KakinMenuButtonSelect");
		Build.Button("KakinMenuCloseButton", kakin, scene, "KakinMenuClose");
		script.life0WindowLabelBase = Build.Label("Life0LabelBase", kakin, "");
		script.life0WindowLabel1 = Build.Label("Life0Label1", kakin, "");
		script.life0WindowLabel2 = Build.Label("Life0Label2", kakin, "");
		script.kakinMenuA = Build.With<UIPanel>("KakinMenuA", kakin);
		Build.Animation(script.kakinMenuA.gameObject, 0.5f, "kakinmenu");
		script.kakinMenuA.gameObject.AddComponent<kakinmenuanim>();

		script.kaihukuWindow = Build.Object("KaihukuWindow");
		Build.Animation(script.kaihukuWindow, 0.5f, "kakinmenu", "kakinmenuclose");
		// One click fires two messages: UseKaihuku to ItemCount and, from the second
		// UIButtonMessage on the same object, KaihukuUseClose to the scene script. The cancel
		// button sends only the close.
		UIButton use = Build.Button("KaihukuUseButton", script.kaihukuWindow.transform, items, "UseKaihuku");
		Build.Message(use.gameObject, scene, "KaihukuUseClose", UIButtonMessage.Trigger.OnClick);
		Build.Button("KaihukuCancelButton", script.kaihukuWindow.transform, scene, "KaihukuUseClose");

		QuitButton quit = Build.Object("QuitButton").AddComponent<QuitButton>();
		quit.Panels = Build.Object("QuitPanel");
		Build.Animation(quit.Panels, 0.5f, "QuitWindowOpen", "QuitWindowPushNo");
		// The quit buttons send AppliQuitYes and AppliQuitNo to the QuitButton object, the same
		// function names that AppliQuit takes in the start scene.
		Build.Button("QuitYesButton", quit.Panels.transform, quit.gameObject, "AppliQuitYes");
		Build.Button("QuitNoButton", quit.Panels.transform, quit.gameObject, "AppliQuitNo");

		ReturnButton();
	}

	/// <summary>The back-to-title button: iPhoneUp points its untargeted message at a copy of the
	/// platform's icon, which holds Move.</summary>
	static void ReturnButton()
	{
		// Because the function is not null, Build.Button still adds a UIButtonMessage here, even
		// though its target is null.
		Build.Button("ReturnBtn", null, null, "MoveTop");
		iPhoneUp icons = Build.Object("iPhoneUp").AddComponent<iPhoneUp>();
		icons.iPhoneIcon = Build.Sprite("iPhoneIcon", null, "icon_iphone").gameObject;
		// Both icons carry Move, so MoveTop has a receiver whichever of the two is used.
		icons.iPhoneIcon.AddComponent<Move>();
		icons.androidIcon = Build.Sprite("AndroidIcon", null, "icon_android").gameObject;
		icons.androidIcon.AddComponent<Move>();
	}
}
