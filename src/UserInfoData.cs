/// <summary>
/// ユーザー情報のデータ類
/// </summary>
public class UserInfoData
{
	/// <summary>
	/// Fields start as 0 and null; nothing here fills or checks them.
	/// </summary>
	public int user_id;			// ユーザーID
	
	public string enc_token;    // トークン暗号化(API利用時以外使用しない)
	public string token;        // トークン(API利用時以外使用しない)
}
