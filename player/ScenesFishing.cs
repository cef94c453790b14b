using UnityEngine;

public static partial class Scenes
{
	static void AreaAction()
	{
		GameObject move = Build.Object("Move");
		move.AddComponent<Move>();
		Build.Button("ReturnButton", null, move, "MoveAreaSelect");

		GameObject scene = Build.Object("AreaAction");
		AreaAction script = scene.AddComponent<AreaAction>();
		script.obj = new GameObject[4];
		script.rareSprite = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			UIButton panel = Build.Button("Area" + (i + 1), null, scene, "OnClickPanel" + (i + 1));
			script.obj[i] = panel.gameObject;
			script.rareSprite[i] = Build.Sprite("RareGlow" + (i + 1), panel.transform, "rare_glow");
			script.rareSprite[i].gameObject.SetActive(false);
		}
		script.rod = Build.Object("Rod");
		Build.Animation(script.rod, 1.0f, "up_left_through", "up_right_through", "under_left_through", "under_right_through");
		script.rod.AddComponent<FishngRodAnim>();
	}
}
