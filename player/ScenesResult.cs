/*
 * Builds the result scene. The Title, AreaSelect and Library buttons leave through Move, while the
 * Twitter button sends to the Result script. That script's fields get the ad sprites, four
 * atlases, the intro, the labels and the reward panel.
 */
using UnityEngine;

public static partial class Scenes
{
	static void Result()
	{
		GameObject move = Move();
		Build.Button("TitleButton", null, move, "MoveTop");
		Build.Button("AreaSelectButton", null, move, "MoveAreaSelect");

		GameObject scene = Build.Object("Result");
		Result script = scene.AddComponent<Result>();
		script.libButton = Build.Button("LibraryButton", null, move, "MoveLibrary").gameObject;
		script.twitterButton = Build.Button("TwitterButton", null, scene, "pushTwitterButton").gameObject;
		script.adSprite1 = Build.Sprite("AdSprite1", null, "ad_icon").gameObject;
		script.adSprite2 = Build.Sprite("AdSprite2", null, "ad_icon").gameObject;
		script.katuraSprite = Build.Sprite("KaturaSprite", null, "");
		// Four atlases, KaturaAtlas1 to KaturaAtlas4, each a UIAtlas on its own root object.
		script.katuraAtlas = new UIAtlas[4];
		for (int i = 0; i < 4; i++)
		{
			script.katuraAtlas[i] = Build.With<UIAtlas>("KaturaAtlas" + (i + 1), null);
		}
		script.obj = Build.Object("Intro");
		Build.Animation(script.obj, 1.5f, "ResultIntro");
		script.baseLabel = Build.Label("BaseLabel", null, "");
		script.duraLabel1 = Build.Label("DuraLabel1", null, "");
		script.duraLabel2 = Build.Label("DuraLabel2", null, "");
		script.rewardPanel = Build.Object("RewardPanel");
		Build.Animation(script.rewardPanel, 1.0f, "UI_Dialog_Reward", "UI_Dialog_Reward_Return");
		script.rewardLabel = Build.Label("RewardLabel", script.rewardPanel.transform, "");

		// Adds this scene's ItemCount with its three labels.
		Items();
	}
}
