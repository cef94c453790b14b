/*
 * Holds one character's entry: identity, texts, rarity, two frame weights, its dura list and the
 * locations and frames where it appears. SetCharaData fills a fresh instance with copies, building
 * new DuraData and LocationAppearanceData objects.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

/// <summary>
/// キャラデータ.
/// </summary>
[Serializable]
public class CharaData
{
	public	int				id;							// ID.
	public	string			name;						// キャラ名.
	public	string			texName;					// 画像名.
	public	Enums.CharaRarity	rarity;						// レア.
	public	string			description;				// 説明.
	public	string			condition;					// 条件.
	/// <summary>
	/// SetSelectStageCharacters reads proba1 when rarePos is 1 and proba2 otherwise, truncated to
	/// int.
	/// </summary>
	public	float			proba1;						// 1枠目の出現率.
	public	float			proba2;						// 2枠目の出現率.
	public	List<DuraData>	dura;						// ヅラデータ.
	public	List<LocationAppearanceData>	locationAppearance;

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public CharaData()
	{
		id				= 0;
		name			= string.Empty;
		texName			= string.Empty;
		rarity			= Enums.CharaRarity.Null;
		description		= string.Empty;
		condition		= string.Empty;
		proba1			= 0;
		proba2			= 0;
		// The lists start empty so that SetCharaData can append to them.
		dura			= new List<DuraData>();
		locationAppearance	= new List<LocationAppearanceData>();
	}

	/// <summary>
	/// 値コピー.
	/// </summary>
	/// <param name="data"></param>
	public void SetCharaData(CharaData data)
	{
		// 値型のコピー
		id				= data.id;
		name			= data.name;
		texName			= data.texName;
		rarity			= data.rarity;
		description		= data.description;
		condition		= data.condition;
		proba1			= data.proba1;
		proba2			= data.proba2;

		// Expects empty lists, as the constructor leaves them: it appends placeholders and then
		// fills the indices from 0.
		for ( int i = 0; i < data.dura.Count; i++ ) {
			dura.Add( null );
		}

		for (int i = 0; i < data.dura.Count; i++) {
			dura[i] = new DuraData();
			dura[i].SetDuraData( data.dura[i] );
		}

		// Setting Capacity below the current Count throws, which is a second reason this list must
		// start empty.
		locationAppearance.Capacity = data.locationAppearance.Count;

		for ( int i = 0; i < data.locationAppearance.Count; i++ ) {
			locationAppearance.Add( null );
		}

		for (int i = 0; i < data.locationAppearance.Count; i++) {
			locationAppearance[i] = new LocationAppearanceData();
			locationAppearance[i].SetLocationAppearanceData( data.locationAppearance[i] );
		}
	}

	/// <summary>
	/// レアキャラかどうか.
	/// </summary>
	/// <returns>true = レアキャラ</returns>
	public bool IsRareChara()
	{
		// Rarity is judged by id alone: ids of 4 and up count as rare, whatever the rarity field
		// holds.
		return ( id >= 4 ) ? true : false;
	}
}
