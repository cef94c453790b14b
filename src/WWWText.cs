/*
 * Sends form-encoded requests to a game server through Unity's WWW class, with one component per
 * request, and turns each reply into a state, a response code and decoded JSON. Create or
 * CreateAndRequest spawns each instance from a prefab and records it in a static table that maps
 * the component to its GameObject; Destroy, IsExistRequest, Update and DrawDebug walk that table.
 * Request builds the POST form and a GET-style logging URL, then starts the _request coroutine.
 * That coroutine polls the WWW until it is done or 30 seconds pass, retries HTTP and response-code
 * failures, splits the first three characters off as a response code and opens one shared modal
 * error window on failure. Callers poll state, then read the result once through a Get method,
 * which resets the state to STANDBY.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Lives on a prefab instance that survives scene loads; each instance carries one request at a
/// time in _www.
/// </summary>
public class WWWText : MonoBehaviour
{
    /// <summary>
    /// Server result codes parsed from the first three characters of a reply; NULL marks a reply
    /// whose prefix did not parse. Only RETURN_OK and RETURN_NG_ALREADY_LOGIN end in the RESPONSE
    /// state.
    /// </summary>
    public enum RESPONSE_CODE
    {
        /** null */ NULL = 0,

        /** 正常処理 */										RETURN_OK = 200,

        /** NG 上限数を超えています */						RETURN_NG_MAX = 210,

        /** NG 二重ログインエラー */						RETURN_NG_ALREADY_LOGIN = 300,

        /** NG 自動ログアウトされています */				RETURN_NG_AUTO_LOGOUTED = 301,

        /** NG 認証エラー、新しくログインされてます */		RETURN_NG_AUTH_OTHER_LOGIN = 302,

        /** NG トークンの有効期限が切れました */			RETURN_NG_TOKEN = 303,

        /** NG データが見つかりません */					RETURN_NG_DATA_NOT_FOUND = 500,

        /** NG パラメータエラー */							RETURN_NG_PARAM = 600,

        /** NG DBエラー */									RETURN_NG_DB_ERROR = 800,

        /** NG DBエラー、テーブルが存在しません */			RETURN_NG_DB_ERROR_TABLE_EXISTS = 801,

        /** NG DBエラー、カラムが存在しません */			RETURN_NG_DB_ERROR_FIELD_EXISTS = 802,

        /** NG メンテナンス準備中です */					RETURN_READY_MAINTENANCET = 900,

        /** NG メンテナンス中です */						RETURN_MAINTENANCE = 901,

        /** NG 緊急メンテナンス準備中です */				RETURN_EM_READY_MAINTENANCET = 902,

        /** NG 緊急メンテナンス中です */					RETURN_EM_MAINTENANCE = 903,
    }

    /// <summary>
    /// Lifecycle of one instance: STANDBY until Request, REQUEST while the coroutine polls, then
    /// RESPONSE or one of the three ERROR states; the readers and GetError move it back to STANDBY.
    /// </summary>
    public enum STATE
    {
        /** 待機中 */				STANDBY = 0,
        /** リクエスト中 */			REQUEST = 1,
        /** レスポンス成功 */		RESPONSE = 2,
        /** HTTPエラー */			ERROR_HTTP = 3,
        /** タイムアウトエラー */	ERROR_TIMEOUT = 4,
        /** レスポンスエラー */		ERROR_RESPONSE = 5,
    }

    /// <summary>
    /// Passed by the short Request overloads, so those always send a POST form and GetFullURL
    /// returns their URL untouched.
    /// </summary>
    private const bool IsGetPost = false;
    /// <summary>
    /// Leading characters of every reply that hold the numeric response code; the rest is treated
    /// as the JSON body.
    /// </summary>
    private const int ResponseCodeLength = 3;

    /// <summary>
    /// Retry budget set once per instance and decremented on each retry of an HTTP error or non-OK
    /// code, so one instance makes at most two retries in all; for example, an HTTP error followed
    /// by a bad code leaves none for the next failure.
    /// </summary>
    private const int RetryMax = 2;
    /// <summary>
    /// Pause in seconds before a retry; the loop then builds a fresh WWW for the same URL and form.
    /// </summary>
    private const float RetrySleepTime = 0.1f;

    /// <summary>
    /// Used by the timeout and HTTP-error windows.
    /// </summary>
    private const float ErrorWindowAutoCloseTimeShort = 2;		// エラーウィンドウの閉じる時間short
    /// <summary>
    /// Used by windows raised by server response codes, so they stay up until closed or 600 seconds
    /// pass.
    /// </summary>
    private const float ErrorWindowAutoCloseTimeLong = 600;		// エラーウィンドウの閉じる時間long

    /// <summary>
    /// Current transfer, replaced on each attempt and disposed by Destroy or at the start of the
    /// next _request; the readers take text, bytes or texture from it.
    /// </summary>
    private WWW _www = null;
    private WWWText.STATE _state = WWWText.STATE.STANDBY;
    /// <summary>
    /// Starts as RETURN_OK before any reply; each parsed reply sets it, and the readers do not
    /// reset it.
    /// </summary>
    private WWWText.RESPONSE_CODE _response_code = WWWText.RESPONSE_CODE.RETURN_OK;
    /// <summary>
    /// Reply text after the three-character code; keeps its previous value when the reply is too
    /// short to cut.
    /// </summary>
    private string _jsonString = null;
    /// <summary>
    /// Result of JSON.JsonDecode for successful replies; GetHashtable or GetArrayList casts it.
    /// </summary>
    private object _jsonObj = null;

    public delegate void OnErrorHandler();
    /// <summary>
    /// Runs in place of the default disconnect-and-go-to-title step when an error window using
    /// OnCloseFinish_ErrorWindow_DefaultGoTitle finishes closing.
    /// </summary>
    private OnErrorHandler onError = null;

    /// <summary>
    /// Maps every live WWWText to the GameObject made for it; Create and CreateAndRequest add
    /// entries and only Destroy removes them.
    /// </summary>
    private static Hashtable requestTable = new Hashtable();
    /// <summary>
    /// Snapshot written by the static Update and returned by IsExistRequestByUpdate.
    /// </summary>
    private static bool isExistRequest = false;

    /// <summary>
    /// Static, so it is shared by all instances and only one error window shows at a time,
    /// whichever request failed.
    /// </summary>
    private static Window modalWindow = null;

    /// <summary>
    /// Window type used for debug error windows; Start replaces Big with Normal.
    /// </summary>
    MessageWindow.WindowType ErrorWindowTypeBig = MessageWindow.WindowType.Big;

    private int retryNum = RetryMax;

    //===============================================
    public WWWText.STATE state
    {
        get { return _state; }
    }

    public bool isError
    {
        get {
            // True for any of the three failure states, which GetError requires before it returns
            // anything.
            return (_state == WWWText.STATE.ERROR_HTTP || _state == WWWText.STATE.ERROR_TIMEOUT || _state == WWWText.STATE.ERROR_RESPONSE);
        }
    }

    //===============================================

    void Start()
    {
        // Keeps the object across scene loads, so an in-flight request survives a level change.
        DontDestroyOnLoad(this);
        ErrorWindowTypeBig = MessageWindow.WindowType.Normal;
    }
    //===============================================
    public static WWWText Create(OnErrorHandler onError)
    {
        // The prefab must carry a WWWText, otherwise GetComponent returns null and the next line
        // throws.
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/WWWText"));
        WWWText wwwText = go.GetComponent<WWWText>();
        wwwText.onError = onError;

        // Registering here is what lets Destroy find and delete the GameObject later.
        requestTable[wwwText] = go;

        return wwwText;
    }

    public static WWWText Create()
    {
        return Create(null);
    }

    public static void Destroy(WWWText wwwText)
    {
        if (wwwText == null) { return; }

        // Hashtable returns null for an unknown key, so an instance not made by Create is only
        // removed from the table, not destroyed.
        GameObject go = (GameObject)requestTable[wwwText];
        if (go != null)
        {
            // Disposing first aborts any transfer still running before its object goes.
            if (wwwText._www != null)
            {
                wwwText._www.Dispose();
                wwwText._www = null;
            }
            GameObject.Destroy(go);
        }
        requestTable.Remove(wwwText);
    }

    /// <summary>
    /// Same as Create plus an immediate request, with isGetPost fixed at false so the fields always
    /// go in a POST form.
    /// </summary>
    public static WWWText CreateAndRequest(OnErrorHandler onError, string url, int user_id, bool log_on0ff, int proc_no, int sub_no, Hashtable paramTable)
    {
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/WWWText"));
        WWWText wwwText = go.GetComponent<WWWText>();
        requestTable[wwwText] = go;

        wwwText.onError = onError;
        wwwText.Request(false, url, user_id, log_on0ff, proc_no, sub_no, paramTable);

        return wwwText;
    }

    public static WWWText CreateAndRequest(string url, int user_id, bool log_on0ff, int proc_no, int sub_no, Hashtable paramTable)
    {
        return CreateAndRequest(null, url, user_id, log_on0ff, proc_no, sub_no, paramTable);
    }

    public static WWWText CreateAndRequest(string url, int user_id, bool log_on0ff, int proc_no, int sub_no)
    {
        return CreateAndRequest(null, url, user_id, log_on0ff, proc_no, sub_no, null);
    }

    /// <summary>
    /// Overloads without log_on0ff send it as true.
    /// </summary>
    public static WWWText CreateAndRequest(string url, int user_id, int proc_no, int sub_no, Hashtable paramTable)
    {
        return CreateAndRequest(null, url, user_id, true, proc_no, sub_no, paramTable);
    }

    public static WWWText CreateAndRequest(string url, int user_id, int proc_no, int sub_no)
    {
        return CreateAndRequest(null, url, user_id, true, proc_no, sub_no, null);
    }
    //===============================================
    public static string GetFullURL(bool isGetPost, string url, int user_id, bool log_on0ff, int device_no, int proc_no, int sub_no, string token, Hashtable paramTable)
    {
        if (isGetPost == true)
        {
            url += "?user_id=" + user_id;
            url += "&log_on0ff=" + BoolHelper.ToInt(log_on0ff);
            url += "&device_no=" + device_no;
            url += "&proc_no=" + proc_no;
            url += "&sub_no=" + sub_no;
            if (token != null) { url += "&token=" + token; }

            if (paramTable != null)
            {
                // Only int, string, bool, int[] and ArrayList values are appended; any other type,
                // string[] included, adds nothing.
                foreach (DictionaryEntry entry in paramTable)
                {
                    string key = (string)entry.Key;

                    if (entry.Value is int) { url += "&" + key + "=" + (int)entry.Value; }
                    else if (entry.Value is string) { url += "&" + key + "=" + (string)entry.Value; }
                    else if (entry.Value is bool) { url += "&" + key + "=" + BoolHelper.ToInt((bool)entry.Value); }
                    else if (entry.Value is int[])
                    {
                        // An array repeats the key once per element; for example ids = {4, 7}
                        // gives &ids=4&ids=7.
                        int[] values = (int[])entry.Value;
                        foreach (int value in values)
                        {
                            url += "&" + key + "=" + value;
                        }
                    }
                    else if (entry.Value is System.Collections.ArrayList)
                    {
                        System.Collections.ArrayList values = (System.Collections.ArrayList)entry.Value;
                        // ArrayList elements are unboxed as int, so an element of another type
                        // throws InvalidCastException.
                        foreach (int value in values)
                        {
                            url += "&" + key + "=" + value;
                        }
                    }
                }
            }
        }

        return url;
    }


    //===============================================
    public void Request(bool isGetPost, string url, int user_id, bool log_on0ff, int proc_no, int sub_no, Hashtable paramTable)
    {
        // Fixed device number and token sent with every request; token is non-null here, so the
        // token field is always added.
        int device_no = 1;
        string token = "test";
        WWWForm form = null;
        if (isGetPost == false)
        {
            form = new WWWForm();
            form.AddField("user_id", user_id);
            form.AddField("log_on0ff", BoolHelper.ToInt(log_on0ff));
            form.AddField("device_no", device_no);
            form.AddField("proc_no", proc_no);
            form.AddField("sub_no", sub_no);

            if (token != null) { form.AddField("token", token); }

            if (paramTable != null)
            {
                // Same type dispatch as GetFullURL, with string[] also accepted; values of other
                // types are dropped.
                foreach (DictionaryEntry entry in paramTable)
                {
                    string key = (string)entry.Key;

                    if (entry.Value is int) { form.AddField(key, (int)entry.Value); }
                    else if (entry.Value is string) { form.AddField(key, (string)entry.Value); }
                    else if (entry.Value is bool) { form.AddField(key, BoolHelper.ToInt((bool)entry.Value)); }
                    else if (entry.Value is int[])
                    {
                        int[] values = (int[])entry.Value;
                        foreach (int value in values)
                        {
                            form.AddField(key, value);
                        }
                    }
                    else if (entry.Value is string[])
                    {
                        string[] values = (string[])entry.Value;
                        foreach (string value in values)
                        {
                            form.AddField(key, value);
                        }
                    }
                    else if (entry.Value is System.Collections.ArrayList)
                    {
                        System.Collections.ArrayList values = (System.Collections.ArrayList)entry.Value;
                        foreach (int value in values)
                        {
                            form.AddField(key, value);
                        }
                    }
                }
            }
        }

        StopCoroutine("_request");
        // The first URL is the one fetched (unchanged for POST); the second is always the
        // GET-style form and is used only in logs and error text.
        StartCoroutine(_request(GetFullURL(isGetPost, url, user_id, log_on0ff, device_no, proc_no, sub_no, token, paramTable),
            form, 
            GetFullURL(true, url, user_id, log_on0ff, device_no, proc_no, sub_no, token, paramTable)));
    }

    public void Request(string url, int user_id, int proc_no, int sub_no, Hashtable paramTable)
    {
        // The short overloads pass IsGetPost, so they POST, and they default log_on0ff to true
        // where it is not given.
        Request(IsGetPost, url, user_id, true, proc_no, sub_no, paramTable);
    }

    public void Request(string url, int user_id, bool log_on0ff, int proc_no, int sub_no)
    {
        Request(IsGetPost, url, user_id, log_on0ff, proc_no, sub_no, null);
    }

    public void Request(string url, int user_id, int proc_no, int sub_no)
    {
        Request(IsGetPost, url, user_id, true, proc_no, sub_no, null);
    }

    //===============================================
    private IEnumerator _request(string url, WWWForm form, string urlLog)
    {
        // Set only when polling passes 30 seconds, which sends control to the timeout branch.
        bool isTimeOut = false;

        // Not reset when a retry starts, so all attempts of one call share the same 30-second
        // limit.
        float timer = 0;		// 0で初期化しないと、変な値が入ることがある。
        //===============================================
        // url表示用
        urlLog = urlLog.Replace("http://hoge.jp/", string.Empty);
        // Strips the server prefixes so logs and error text show only the path and query.
        urlLog = urlLog.Replace("https://hoge.jp/text/", string.Empty);
        //===============================================
        // 古いwwwがある場合は、http通信破棄しないとメモリーリークするかもなので。
        if (_www != null)
        {
            _www.Dispose();
            _www = null;
        }
        //===============================================
        // 他がリクエストしている場合は待機。
        while (_state == STATE.REQUEST) {
            yield return null;
        }
        // Each pass is one attempt; continue after a retry pause starts a new attempt, and the
        // break at the end leaves after any final outcome.
        while (true)
        {
            //===============================================
            // 開始・・
            float requestStartTime = Time.time;
            _state = STATE.REQUEST;
            //===============================================
            // _wwwインスタンス作成
            if (form != null) { _www = new WWW(url, form); }
            else { _www = new WWW(url); }
            //===============================================
            // 成功・失敗チェック
            while (true)
            {
                timer += Time.deltaTime;

                // Checked every frame, so timer adds up each frame's delta to the time waited.
                if (timer >= 30f) // タイムアウト
                {
                    // Disposes the transfer but leaves _www set, so the failure branch below is
                    // reached through isTimeOut.
                    isTimeOut = true;
                    _www.Dispose();
                    break;
                }

                // _www is null here only when Destroy or another _request on this component
                // cleared it; the coroutine then goes back to STANDBY with no result and no error
                // window.
                if (_www == null) {
                    _state = STATE.STANDBY;
                    yield break;
                }
                if (_www.isDone == true) { break; }

                yield return null;
            }
            // 終了
            float requestEndTime = Time.time;
            float requestDeltaTime = requestEndTime - requestStartTime;
            // Attempts over 3 seconds are reported as slow, for example 4.7 s is logged as 4; the
            // start time is reset per attempt, so each attempt is measured alone.
            if (requestDeltaTime > 3f) { Debug.LogWarning("SlowQuery WWWText : " + (int)requestDeltaTime + "sec : " + urlLog); }
            //===============================================
            // 通信失敗の場合
            if (isTimeOut == true || _www == null)
            {
                string detail = string.Empty;
                // When URLs.IsDebugFunctionEnable is true, the logging URL is appended to the
                // message; otherwise detail stays empty.
                if (URLs.IsDebugFunctionEnable() == true) { detail = "\n\n" + urlLog; }

                DebugUtils.Log("タイムアウト：" + detail);

                // Timeouts are not retried; they use the short auto-close time and the default
                // go-to-title close handler.
                OpenErrorWindow(true, true, "エラー(940)", "[940]タイムアウトしました。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                _state = WWWText.STATE.ERROR_TIMEOUT;
            }
            else if (_www.error != null)
            {
                // Any non-null WWW error counts as an HTTP failure.
                string errorText = _www.error;
                string detail = string.Empty;
                if (URLs.IsDebugFunctionEnable() == true) { detail = "\n\n" + urlLog + "\n\n" + errorText; }

                DebugUtils.Log("通信エラー：" + detail);

                //====
                if (retryNum > 0)
                {
                    // Spends one unit of the shared budget, waits briefly and starts a new
                    // attempt; with two left, the third consecutive failure reaches the window
                    // below.
                    retryNum--;
                    yield return new WaitForSeconds(RetrySleepTime);
                    continue;
                }

                OpenErrorWindow(true, true, "エラー(920)", "[920]サーバーとの通信に失敗しました。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                // サーバへエラーログを送信
                SendErrorLog("[920]", urlLog + "\t" + errorText);
                _state = WWWText.STATE.ERROR_HTTP;
            }
            //===============================================
            // 通信成功
            else
            {
                // A reply is a three-digit code followed by the JSON body; for example "200{...}"
                // gives code 200 and body "{...}".
                string wwwText = _www.text;

                string _response_code_no = string.Empty;
                try
                {
                    // Substring throws for replies shorter than three characters and int.Parse
                    // throws for non-digits; both land in the catch, which records NULL. A number
                    // outside the enum, such as 404, still parses and later reaches the
                    // unknown-error branch.
                    _response_code_no = wwwText.Substring(0, ResponseCodeLength);
                    _response_code = (WWWText.RESPONSE_CODE)int.Parse(_response_code_no);
                }
                catch (Exception)	// 不正な文字列解析
                {
                    _response_code = WWWText.RESPONSE_CODE.NULL;
                    _response_code_no = _response_code.ToString();
                }

                // Logged separately because such a reply has already been recorded as NULL above.
                if (wwwText.Length < ResponseCodeLength)
                {
                    DebugUtils.Log("レスポンスが短すぎます。 : " + "「" + wwwText + "」" + "\n\nurl=" + urlLog);
                }

                try
                {
                    // A reply of exactly three characters gives an empty body; a shorter one
                    // throws and leaves _jsonString unchanged.
                    _jsonString = wwwText.Substring(ResponseCodeLength);
                }
                catch (Exception)	// 不正な文字列解析
                {
                }

                string detail = string.Empty;
                if (URLs.IsDebugFunctionEnable() == true) { detail = "\n\n" + urlLog + "\n\n" + wwwText; }

                if (_response_code == WWWText.RESPONSE_CODE.RETURN_OK) // レスポンスのステータスは正常で
                {
                    DebugUtils.Log("OK：" + detail);

                    //===== ここでJSONを解析
                    _jsonObj = JSON.JsonDecode(_jsonString);
                    
                    _state = WWWText.STATE.RESPONSE;
                }
                else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_ALREADY_LOGIN)
                {
                    // Double login is handled like success so the caller still gets the decoded
                    // body; GetResponseCode still reports 300.
                    DebugUtils.Log("(二重ログインエラーですが)OK：" + detail);

                    //===== ここでJSONを解析
                    _jsonObj = JSON.JsonDecode(_jsonString);
                    _state = WWWText.STATE.RESPONSE;            // エラーのフラグはセットしない
                }
                else
                {
                    // Any other code, NULL included, is retried first while budget remains.
                    DebugUtils.Log("レスポンスエラー：" + detail);
                    //====
                    if (retryNum > 0)
                    {
                        retryNum--;
                        yield return new WaitForSeconds(RetrySleepTime);
                        continue;
                    }

                    // The title carries the three-digit text from the reply, or NULL's name when
                    // parsing failed.
                    string title = "エラー(" + _response_code_no + ")";
                    string stacktrace = urlLog + "\t" + wwwText;
                    // Each code picks its message and close handler: 302 and the maintenance codes
                    // close the application, and the rest go to onError or the title. Codes 210,
                    // 302 and 900 to 903 send no error log.
                    if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_MAX)
                    {
                        OpenErrorWindow(true, false, title, "[210]上限数を超えています。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_AUTO_LOGOUTED)
                    {
                        OpenErrorWindow(true, false, title, "[301]タイムアウトで自動ログアウトしました。再度\u3000ログインしてください。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[301]", stacktrace);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_AUTH_OTHER_LOGIN)
                    {
                        OpenErrorWindow(true, false, title, "[302]認証エラー、新しくログインされていますので、こちらは閉じてください。" + detail, OnCloseFinish_ErrorWindow_ExitApplication);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_TOKEN)
                    {
                        OpenErrorWindow(true, false, title, "[303]セッション情報が切れました。再度、ログインしてください。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[303]", stacktrace);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_DATA_NOT_FOUND)
                    {
                        OpenErrorWindow(true, false, title, "[500]DBサーバが混雑してます。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[500]", stacktrace);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_PARAM)
                    {
                        OpenErrorWindow(true, false, title, "[600]パラメータに異常がありました。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[600]", stacktrace);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_DB_ERROR)
                    {
                        OpenErrorWindow(true, false, title, "[800]データに異常がありました。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[800]", stacktrace);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_DB_ERROR_TABLE_EXISTS)
                    {
                        OpenErrorWindow(true, false, title, "[801]データが見つかりませんでした。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[801]", stacktrace);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_NG_DB_ERROR_FIELD_EXISTS)
                    {
                        OpenErrorWindow(true, false, title, "[802]フィールドが見つかりませんでした。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[802]", stacktrace);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_READY_MAINTENANCET)
                    {
                        OpenErrorWindow(true, false, title, "[900]メンテナンス準備中です。" + detail, OnCloseFinish_ErrorWindow_ExitApplication);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_MAINTENANCE)
                    {
                        OpenErrorWindow(true, false, title, "[901]現在メンテナンスを行なっております。\n詳しくは公式サイトのお知らせをご確認ください。" + detail, OnCloseFinish_ErrorWindow_ExitApplication);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_EM_READY_MAINTENANCET)
                    {
                        OpenErrorWindow(true, false, title, "[902]緊急メンテナンス準備中です。" + detail, OnCloseFinish_ErrorWindow_ExitApplication);
                    }
                    else if (_response_code == WWWText.RESPONSE_CODE.RETURN_EM_MAINTENANCE)
                    {
                        OpenErrorWindow(true, false, title, "[903]現在緊急メンテナンスを行っております。\n詳しくは公式サイトのお知らせをご確認ください。" + detail, OnCloseFinish_ErrorWindow_ExitApplication);
                    }
                    else
                    {
                        OpenErrorWindow(true, false, title, "[990]不明なエラーです。" + detail, OnCloseFinish_ErrorWindow_DefaultGoTitle);
                        SendErrorLog("[990]", stacktrace);
                    }
                    //====

                    _state = WWWText.STATE.ERROR_RESPONSE;
                }
            }
            // Reached after every outcome except a retry, and ends the coroutine.
            break;
        }
    }

    // サーバへエラーログを送信（一度だけ）
    private static void SendErrorLog(string log, string stacktrace)
    {
        // This method sets GlobalData.send_error after its first send, so later failures return
        // here without logging.
        if (GlobalData.send_error) { return; }

        // The log travels through a new WWWText with no onError handler, as a POST to the error
        // URL with proc_no 300 and sub_no 3.
        WWWText wwwText_error = WWWText.Create();
        Hashtable paramtable = new Hashtable();
        paramtable["log"] = log;
        paramtable["stacktrace"] = stacktrace;
        wwwText_error.Request(URLs.GetErrorSendUrl(), GlobalData.userInfoData.user_id, 300, 3, paramtable);
        GlobalData.send_error = true;
    }

    private void OpenErrorWindow(bool isBigWindow, bool isAutoCloseTimeShort, string title, string message, MessageWindow.OnCloseFinishHandler onClose)
    {
        //==================================================
        // モーダルウィンドウが既に表示されている場合は何もしない。
        if (WindowManager.IsExistWindow(modalWindow) == true) { return; }

        //==================================================
        MessageWindow.WindowType window_type = MessageWindow.WindowType.Normal;
        // The big type applies only in debug mode, and once Start has run ErrorWindowTypeBig is
        // Normal too.
        if (isBigWindow == true && URLs.IsDebugFunctionEnable() == true) { window_type = ErrorWindowTypeBig; }
       

        // For example, a timeout passes true and closes after 2 seconds, while server codes pass
        // false and stay up to 600.
        float autoCloseTime = ErrorWindowAutoCloseTimeLong;
        if (isAutoCloseTimeShort == true) { autoCloseTime = ErrorWindowAutoCloseTimeShort; }

        //==================================================
        // Error処理（もろもろ切れたら、タイトルに
        modalWindow = MessageWindow.CreateWindow(window_type,
                                                    autoCloseTime,
                                                    true,
                                                    title,
                                                    message,
                                                    onClose);
        // Registered with WindowManager so that IsExistWindow sees it on the next failure.
        WindowManager.AddWindow(modalWindow, true, Consts.CommonWindowOpenCloseTime);
    }

    /// <summary>
    /// Lets other code dismiss the shared error window, and clears the field once that window is
    /// removed.
    /// </summary>
    public static void CloseModalWindow()
    {
        if (modalWindow != null)
        {
            //================
            WindowManager.RemoveWindow(modalWindow);
            modalWindow = null;
        }
    }

    /// <summary>
    /// Close handler for recoverable errors: the caller's onError replaces the default of
    /// disconnecting and loading the title level.
    /// </summary>
    private void OnCloseFinish_ErrorWindow_DefaultGoTitle()
    {
        if (onError != null)
        {
            onError();
        }
        else
        {
            Network.Disconnect();
            ApplicationHelper.LoadLevelWithEffect(Levels.Title);
        }
    }

    /// <summary>
    /// Close handler for other-login and maintenance errors; it ignores onError.
    /// </summary>
    private void OnCloseFinish_ErrorWindow_ExitApplication()
    {
        ApplicationHelper.ExitApplication(null);
    }



    //===============================================
    public float GetProgress()
    {
        // Returns 0 before any request, otherwise the WWW progress from 0 to 1.
        if (_www == null) { return 0; }
        return _www.progress;
    }

    /// <summary>
    /// Each reader returns a response once: a second call gets null because the first call set the
    /// state back to STANDBY.
    /// </summary>
    public Texture2D GetTexture()
    {
        if (_state != WWWText.STATE.RESPONSE) { return null; }
        _state = WWWText.STATE.STANDBY;

        if (_www == null) { return null; }
        return _www.texture;
    }

    public string GetText()
    {
        if (_state != WWWText.STATE.RESPONSE) { return null; }	// レスポンスが取得してない場合は、nullを返す
        _state = WWWText.STATE.STANDBY;
        // Returns an empty string rather than null when _www was cleared, so callers can tell this
        // case from a missing response.
        if (_www == null) { return string.Empty; }
        return _www.text;
    }

    public byte[] GetBytes()
    {
        if (_state != WWWText.STATE.RESPONSE) { return null; }
        _state = WWWText.STATE.STANDBY;
        if (_www == null) { return null; }
        return _www.bytes;
    }

    public string GetError()
    {
        if (isError == false) { return null; }	// エラーが発生してない場合は、nullを返す
        _state = WWWText.STATE.STANDBY;
        // For response-code errors _www.error is null, since that branch runs only when it was
        // null; null here does not mean success.
        if (_www == null) { return null; }
        return _www.error;
    }

    /// <summary>
    /// Keeps the last parsed code, because the readers do not reset it.
    /// </summary>
    public RESPONSE_CODE GetResponseCode()
    {
        return _response_code;
    }

    /// <summary>
    /// Unlike the readers, it neither checks nor changes the state.
    /// </summary>
    public string GetJsonString()
    {
        return _jsonString;
    }

    public Hashtable GetHashtable()
    {
        if (_state != WWWText.STATE.RESPONSE) { return null; }	// レスポンスが取得してない場合は、nullを返す
        _state = WWWText.STATE.STANDBY;
        if (_jsonObj == null) { return null; }
        // The direct cast throws InvalidCastException when the decoded value is not a Hashtable.
        return (Hashtable)_jsonObj;
    }

    public ArrayList GetArrayList()
    {
        if (_state != WWWText.STATE.RESPONSE) { return null; }	// レスポンスが取得してない場合は、nullを返す
        _state = WWWText.STATE.STANDBY;
        if (_jsonObj == null) { return null; }
        return (ArrayList)_jsonObj;
    }

    //===============================================
    public static bool IsExistRequest()
    {
        // Walks every registered instance and returns true if any is mid-request; one in REQUEST
        // out of three is enough.
        foreach (WWWText wwwText in requestTable.Keys)
        {
            if (wwwText.state == WWWText.STATE.REQUEST) { return true; }
        }
        return false;
    }

    //===============================================
    public static void Update()
    {
        // Cleared and recomputed on every call so that finished requests drop out;
        // IsExistRequestByUpdate returns this cached value.
        isExistRequest = false;
        foreach (WWWText wwwText in requestTable.Keys)
        {
            if (wwwText.state == WWWText.STATE.REQUEST)
            {
                isExistRequest = true;
            }
        }
    }

    //===============================================
    public static bool IsExistRequestByUpdate()
    {
        return isExistRequest;
    }

    //===============================================
    public static void DrawDebug(float x, float y)
    {
        // Draws one label per registered instance, stacked downward by one label height at font
        // size 20.
        foreach (WWWText wwwText in requestTable.Keys)
        {
            GUIHelper.Label(new Vector2(x, y), "" + wwwText.state, 20, Color.white);
            y += GUIHelper.GetLabelSize("0", 20).y;
        }
    }
}
