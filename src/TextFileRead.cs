/*
 * Loads a text file from the assets folder inside the application package as a Unity coroutine and
 * keeps the content as a string. LoadText only builds the enumerator and stores it in
 * m_Enumerator, so nothing is read until the caller iterates it, for example with StartCoroutine.
 * While the body runs, isPlayCoroutine is true, and callers can poll GetIsPlayCoroutine. The flag
 * goes back to false only after the text is stored, and GetText is meant to be read after that.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

//=========================================================
/// <summary>
/// テキストファイルの読み込み
/// </summary>
//=========================================================
public class TextFileRead {
	//=========================================================
	//=========================================================
	TextReader textRead;
    public string description;
	// コルーチン用
	public IEnumerator m_Enumerator;

	public bool isPlayCoroutine;	// コルーチン起動中

	//=========================================================
	/// <summary>
	/// 読み込み処理をコルーチンとして返す
	/// </summary>
	//=========================================================
	public IEnumerator LoadText(string FileName)
	{
		// Creating the iterator runs none of LoadTextFile; its body, including the busy flag,
		// starts on the first MoveNext.
		m_Enumerator = LoadTextFile(FileName);
		return m_Enumerator;
	}

	//=========================================================
	/// <summary>
	/// 取得したデータを返す
	/// </summary>
	//=========================================================
	public string GetText()
	{
		return this.description;
	}

	//=========================================================
	/// <summary>
	/// データを設定する
	/// </summary>
	//=========================================================
	public void SetText(string txt)
	{
		this.description = txt;
	}

	//=========================================================
	/// <summary>
	/// コルーチン起動中チェック
	/// </summary>
	//=========================================================
	public bool GetIsPlayCoroutine()
	{
		return isPlayCoroutine;
	}

	//=========================================================
	/// <summary>
	/// コルーチン起動中フラグを設定する
	/// </summary>
	//=========================================================
	public void SetIsPlayCoroutine(bool isStart)
	{
		isPlayCoroutine = isStart;
	}

	//=========================================================
	/// <summary>
	/// 読み込み処理
	/// </summary>
	//=========================================================
    IEnumerator LoadTextFile(string FileName)
    {
		SetIsPlayCoroutine(true);
        this.description = string.Empty ;
        string txtBuffer = string.Empty ;
        string textFileName = FileName ;
        string path = string.Empty ;
		path = "jar:file://" + Application.dataPath + "!/assets/" + textFileName ;
		
        // The jar:file URL with "!/assets/" reads an entry inside the packaged archive rather than
        // a loose file.
        WWW www = new WWW (path) ;
        // Yielding the WWW suspends the coroutine until the request completes.
        yield return www ;
        
        this.textRead = new StringReader (www.text) ;
        www.Dispose();
        
        yield return new WaitForSeconds(0.0f);
        
        while ((txtBuffer = textRead.ReadLine()) != null)
        {
            // ReadLine accepts LF, CR or CRLF endings, and each line is rewritten with CRLF, so
            // lines "a" and "b" give "a\r\nb\r\n".
            this.description += txtBuffer + "\r\n" ;
        }
        // セット
        SetText(description);
		SetIsPlayCoroutine(false);
    }
}
