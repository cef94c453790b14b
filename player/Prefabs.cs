/*
 * Maps each path that Resources.Load is asked for to a delegate that receives a GameObject and
 * adds the components of that prefab. BGM and SE each get an AudioSource next to their script,
 * while the other five paths get one script each. PlayerSession.Start calls Register right after
 * Scenes.Register.
 */
using UnityEngine;

/// <summary>
/// The prefabs that Resources.Load gives ("Prefabs/...", "Prefab/WWWText" and
/// "DownloadTextureManager"), built once as templates.
/// </summary>
public static class Prefabs
{
	public static void Register()
	{
		EngineHost.RegisterPrefab("Prefabs/BGM", delegate(GameObject go)
		{
			go.AddComponent<AudioSource>();
			go.AddComponent<BGM>();
		});
		EngineHost.RegisterPrefab("Prefabs/SE", delegate(GameObject go)
		{
			go.AddComponent<AudioSource>();
			go.AddComponent<SE>();
		});
		EngineHost.RegisterPrefab("Prefabs/SaveAndLoad", delegate(GameObject go) { go.AddComponent<SaveAndLoad>(); });
		EngineHost.RegisterPrefab("Prefabs/WWWTextManager", delegate(GameObject go) { go.AddComponent<WWWTextManager>(); });
		EngineHost.RegisterPrefab("Prefabs/ApplicationHelper", delegate(GameObject go) { go.AddComponent<ApplicationHelper>(); });
		EngineHost.RegisterPrefab("Prefab/WWWText", delegate(GameObject go) { go.AddComponent<WWWText>(); });
		EngineHost.RegisterPrefab("DownloadTextureManager", delegate(GameObject go) { go.AddComponent<DownloadTextureManager>(); });
	}
}
