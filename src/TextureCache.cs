/*
 * Keeps a static two-level texture cache: an outer table keyed by integer group id holds inner
 * tables that map URL strings to Texture2D objects. Add, Get, Remove and Clear(group) create a
 * group's table on first use, so even a lookup adds an empty group. The cache owns its textures:
 * replacing, removing or clearing an entry destroys the old texture with Object.Destroy. A caller
 * that still holds such a texture must not use it afterwards. Each overload without a group id
 * forwards to GroupIdDefault.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// テクスチャキャッシュ処理
/// </summary>
public class TextureCache
{
	/// <summary>
	/// Group id used by each overload that takes no group id.
	/// </summary>
	public const int GroupIdDefault = 0;
	
	/// <summary>
	/// Maps a group id to that group's URL-to-texture Hashtable. Being static, it is shared by
	/// every method and every caller.
	/// </summary>
	private static Hashtable textureTableTable = new Hashtable ();
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// グループ毎のテーブルを取得
	/// </summary>
	/// <param name="group_id">グループID</param>
	//--------------------------------------------------------------------------------
	private static Hashtable GetTextureTable (int group_id)
	{
		// Hashtable's indexer returns null for a missing key, and that null triggers the lazy
		// creation below.
		Hashtable texture_table = (Hashtable)textureTableTable [group_id];
		if (texture_table == null) {
			textureTableTable [group_id] = texture_table = new Hashtable ();
		}
		return texture_table;
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャを追加
	/// </summary>
	/// <param name="group_id">グループID</param>
	/// <param name="url">URL</param>
	/// <param name="image">テクスチャ</param>
	//--------------------------------------------------------------------------------
	public static void Add (int group_id, string url, Texture2D image)
	{
		// A null URL is ignored, because Hashtable rejects null keys; Get and Remove guard the
		// same way.
		if(url==null){
			return;
		}
		Hashtable texture_table = GetTextureTable (group_id);
		Texture2D org_image = (Texture2D)texture_table [url];
		// The old texture is destroyed whenever a different image, null included, replaces it;
		// adding the same image keeps it.
		if (org_image != null && image != org_image) {
			// If different texture
			Object.Destroy (org_image);
		}
		// Storing a null image keeps the key with a null value, and Get then returns null just as
		// for a URL that was never added.
		texture_table [url] = image;
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャを追加
	/// </summary>
	/// <param name="url">URL</param>
	/// <param name="image">テクスチャ</param>
	//--------------------------------------------------------------------------------
	public static void Add (string url, Texture2D image)
	{
		Add (GroupIdDefault, url, image);
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャの取得
	/// </summary>
	/// <param name="group_id">グループID</param>
	/// <param name="url">URL</param>
	//--------------------------------------------------------------------------------
	public static Texture2D Get (int group_id, string url)
	{
		if(url==null){
			return null;
		}
		Hashtable texture_table = GetTextureTable (group_id);
		// Returns null when the URL was never added, was removed or was stored as null.
		Texture2D image = (Texture2D)texture_table [url];
		return image;
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャの取得
	/// </summary>
	/// <param name="url">URL</param>
	//--------------------------------------------------------------------------------
	public static Texture2D Get (string url)
	{
		return Get (GroupIdDefault, url);
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャを削除
	/// </summary>
	/// <param name="group_id">グループID</param>
	/// <param name="url">URL</param>
	//--------------------------------------------------------------------------------
	public static void Remove (int group_id, string url)
	{
		if(url==null){
			return;
		}
		Hashtable texture_table = GetTextureTable (group_id);
		Texture2D image = (Texture2D)texture_table [url];
		if (image != null) {
			Object.Destroy (image);
		}
		// Removing a URL that is not present changes nothing.
		texture_table.Remove (url);
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャを削除
	/// </summary>
	/// <param name="url">URL</param>
	//--------------------------------------------------------------------------------
	public static void Remove (string url)
	{
		Remove (GroupIdDefault, url);
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャを削除
	/// </summary>
	/// <param name="group_id">グループID</param>
	//--------------------------------------------------------------------------------
	public static void Clear (int group_id)
	{
		Hashtable texture_table = GetTextureTable (group_id);
		IDictionaryEnumerator ite = texture_table.GetEnumerator ();
		// Every texture in the group is destroyed before the table is emptied. The group's
		// now-empty table stays in the outer table.
		while (ite.MoveNext ()) {
			Texture2D image = (Texture2D)ite.Value;
			Object.Destroy (image);
		}
		texture_table.Clear ();
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャを削除
	/// </summary>
	//--------------------------------------------------------------------------------
	public static void Clear ()
	{
		// Only the inner tables change while the outer keys are enumerated, because
		// Clear(group_id) finds each group already present and adds none. The outer table is
		// therefore not modified during the loop.
		foreach (int group_id in textureTableTable.Keys) {
			Clear (group_id);
		}
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テーブル情報を取得
	/// </summary>
	//--------------------------------------------------------------------------------
	public static Hashtable GetTable ()
	{
		// Returns a shallow copy of the outer table. Adding or removing groups in the copy leaves
		// the cache untouched, but the inner group tables are the same objects the cache uses.
		return new Hashtable (textureTableTable);
	}
}
