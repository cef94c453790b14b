/// <summary>
/// Sound numbers by what they are played for. Each value is the number of its sound in
/// Enums.SoundListSE, SoundListBGM or SoundListVoice, which SoundManager plays by number.
/// </summary>
public enum SE_TYPE
{
	ITEM_USE = Enums.SoundListSE.Kaihuku,
	DECIDE = Enums.SoundListSE.Kettei,
	SEARCH_MAKIE = Enums.SoundListSE.SearchMakie,
}

public enum SEIndex
{
	ResultSTE = Enums.SoundListSE.ResultSTE,
}

public enum BgmID
{
	HairSalon = Enums.SoundListBGM.HairSalon,
}

public enum BGMIndex
{
	Title = Enums.SoundListBGM.Opening,
	Result = Enums.SoundListBGM.Result,
}

public enum VoiceID
{
	PopUpHon = Enums.SoundListVoice.PopUpHon,
}
