using UnityEngine;

using System;
using System.IO; //Directory関数とStrem関数に使います。
using System.Globalization; //use for MakeFloat

using System.Security.Cryptography;
using System.Text;

using System.Collections.Generic;

//ここではファイルに、playerPrefsの代替として保存します。
//そのため、編集は出来ません。 - Player saved data in a file, to replace playerPrefs
//So this can't be modified.
public class PlayerSave
{
    /// <summary>
    /// fallback chooses PlayerPrefs over the in-memory lists and file; Prepare sets it on the first
    /// call.
    /// </summary>
    static bool fallback;
    static string savePath; //セーブのフォルダです。 - This is the folder where we save things
    static string saveFile; //ここにセーブします。
    static string gameName;
    public PlayerSave(){}

    //暗号化
    private static string sKy="PLACEHOLDER_KEY_32_CHARACTERS___"; //iosの要求する256が32文字分です。必ず32文字にしてください。
    /// <summary>
    /// With BlockSize 256, key and IV must each encode to exactly 32 UTF-8 bytes; a non-ASCII
    /// character takes several bytes and breaks that count.
    /// </summary>
    private static string sIV="PLACEHOLDER_IV_32_CHARACTERS____";	//iosの要求する256が32文字分です。必ず32文字にしてください。

    // ここより下は編集不可 - Below this line, there is nothing editable. 
    //static List 這是在保存的數據不帶鍵相匹配的 - keep integers that are going to be saved in seperate warehouse that does not match with the keys
	static List<int> ints = new List<int>();

    //keep a key for each integer
	static List<string> intKeys = new List<string>();

    //do this for floats too
    static List<float> floats = new List<float>();
	static List<string> floatKeys = new List<string>();
	
    //And strings
    static List<string> strings = new List<string>();
	static List<string> stringKeys = new List<string>();
    
    //I created this to lessen the number of times we load from file
    //No need to load every time we load a variable
    static bool dataLoaded=false;

    //暗号化メソッド
    public static string EncryptAction(string sTextVal) 
    {
        // Key and IV never change, so equal input always gives equal ciphertext; the accessors
        // rely on this to look up encrypted keys.
        string encrypted_text = PlayerSave.EncryptRJ256(sKy, sIV, sTextVal); //暗号化します。

        //結果の表示を行う
        string sDisp = "";
        sDisp += "元のテキスト=" + sTextVal;
        sDisp += "\n";
        sDisp += "暗号化=" + encrypted_text;
        sDisp += "\n";

        DebugUtils.Log(sDisp);

        return(encrypted_text);
    }

    public static string DecryptAction(string sTextVal) 
    {
        //復号化を実行する
        string decrypted_text = PlayerSave.DecryptRJ256(sKy, sIV, sTextVal);

        //結果の表示を行う
        string sDisp = "";
        sDisp += "元のテキスト=" + sTextVal;
        sDisp += "\n";
        sDisp += "復号化=" + decrypted_text;
        sDisp += "\n";

        DebugUtils.Log(sDisp);

        return(decrypted_text);
    }


