/*
 * Builds the library and credits scenes. Library3 makes six slot buttons, each with child sprites
 * and labels stored at the same index in the Library script's parallel arrays. It adds four
 * atlases, page controls and a detail view, and ends with the shared return button. Credit makes a
 * draggable credits panel and a song telop with two panels, each holding a label.
 */
using UnityEngine;

public static partial class Scenes
{
	static void Library3()
	{
		Move();

		GameObject scene = Build.Object("Library");
		Library script = scene.AddComponent<Library>();
		script.libSprite = new UISprite[6];
		script.libLabel = new UILabel[6];
		script.libButton = new GameObject[6];
		script.libBlind = new GameObject[6];
		script.libNameLabel = new GameObject[6];
		script.libButtonCheck = new GameObject[6];
		script.lineFrame = new UISprite[6];
		script.libNumLabel = new UILabel[6];
		script.libPickUpFrame = new UISprite[6];
		for (int i = 0; i < 6; i++)
		{
			string slot = "Slot" + (i + 1);
			// Slots Slot1 to Slot6 send Ka001 to Ka006, built as "Ka00" plus the slot number, to
			// the Library script.
			Transform button = Build.Button(slot, null, scene, "Ka00" + (i + 1)).transform;
			script.libButton[i] = button.gameObject;
			script.libSprite[i] = Build.Sprite(slot + "Sprite", button, "");
			script.libBlind[i] = Build.Sprite(slot + "Blind", button, "blind").gameObject;
			script.libLabel[i] = Build.Label(slot + "Name", button, "");
			// libNameLabel holds the GameObject of the same label stored in libLabel, not a
			// separate object.
			script.libNameLabel[i] = script.libLabel[i].gameObject;
			script.libButtonCheck[i] = Build.Sprite(slot + "Check", button, "check").gameObject;
			script.lineFrame[i] = Build.Sprite(slot + "Frame", button, "line_frame");
			script.libNumLabel[i] = Build.Label(slot + "Count", button, "");
			script.libPickUpFrame[i] = Build.Sprite(slot + "PickUp", button, "pickup_frame");
			// The pick-up frame starts inactive, while the other children of the slot start
			// active.
			script.libPickUpFrame[i].gameObject.SetActive(false);
		}
		script.atlas = new UIAtlas[4];
		for (int i = 0; i < 4; i++)
		{
			script.atlas[i] = Build.With<UIAtlas>("Atlas" + (i + 1), null);
		}
		GameObject page = Build.Object("Page");
		script.libPageAnim = Build.Animation(page, 0.3f, "Library_Page_Position", "Library_Page_Position_Return");
		script.libPageCount = Build.Label("PageCount", page.transform, "");
		script.libMaxPageNum = Build.Label("PageMax", page.transform, "");
		script.collectionRateLabel = Build.Label("CollectionRate", page.transform, "");
		script.libPageButtonAnim = Build.Animation(Build.Object("PageButtons"), 0.3f, "Library_Page_Button");
		// libPageButtonAnim.transform is the PageButtons object, so both page buttons are children
		// of the object that carries the Library_Page_Button clip.
		Build.Button("NextPageButton", script.libPageButtonAnim.transform, scene, "UpdatePagePlus");
		Build.Button("PrevPageButton", script.libPageButtonAnim.transform, scene, "UpdatePageMinus");

		script.duraBigPlane = Build.Sprite("DuraBigPlane", null, "").gameObject;
		script.duraSmallPlane = Build.Sprite("DuraSmallPlane", null, "").gameObject;
		script.duraFishModel = Build.Object("DuraFishModel");
		script.duraFishModel.AddComponent<Renderer>();
		Transform detail = Build.Object("Detail").transform;
		Build.Button("DetailButton", detail, scene, "LibPosi");
		UIButton back = Build.Button("DetailReturnButton", detail, scene, "LibPosiReturn");
		// One click sends both LibPosiReturn and ReturnLibrary to the scene script, from two
		// UIButtonMessage components on the same button.
		Build.Message(back.gameObject, scene, "ReturnLibrary", UIButtonMessage.Trigger.OnClick);
		script.commentLabel = Build.Label("Comment", detail, "");
		script.rewardCommentLabel = Build.Label("RewardComment", detail, "");
		script.helpPanel = Build.Label("HelpPanel", null, "Tap a caught wig, then its details").gameObject;

		ReturnButton();
	}

	static void Credit()
	{
		GameObject move = Move();
		Build.Button("BackButton", null, move, "MoveTop");
		Build.Object("Credit").AddComponent<Credit>();

		GameObject credits = Build.Object("CreditsPanel");
		// CreditsPanel carries both UIDraggablePanel and ScrollReset, and ScrollTopButton sends
		// PushButton to it.
		credits.AddComponent<UIDraggablePanel>();
		credits.AddComponent<ScrollReset>();
		Build.Button("ScrollTopButton", null, credits, "PushButton");
		Build.Label("CreditsText", credits.transform, "Placeholder credits");

		SongTelop telop = Build.Object("SongTelop").AddComponent<SongTelop>();
		telop.Panels = Build.Object("TelopPanels");
		// Four 0.3 s clips, an in and an out for each of the two telop panels below.
		Build.Animation(telop.Panels, 0.3f, "TelopIn1", "TelopOut1", "TelopIn2", "TelopOut2");
		telop.PanelTelop = Build.With<UIPanel>("PanelTelop", telop.Panels.transform).gameObject;
		telop.LabelSong = Build.Label("TelopLabel", telop.PanelTelop.transform, "");
		telop.PanelTelop2 = Build.With<UIPanel>("PanelTelop2", telop.Panels.transform).gameObject;
		telop.LabelSong2 = Build.Label("TelopLabel2", telop.PanelTelop2.transform, "");
	}
}
