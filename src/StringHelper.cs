using System.Text;  // Encoding
using System.Collections;  // ArrayList

//=========================================================
/// <summary>
/// 文字列操作
/// </summary>
//=========================================================
public class StringHelper
{
	//=========================================================
	//=========================================================
	static Encoding sjisEnc = Encoding.GetEncoding("shift_jis");
	
	//=========================================================
	/// <summary>
	/// 文字列が全角かどうかを返す
	/// </summary>
	//=========================================================
	public static bool IsZenkaku(string str)
	{
		// Counts bytes under Shift_JIS and is true only when every character took two
		// bytes, e.g. 3 characters giving 6 bytes. An empty string passes, and null throws.
		int byteCount;
		byteCount = sjisEnc.GetByteCount(str);
		if (byteCount != str.Length * 2) {
			return false;
		}
		return true;
     }

	//=========================================================
	/// <summary>
	/// 文字列が半角かどうかを返す
	/// </summary>
	//=========================================================
	public static bool IsHankaku(string str)
	{
		// True only when bytes equal characters, so mixed text such as 2 characters in 3 bytes
		// fails both checks; an empty string passes here too.
		int byteCount;
		byteCount = sjisEnc.GetByteCount(str);
		if (byteCount != str.Length) {
			return false;
		}
		return true;
     }

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	///　文字列のリストを 1つの文字列にする（各ラインを\nで区切る）
	/// </summary>
	//--------------------------------------------------------------------------------
	public static string ConvertStringListToString(ArrayList list)
	{
		string sOutput = string.Empty;
		string sSep = string.Empty;
		
		// The separator goes only between items, so there is no trailing newline and an empty list
		// gives an empty string; a non-string item throws on the cast.
		foreach(string sString in list)
		{
			sOutput += (sSep + sString);
			sSep = "\n";
		}
		return sOutput;
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 文字列内の変換処理
	/// </summary>
	//--------------------------------------------------------------------------------
	public static string ReplaceIrregularChar(string str)
	{
		string sTemp = str;
		
		return sTemp;
	}
}