   //-------------------------------------------------------------------
    //文字列(UTF-8)をRJ-256で暗号化し、Base64エンコードを行う関数
    //-------------------------------------------------------------------
    public static string EncryptRJ256(string prm_key, string prm_iv, string prm_text_to_encrypt)
    {
        // RijndaelManagedオブジェクトを使用して、AESで暗号化
        string sToEncrypt = prm_text_to_encrypt;

        RijndaelManaged aes = new RijndaelManaged();
        aes.Padding = PaddingMode.PKCS7;
        aes.Mode = CipherMode.CBC;
        //RJ-256の場合
        aes.KeySize = 256;
        // 256-bit blocks are Rijndael, not standard AES, which fixes blocks at 128 bits; AES-only
        // implementations cannot read this data.
        aes.BlockSize = 256;

        byte[] src, encrypted;
        byte[] key = new byte[0];
        byte[] IV = new byte[0];

        //鍵
        key = System.Text.Encoding.UTF8.GetBytes(prm_key);        
        //鍵(IV)
        IV = System.Text.Encoding.UTF8.GetBytes(prm_iv);
        
        //暗号化するためのオブジェクト
        ICryptoTransform encryptor = aes.CreateEncryptor(key, IV);
        MemoryStream mStream = new MemoryStream();
        CryptoStream ctStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write);
        //暗号化したい文字列をバイトに変換して暗号化ストリームに流して暗号化する
        src = System.Text.Encoding.UTF8.GetBytes(sToEncrypt);
        // PKCS7 pads to whole 32-byte blocks: 5 bytes of text become 32 bytes (44 Base64
        // characters), and 32 bytes become 64.
        ctStream.Write(src, 0, src.Length);
        // FlushFinalBlock writes the padded last block; without it the output lacks its final
        // block.
        ctStream.FlushFinalBlock();
        //暗号化されたデータの取得
        encrypted = mStream.ToArray();

