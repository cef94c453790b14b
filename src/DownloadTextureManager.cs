/*
 * Queues texture URLs and downloads them one at a time in a coroutine on a prefab instance that
 * survives scene loads. Results are stored in TextureCache by group id and URL. The static AddUrl
 * calls fill a shared list. Start takes the head item, skips it if it is already cached, makes up
 * to RetryMax WWW attempts each with its own timeout, and caches the texture. When the list
 * becomes empty, Start sets the finish flag and invokes OnDownloadFinish. All state is static, so
 * callers query progress and the queue without holding the instance, but the list is only drained
 * once Init has created that instance.
 */
using UnityEngine;
using System.Collections;

public class DownloadTextureManager : MonoBehaviour {
	private const int RetryMax = 2;				// 最大リトライ回数
	private const float RetrySleepTime = 0.1f;	// リトライまでの待ち時間
	
	private class DownloadItem {
		public int group_id = 0; // テクスチャーキャッシュ.テクスチャタイプ. 
		public string url = null;
	}

	public delegate void OnDownloadFinishHandler();
	public static OnDownloadFinishHandler OnDownloadFinish = null;

	private static GameObject go = null;
	private static ArrayList downloadList = new ArrayList();
	private static WWW www = null;
	private static string nowDownloadUrl = null;
	private static bool isDownloadFinish = true;

	public static void Init() {
		// Looks up the existing object by Unity's "(Clone)" instance name, so a repeated Init
		// reuses it rather than starting a second download loop.
		go = GameObject.Find("DownloadTextureManager(Clone)");
		if (go == null) {
			go = (GameObject)Instantiate(Resources.Load("DownloadTextureManager"));
		}
	}

	public static void Destroy() {
		go = GameObject.Find("DownloadTextureManager(Clone)");
		if (go != null) {
			Destroy(go);
			go = null;
		}
		downloadList.Clear();
		DebugUtils.Log("DownloadTextureManager.Destroy() finish");
	}

