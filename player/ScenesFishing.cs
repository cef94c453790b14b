/*
 * Builds the three fishing scenes. AreaAction has four area panels and an animated rod. Main7 is
 * the main stage: a camera that follows the hook, a helicopter player trailing a pole, a hook on a
 * line, fourteen stacked characters with trigger boxes, and two wall triggers at the top and
 * bottom. HitAction3 sets up the timing ring with its judge panel and effects, the gauges and an
 * escape menu. Positions are in world units, and press-and-release buttons reach their targets
 * through UIButtonMessage.
 */
using UnityEngine;

public static partial class Scenes
{
	static void AreaAction()
	{
		GameObject move = Move();
		Build.Button("ReturnButton", null, move, "MoveAreaSelect");

		GameObject scene = Build.Object("AreaAction");
		AreaAction script = scene.AddComponent<AreaAction>();
		script.obj = new GameObject[4];
		script.rareSprite = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			// Panels Area1 to Area4 send OnClickPanel1 to OnClickPanel4 to the AreaAction script.
			// Each holds a RareGlow child that starts inactive.
			UIButton panel = Build.Button("Area" + (i + 1), null, scene, "OnClickPanel" + (i + 1));
			script.obj[i] = panel.gameObject;
			script.rareSprite[i] = Build.Sprite("RareGlow" + (i + 1), panel.transform, "rare_glow");
			script.rareSprite[i].gameObject.SetActive(false);
		}
		script.rod = Build.Object("Rod");
		Build.Animation(script.rod, 1.0f, "up_left_through", "up_right_through", "under_left_through", "under_right_through");
		script.rod.AddComponent<FishngRodAnim>();
	}

	/// <summary>Height of a character's placeholder sprite, scaled to world units.</summary>
	const float CharaScale = 0.004f;

	static void Main7()
	{
		Move();

		GameObject cameraObject = Build.Object("Camera");
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<AspectUtility>();
		Build.Animation(cameraObject, 8.0f, "CameraWork");
		cameraObject.AddComponent<CameraWork>();
		Build.Button("CameraWorkSkipButton", null, cameraObject, "CameraWorkSkip");

		GameObject background = Build.Object("Background");
		background.AddComponent<ChangeResolusionModelToWindowFullSize>().change_width = true;

		GameObject map = Build.Object("Map");
		map.AddComponent<Renderer>();
		// The map01 field of MainMapChange points back at the very object that holds it.
		map.AddComponent<MainMapChange>().map01 = map;
		map.AddComponent<MapDontDestroy>();

		GameObject player = Build.Sprite("Player", null, "helicopter").gameObject;
		player.transform.position = new Vector3(0, 8, 0);
		Animation heli = Build.Animation(player, 2.0f, "herimove");
		// Build.Animation does not set wrap modes, so herimove is set to loop here.
		heli.clip.wrapMode = WrapMode.Loop;
		player.AddComponent<MovePlayer>();
		// A null function means Build.Button adds no click message. Instead, the two messages
		// below send OnTap on press and OnRelease on release to the button's own object, where
		// HeriSpeedButton sits.
		UIButton accel = Build.Button("HeriSpeedButton", null, null, null);
		Build.Animation(accel.gameObject, 1.0f, "Button_Motion");
		HeriSpeedButton speed = accel.gameObject.AddComponent<HeriSpeedButton>();
		// accel.animation is the Animation that Build.Animation just added to the button, and
		// heriSpeed is the helicopter's looping Animation.
		speed.accelButton = accel.animation;
		speed.heriSpeed = heli;
		Build.Message(accel.gameObject, accel.gameObject, "OnTap", UIButtonMessage.Trigger.OnPress);
		Build.Message(accel.gameObject, accel.gameObject, "OnRelease", UIButtonMessage.Trigger.OnRelease);

		GameObject pole = Build.Object("Pole", player.transform);
		// Build.Object puts the child at its parent's origin, so this line moves the pole one unit
		// below the helicopter.
		pole.transform.localPosition = new Vector3(0, -1, 0);
		Build.Animation(pole, 0.5f, "PoleShake");
		pole.AddComponent<AnimPole>();

		GameObject hook = Build.Object("FishFook");
		// The tag is "Fishfook", which differs in case from the object name, so tag comparisons
		// must use this exact string.
		hook.tag = "Fishfook";
		hook.transform.position = new Vector3(0, -3, 0);
		hook.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
		hook.AddComponent<FishFookMove>();
		// Works like the speed button: there is no click message, and press and release go to the
		// hook, which carries FishFookMove.
		GameObject hookButton = Build.Button("FishFookButton", null, null, null).gameObject;
		Build.Message(hookButton, hook, "OnPress", UIButtonMessage.Trigger.OnPress);
		Build.Message(hookButton, hook, "OnRelease", UIButtonMessage.Trigger.OnRelease);

		LineRender line = Build.Object("Line").AddComponent<LineRender>();
		line.LineStart = pole;
		line.LineEnd = hook;
		line.Line = line.gameObject.AddComponent<LineRenderer>();

		// Added after the hook exists so that both of its fields can be filled; the camera tracks
		// the hook through it.
		MoveCamera follow = cameraObject.AddComponent<MoveCamera>();
		follow.cameraPosi = cameraObject;
		follow.fishFookPosi = hook;

		GameObject scene = Build.Object("MainAction");
		MainAction script = scene.AddComponent<MainAction>();
		script.charas = new GameObject[14];
		script.charasAnimation = new Animation[14];
		script.charasAnimator = new Animator[14];
		for (int i = 0; i < 14; i++)
		{
			GameObject chara = Build.Object("Chara" + (i + 1));
			// Characters stack upward 0.45 apart: Chara1 sits at y 0.5 and Chara14 at 0.5 + 0.45 ×
			// 13 = 6.35, all between the walls at −7.5 and 7.5.
			chara.transform.position = new Vector3(0, 0.5f + 0.45f * i, 0);
			chara.transform.localScale = new Vector3(CharaScale, CharaScale, 1);
			Sprite sprite = new Sprite();
			sprite.texture = Build.Texture("chara" + (i + 1).ToString("00"), 256, 64);
			chara.AddComponent<SpriteRenderer>().sprite = sprite;
			script.charasAnimation[i] = Build.Animation(chara, 1.0f, "HitScale");
			script.charasAnimator[i] = chara.AddComponent<Animator>();

			GameObject hit = Build.Object("KaturaHit" + (i + 1), chara.transform);
			BoxCollider box = hit.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(1, 0.3f, 1);
			KaturaHit katura = hit.AddComponent<KaturaHit>();
			// Each hit box gets its character's number as a string, "1" to "14", and refers to its
			// own character as both mine and target.
			katura.message = (i + 1).ToString();
			katura.mine = chara;
			katura.target = chara;
			script.charas[i] = chara;
		}

		for (int i = 0; i < 2; i++)
		{
			GameObject wall = Build.Object("Wall" + (i + 1));
			// Wall1 sits at y −7.5 and Wall2 at 7.5, each a trigger box 20 units wide.
			wall.transform.position = new Vector3(0, i == 0 ? -7.5f : 7.5f, 0);
			BoxCollider box = wall.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(20, 1, 1);
			wall.AddComponent<WallHit>();
		}

		script.helpPanel = Build.Label("HelpPanel", null, "Hold the button to raise the hook").gameObject;
		script.adIcon1 = Build.Sprite("AdIcon1", null, "ad_icon").gameObject;
		script.adIcon1.AddComponent<AdDestroy>();
		script.adIcon2 = Build.Sprite("AdIcon2", null, "ad_icon").gameObject;
		script.adIcon2.AddComponent<AdDestroy>();

		// The target is null again, so only the function name MakieButtonPush is set on the
		// button's message.
		GameObject makie = Build.Button("MakieButton", null, null, "MakieButtonPush").gameObject;
		makie.AddComponent<ParticleSystem>();
		MakieButton bait = makie.AddComponent<MakieButton>();
		// Items() makes this scene's ItemCount. Its bait label is also given to MakieButton, so
		// both scripts hold the same UILabel.
		bait.makieLabel = Items().makieLabel;
		bait.makieSprite = Build.Sprite("MakieSprite", makie.transform, "makie");
		Build.Animation(bait.makieSprite.gameObject, 1.0f, "MakieEffect");
	}

	static void HitAction3()
	{
		GameObject move = Move();

		GameObject scene = Build.Object("HitAction");
		HitAction script = scene.AddComponent<HitAction>();
		script._FishActObject = Build.Object("FishAct");
		script._FishActObject.AddComponent<Renderer>();
		script.fishActAnimation = Build.Animation(script._FishActObject, 1.0f, "HitPosition1", "HitPosition2", "HitPosition3");
		script._FishActObject.AddComponent<AnimHitAction>();
		script.helpPanel = Build.Label("HelpPanel", null, "Tap when the ring is half its size").gameObject;
		script.enemyHpGauge = Build.Sprite("EnemyHpGauge", null, "gauge_hp");
		script.tensionGauge = Build.Sprite("TensionGauge", null, "gauge_tension");
		script.backGround = Build.Object("BackGround").AddComponent<SpriteRenderer>();
		script.dangerSprite = Build.Sprite("DangerSprite", null, "warning").gameObject;
		Build.Animation(script.dangerSprite, 0.5f, "TensionDialogAnim");

		script.escape = Build.Object("Escape");
		Build.Animation(script.escape, 0.5f, "EscapeMenu");
		script.escape.AddComponent<AnimHitAction>();
		Build.Button("EscapeAreaSelectButton", script.escape.transform, move, "MoveAreaSelect");
		Build.Button("EscapeTitleButton", script.escape.transform, move, "MoveTop");

		GameObject gauge = Build.Object("TensionGaugeAnim");
		Build.Animation(gauge, 0.5f, "tension_trans2", "tension_trans3");
		gauge.AddComponent<AnimTensionGauge>();

		GameObject ring = Build.Sprite("Ring", null, "ui_timing_ring").gameObject;
		ring.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		CircleButton circle = ring.AddComponent<CircleButton>();
		circle.scaleRange = 1.0f;
		// TouchButton sends its TouchButton message to the ring, where CircleButton sits. The ring
		// starts at scale 1.2, with scaleRange set to 1.0.
		script.spriteObj = Build.Button("TouchButton", null, ring, "TouchButton");
		circle.touchActionButtonSprite = Build.Sprite("RingButtonSprite", null, "ui_timing_under_06");
		GameObject anchor = Build.Object("JudgeAnchor");
		anchor.AddComponent<UIAnchor>();
		// The judge panel sits under a UIAnchor object and has one 0.5 s clip for each grade
		// (Perfect, Great, Poor and Bad), each matched by an effect object below.
		circle.judgePanel = Build.With<UIPanel>("JudgePanel", anchor.transform);
		Build.Animation(circle.judgePanel.gameObject, 0.5f, "HitActionJudgePerfect", "HitActionJudgeGreat", "HitActionJudgePoor", "HitActionJudgeBad");
		circle.judgePanelSprite = Build.Sprite("JudgeSprite", circle.judgePanel.transform, "judge");
		circle.perfectEffect = Effect("PerfectEffect", "HA_Perfect_effect");
		circle.greatEffect = Effect("GreatEffect", "HA_Great_effect");
		circle.poorEffect = Effect("PoorEffect", "HA_Poor_effect");
		circle.badEffect = Effect("BadEffect", "HA_Bad_effect");
	}

	static GameObject Effect(string name, string clip)
	{
		// A root object with a single 0.5 s clip of the given name.
		GameObject effect = Build.Object(name);
		Build.Animation(effect, 0.5f, clip);
		return effect;
	}
}