        // バイト配列をBase64エンコードして返す
        return (Convert.ToBase64String(encrypted));
    }

    //-------------------------------------------------------------------
    //Base64＋RJ-256で暗号化された文字列をデコード＋復号化し、文字列(UTF-8)に戻す関数
    //-------------------------------------------------------------------
    public static string DecryptRJ256(string prm_key, string prm_iv, string prm_text_to_decrypt)
    {
        string sToDecrypt = prm_text_to_decrypt;

        RijndaelManaged aes = new RijndaelManaged();
        aes.Padding = PaddingMode.PKCS7;
        aes.Mode = CipherMode.CBC;
        //RJ-256の場合
        aes.KeySize = 256;
        aes.BlockSize = 256;

        byte[] key = new byte[0];
        byte[] IV = new byte[0];

        //鍵
        key = System.Text.Encoding.UTF8.GetBytes(prm_key);        
        //鍵(IV)
        IV = System.Text.Encoding.UTF8.GetBytes(prm_iv);

        //復号するためのオブジェクト
        ICryptoTransform decryptor = aes.CreateDecryptor(key, IV);

        //暗号化された文字列をバイトにデコードして、メモリストリームにいれる
        byte[] encrypted = Convert.FromBase64String(sToDecrypt);
        // Decrypted text is never longer than the ciphertext, so this buffer always fits it.
        byte[] fromEncrypt = new byte[encrypted.Length];
        MemoryStream msDecrypt = new MemoryStream(encrypted);

        //復号化ストリームから複合化したデータを取得する
        CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
        int length = csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);

        return (System.Text.Encoding.UTF8.GetString(fromEncrypt, 0, length));
    }
    
    //Prepare関数が必要です。
    public static void Prepare()
    {
        if (dataLoaded)
            return;
        
        // Set before loading so later calls return at once; the body runs only once per process.
        dataLoaded=true;
        savePath = Application.persistentDataPath;  //HDD端末で保存する場所
        
        saveFile = "Save.sav"; //HDD端末で保存する場所上のファイル名も作る
        gameName = "DuraColle"; //ゲーム名を代入する

        fallback = false;  //ONだとPlayerPrefsに保存します。
        // Only the second assignment counts: fallback ends true, so every accessor goes through
        // PlayerPrefs and the file is not loaded here.
        fallback = true;  //PlayerPrefsへ即時保存する

        if (!fallback) //This part try to load from file
            LoadSavedData();
    }


    //これが一番、使用するのに適するコードです。 - Using this will be the way to go
    public static void SetString(string key, string value)
    {   
        //暗号化
        string enc_key = PlayerSave.EncryptAction(key);
        string enc_value = PlayerSave.EncryptAction(value);

        // Prepare must run before fallback is read, since fallback is only set inside Prepare.
        Prepare();
        if (fallback)
        {   //This just does an instant save
            PlayerPrefs.SetString(enc_key, enc_value);
        }
        else
        {
            //This checks the values in our list, based on the key names
            for (int i = 0; i < stringKeys.Count; i++)
            {
                // Both sides are ciphertext; the match works only because encrypting the same key
                // is repeatable.
                if (stringKeys[i] == enc_key)
                {
                    //If the variable was already there, we update it
                    strings[i] = enc_value;
                    return;
                }
            }

            //If the variable is new, we add a new one
            strings.Add(enc_value);
            // Value and key are appended together, keeping index i paired across both lists.
            stringKeys.Add(enc_key);
        }
    }

    //Use this only to get data
    public static int GetInt(string key)
    {
        //暗号化
        string enc_key = PlayerSave.EncryptAction(key);

        Prepare();
        if (fallback)
        {
            //This just loads the int
            string enc_value = PlayerPrefs.GetString(enc_key);
            // Int32.Parse throws FormatException when the stored text is not an integer.
            int value = Int32.Parse(DecryptAction(enc_value));

            return value;
        }
        else
        {//This checks the values in our list, based on the key names
            // SetString puts every value in the string lists, so ints are looked up there too, not
            // in ints and intKeys.
            for (int i = 0; i < stringKeys.Count; i++)
            {
                if (stringKeys[i] == enc_key)
                {
                    //dataにint型をとる（パース）
                    int value = Int32.Parse(DecryptAction(strings[i]));	

                    //パースデータを格納
                    return value;
                }
            }

            //リストに無ければPlayerPrefsから読む
            string enc_value2 = PlayerPrefs.GetString(enc_key);
            int value2 = Int32.Parse(DecryptAction(enc_value2));

            return value2;
        }
    }

    //Use this only to get data
    public static float GetFloat(string key)
    {
        //暗号化
        string enc_key = PlayerSave.EncryptAction(key);

        Prepare();
        if (fallback)
        {
            //This just loads the float
            string enc_value = PlayerPrefs.GetString(enc_key);
            float value = float.Parse(DecryptAction(enc_value));

            return value;
        }
        else
        {
            //This checks the values in our list, based on the key names
            for (int i = 0; i < stringKeys.Count; i++)
            {
                if (stringKeys[i] == enc_key)
                {
                    float value = float.Parse(DecryptAction(strings[i])); //float
                    return value;
                }
            }

            //リストに無ければPlayerPrefsから読む
            string enc_value2 = PlayerPrefs.GetString(enc_key);
            float value2 = float.Parse(DecryptAction(enc_value2)); //float

            return value2;
        }
    }

    //Use this only to get data
    public static string GetString(string key)
    {
        //暗号化
        string enc_key = PlayerSave.EncryptAction(key);

        Prepare();
        if (fallback)
        {
            string enc_value = PlayerPrefs.GetString(enc_key);
            string value = DecryptAction(enc_value);

            return value;
        }
        else
        {
            //This checks the values in our list, based on the key names
            for (int i = 0; i < stringKeys.Count; i++)
            {
                if (stringKeys[i] == enc_key)
                {
                    string value = DecryptAction(strings[i]);

                    return value;
                }
            }

            //リストに無ければPlayerPrefsから読む
            string enc_value2 = PlayerPrefs.GetString(enc_key);
            string value2 = DecryptAction(enc_value2);

            return value2;
        }
    }

    //This is if you need to be sure that a given key exists
    public static bool HasKey(string key)
    {
        //暗号化
        string enc_key = PlayerSave.EncryptAction(key);

        Prepare();
        if (fallback)
            return PlayerPrefs.HasKey(enc_key);

        // Without fallback only the in-memory string list is checked; PlayerPrefs is not consulted
        // here.
        for (int i = 0; i < stringKeys.Count; i++)
        {
            if (stringKeys[i] == enc_key)
            {
                return true;
            }
        }
        
        //I return false if there's no key
        return false;
    }

    //Use this to delete a key
    public static void DeleteKey(string key)
    {
        //暗号化
        string enc_key = PlayerSave.EncryptAction(key);

        Prepare();
        if (fallback)
        {
            PlayerPrefs.DeleteKey(enc_key);
            return;
        }
        //No need to delete keys since we can't save without a file
    }
    
    //Delete everything in the file
    public static void DeleteAll()
    {
        Prepare();
        if (fallback)
        {
            PlayerPrefs.DeleteAll();
            return;
        }

        File.Delete(savePath+"\\" + saveFile);
    }

    //This is how we save the file
    public static void Save()
    {
        //If we are using the PlayerPrefs, the game will call Save because we call PlayerPrefs.Save
        if (fallback)
        {   
            PlayerPrefs.Save();
            return;
        }

        //if(!dataLoaded) is true if we never entered prepare (Because no key was requested),
        //we don't save anything (saving now would erase the file).
        if (!dataLoaded)
            return;

        // Layout: a header line I, F or S, then one key,value line per entry of that type;
        // LoadSavedData reads the same layout.
        string save = "I\n"; //I ints

        //I do a simple encode like: Key,value
        for(int i=0;i<ints.Count;i++)
            save += intKeys[i]+","+ints[i].ToString()+"\n";

        
        save += "F\n"; //F floats

        for(int i=0;i<floats.Count;i++)
            save += floatKeys[i]+","+floats[i].ToString()+"\n"; 
        
        save += "S\n"; //S strings
        for(int i=0;i<strings.Count;i++)
            save += stringKeys[i]+","+strings[i]+"\n"; 

        //If data folder doesn't exist, creates it
        if (!File.Exists(savePath))
            Directory.CreateDirectory(savePath);

        // The whole file is rewritten each time from the in-memory lists.
        File.WriteAllText(savePath+"\\"+saveFile,save); //finally writes a file
    }

    //This function loads the file and understand what's written in it
    static void LoadSavedData()
    {
        //This checks that we have the save file already
        if (!File.Exists(savePath+"\\"+saveFile))
            return;

        // ReadAllLines drops the final newline that Save writes, so no empty last line is read.
        string[] temp = File.ReadAllLines(savePath+"\\"+saveFile);

        string typ = string.Empty;
        
        //Move across each line
        for (int i = 0; i < temp.Length; i++)
        {
            // Lines before the first header leave typ empty; they are split but not stored.
            if (temp[i] == "I"){
                typ = "ints";
                continue;
            }
            else if (temp[i] == "F"){
                typ = "floats";
                continue;
            }
            else if (temp[i] == "S"){
                typ = "strings";
                continue;
            }

            //最後のカンマでキーと値に分ける
            int splitIndex = temp[i].LastIndexOf(',');

            // Keys may contain commas since the split is at the last one; values must not. A line
            // with no comma gives -1 and Substring throws.
            string readKey = temp[i].Substring(0, splitIndex);
            string readValue = temp[i].Substring(splitIndex + 1);
            
            if(typ == "ints")
            {
                intKeys.Add(readKey);
                ints.Add(MakeInt(readValue));
            }
            else if(typ == "floats")
            {
                floatKeys.Add(readKey);
                floats.Add(MakeFloat(readValue));
            }
            else if(typ == "strings")
            {
                stringKeys.Add(readKey);
                strings.Add(readValue);
            }
        }
    }

    //パースデータを代入する
    static float MakeFloat(string v)
    {
        // Fixed en-US culture makes '.' the decimal separator whatever the device locale.
        return Convert.ToSingle(v.Trim(),new CultureInfo("en-US"));
    }

    //パースデータを代入する
    static int MakeInt(string v)
    {
        // Trim removes stray spaces or a trailing carriage return before conversion.
        return Convert.ToInt32(v.Trim(),new CultureInfo("en-US"));
    }
}