	private IEnumerator Start () {
		// Keeps the manager alive across scene loads, so the loop keeps draining the queue.
		DontDestroyOnLoad(this);
		while(true) {
			if (0 < downloadList.Count) {
				DownloadItem tmp = (DownloadItem)(downloadList[0]);
				int group_id = tmp.group_id; // テクスチャーキャッシュ.テクスチャタイプ. 
				string url = tmp.url;
				// The item is removed before its download starts. GetUrlNum and GetUrlList
				// therefore never include the request in flight, and the count reaches 0 while the
				// last item is still downloading.
				downloadList.RemoveAt(0);

				// Another caller may have cached this url while it sat in the queue; when it was the
				// last one, the batch still finishes.
				if (TextureCache.Get(group_id, url) != null) {
					// 既に存在
					goto CheckFinish;
				}

				string urlLog = url;
				if (urlLog != null) {
					urlLog = urlLog.Replace(URLs.BaseImageURL, string.Empty);
				}

				float requestStartTime = Time.time; // 通信時間計測START
				bool isTimeOut = false;
				int retryCount = 0;
				// RetryMax 2 allows attempts with retryCount 0 and 1. Each attempt has its own 30
				// s timer and is followed by a 0.1 s wait if it fails. Two timeouts in a row take
				// about 60.2 s before the item is given up.
				while (retryCount < RetryMax) {
					www = new WWW(url);
					nowDownloadUrl = url;

					isTimeOut = false;
					float timer = 0.0f;
					while (true) {
						// The timer adds up Time.deltaTime, so the timeout counts scaled frame
						// time rather than wall-clock time.
						timer += Time.deltaTime;
						if (Consts.WWWTimeOut <= timer) {
							isTimeOut = true;
							// Nulling www makes the later checks skip caching. It also makes
							// GetDownloadProgress report 0 until the next attempt creates a new
							// request.
							www.Dispose();
							www = null;
							Debug.Log("Download Texture is time out. : " + url);
							break;
						}

						if (www.isDone) {
							break;
						}

						yield return null;
					}

					// Success needs a live request with no error and no timeout. Anything else
					// waits RetrySleepTime and tries again while attempts remain.
					if ((www != null) && (www.error == null) && (isTimeOut == false)) {
						// ダウンロード成功
						break;
					}

					yield return new WaitForSeconds(RetrySleepTime);
					retryCount++;
				} // while : retryCount < RetryMax
				float requestEndTime = Time.time; // 通信時間計測END
				// The measured time covers every attempt and wait. If it exceeds 3 s, a warning
				// logs the whole seconds and the URL with the base image URL stripped.
				float requestDeltaTime = requestEndTime - requestStartTime;
				// 通信時間が一定以上かかった場合はログを出力
				if (requestDeltaTime > Consts.WWWSlowQueryThreshold)
				{
					Debug.LogWarning("SlowQuery WWWRequest : " + ((int)requestDeltaTime).ToString() + "sec : " + urlLog);
				}

				if (www != null) {
					if (www.error != null) {
						Debug.Log("Download Texture error : " + www.error + ":" + url);
					}
					else if (isTimeOut == false) {
						Texture2D tex = www.texture;
						if (tex == null) {
							Debug.Log("Download Texture is null");
						}

						// A null texture is still added to the cache after the log line.
						TextureCache.Add(group_id, url, tex);

						// go is set to null by the static Destroy. In that case the texture just
						// added is removed from the cache again.
						if (go == null) {
							// 途中でシーンが切り替わっているので、メモリから破棄しておく
							TextureCache.Remove(group_id, url);
						}
					}
				}

				// ダウンロードの完了检出
				CheckFinish:
				if (0 == downloadList.Count) {
					// This also runs for items skipped as already cached. URLs added during a
					// download postpone the event until they too are done.
					isDownloadFinish = true;
					if (OnDownloadFinish != null) {
						OnDownloadFinish();
					}
				}

			}
			else {
				// With nothing queued, the flag is held true every frame, and the loop yields once
				// per frame.
				isDownloadFinish = true;
				yield return null;
			}
		}
	}

	public static void AddUrl(int group_id, string url) {
		bool isAlreadyAdd = false;
		foreach (DownloadItem tmp in downloadList) {
			// Duplicates are matched on both URL and group. The same URL in another group is
			// queued again.
			if (tmp.url == url && tmp.group_id == group_id) {
				isAlreadyAdd = true;
			}
		}

		// Only URLs that are neither cached nor already queued are added, and only such an
		// addition clears isDownloadFinish.
		if ((TextureCache.Get(group_id, url) == null) && (!isAlreadyAdd)) {
			isDownloadFinish = false;
			DownloadItem item = new DownloadItem();
			item.group_id = group_id;
			item.url = url;
			downloadList.Add(item);
		}
	}

	public static void AddUrl(string url) {
		if (url == null) {
			// Null is rejected in this overload only. The group-id overload accepts whatever it is
			// given.
			return;
		}
		AddUrl(TextureCache.GroupIdDefault, url); // キャッシュグループ「指定の無いもの」に登録
	}
	
	public static int GetUrlNum() {
		return downloadList.Count;
	}

	public static ArrayList GetUrlList() {
		// Returns a new list of URLs, so changing it does not alter the queue.
		ArrayList list = new ArrayList();
		foreach(DownloadItem tmp in downloadList) {
			list.Add(tmp.url);
		}
		return list;
	}

	public static string GetNowDownloadUrl() {
		return nowDownloadUrl;
	}

	public static float GetDownloadProgress() {
		if (www != null) {
			// Reports the progress of the current request, or 0 when no request exists.
			return www.progress;
		}
		return 0.0f;
	}

	public static bool IsDownloadFinish() {
		return isDownloadFinish;
	}
}
