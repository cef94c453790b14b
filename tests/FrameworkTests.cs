/*
 * Tests the shared framework pieces from the title screen: WWWText requests against a local
 * Loopback server, the retries and error dialogs they lead to, WindowManager dialogs clicked by
 * screen position, scene changes with effects, chained screen effects and the texture download
 * cache. A request is kept in the AppDomain under "request" so later Read calls can reach the same
 * object, and Settle waits for it to leave the REQUEST state. Gui lines give x, y, width and
 * height: btn_no at 537 424 192 72 has its centre at 633 460, the point clicked.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	static Game AtTitle()
	{
		Game game = new Game();
		game.Run("wait 15");
		return game;
	}

	/// <summary>Waits, a few frames at a time, until the request has left the REQUEST state.</summary>
	static string Settle(Game game)
	{
		string output = "";
		// At most 200 rounds of 0.05 seconds of game time, 10 seconds in all, each with 20 ms of
		// real sleep so the reply has time to arrive; half a second more then lets the result be
		// drawn.
		for (int i = 0; i < 200 && game.Read(() => ((WWWText)AppDomain.CurrentDomain.GetData("request")).state == WWWText.STATE.REQUEST); i++)
		{
			output += game.Run("wait 0.05");
			System.Threading.Thread.Sleep(20);
		}
		return output + game.Run("wait 0.5", "screen");
	}

	[Fact]
	public void AReplyOfTwoHundredIsDecodedFromItsJson()
	{
		using (Loopback server = new Loopback())
		using (Game game = AtTitle())
		{
			// The first three characters of a reply are a result code: 200 followed by the object
			// decodes to name wig, count 3 and a list of two.
			server.Reply(200, "200{\"name\":\"wig\",\"count\":3,\"list\":[1,2]}");
			game.Read(server.Url, url =>
			{
				Hashtable param = new Hashtable();
				param["kind"] = "test";
				// This request carries user_id 7, proc_no 10 and sub_no 2, with the extra kind
				// field after the fixed ones, as the body asserted below shows.
				AppDomain.CurrentDomain.SetData("request", WWWText.CreateAndRequest(url, 7, 10, 2, param));
				return 0;
			});
			// Taken 0.05 seconds in, while the request is out, the screen shows the now-loading
			// icon.
			string loading = game.Run("wait 0.05", "screen");
			Settle(game);
			Assert.Contains("POST / user_id=7&log_on0ff=1&device_no=1&proc_no=10&sub_no=2&token=test&kind=test", server.Requests[0]);
			Assert.Contains("gui texture", loading);
			Assert.Contains("nowloading_icon", loading);
			Assert.Equal("wig 3 2", game.Read(() =>
			{
				Hashtable table = ((WWWText)AppDomain.CurrentDomain.GetData("request")).GetHashtable();
				return table["name"] + " " + table["count"] + " " + ((ArrayList)table["list"]).Count;
			}));
		}
	}

	[Fact]
	public void AGetRequestCarriesTheFieldsInItsQuery()
	{
		using (Loopback server = new Loopback())
		using (Game game = AtTitle())
		{
			// Code 300 followed by a JSON array is read as an ArrayList, here of three items.
			server.Reply(200, "300[1,2,3]");
			game.Read(server.Url, url =>
			{
				WWWText request = WWWText.Create();
				// This call sends a GET, whose query carries user_id 5, log_on0ff 0, proc_no 1 and
				// sub_no 0.
				request.Request(true, url + "list", 5, false, 1, 0, null);
				AppDomain.CurrentDomain.SetData("request", request);
				return 0;
			});
			Settle(game);
			Assert.StartsWith("GET /list?user_id=5&log_on0ff=0&device_no=1&proc_no=1&sub_no=0&token=test", server.Requests[0]);
			Assert.Equal(3, game.Read(() => ((WWWText)AppDomain.CurrentDomain.GetData("request")).GetArrayList().Count));
		}
	}

	[Fact]
	public void AnErrorCodeOpensTheErrorDialogWhoseOkCallsBack()
	{
		using (Loopback server = new Loopback())
		using (Game game = AtTitle())
		{
			// The request is sent three times before the dialog shows, and each attempt takes one
			// queued reply, so all three see code 210.
			server.Reply(200, "210");
			server.Reply(200, "210");
			server.Reply(200, "210");
			game.Read(server.Url, url =>
			{
				WWWText request = WWWText.CreateAndRequest(() => Debug.Log("request failed"), url, 1, true, 1, 1, null);
				AppDomain.CurrentDomain.SetData("request", request);
				return 0;
			});
			string dialog = Settle(game);
			Assert.Equal(3, server.Requests.Count);
			Assert.Contains("gui label 240 164 960 640: エラー(210)", dialog);
			Assert.Contains("[210]上限数を超えています。", dialog);
			Assert.True(game.Read(() => ((WWWText)AppDomain.CurrentDomain.GetData("request")).isError));
			// The OK button at 480 460 closes the dialog and calls the callback given to
			// CreateAndRequest.
			string closed = game.Run("click 480 460", "wait 1", "screen");
			Assert.Contains("log: request failed", closed);
			Assert.DoesNotContain("エラー(210)", closed);
		}
	}

	[Fact]
	public void AnHttpErrorIsRetriedThenReported()
	{
		using (Loopback server = new Loopback())
		using (Game game = AtTitle())
		{
			// Three 404 replies make all three attempts fail, which ends in the [920] dialog and
			// the ERROR_HTTP state.
			server.Reply(404, "");
			server.Reply(404, "");
			server.Reply(404, "");
			game.Read(server.Url, url =>
			{
				AppDomain.CurrentDomain.SetData("request", WWWText.CreateAndRequest(() => Debug.Log("request failed"), url, 1, true, 1, 1, null));
				GlobalData.send_error = true;
				return 0;
			});
			string dialog = Settle(game);
			Assert.Equal(3, server.Requests.Count);
			Assert.Contains("[920]サーバーとの通信に失敗しました。", dialog);
			Assert.Equal(WWWText.STATE.ERROR_HTTP, game.Read(() => ((WWWText)AppDomain.CurrentDomain.GetData("request")).state));
		}
	}

	[Fact]
	public void AServerThatNeverAnswersTimesOut()
	{
		using (Loopback server = new Loopback())
		using (Game game = AtTitle())
		{
			game.Read(server.Url, url =>
			{
				AppDomain.CurrentDomain.SetData("request", WWWText.CreateAndRequest(() => Debug.Log("request failed"), url, 1, true, 1, 1, null));
				return 0;
			});
			// No reply is queued, so the server never answers: after 29 seconds there is no
			// timeout dialog, by 30.5 seconds the [940] one is up, and within three more seconds
			// the callback logs with no click.
			Assert.DoesNotContain("[940]", game.Run("wait 29", "screen"));
			Assert.Contains("[940]タイムアウトしました。", game.Run("wait 1.5", "screen"));
			Assert.Equal(WWWText.STATE.ERROR_TIMEOUT, game.Read(() => ((WWWText)AppDomain.CurrentDomain.GetData("request")).state));
			Assert.Contains("log: request failed", game.Run("wait 3"));
		}
	}

	[Fact]
	public void AYesNoDialogGivesItsAnswerToTheCallback()
	{
		using (Game game = AtTitle())
		{
			game.Read(() =>
			{
				WindowManager.AddWindow(YesNoWindow.CreateWindow("Question", "Go on?", result => Debug.Log("answer " + result)), true, 0.2f);
				return 0;
			});
			string open = game.Run("wait 1", "screen");
			Assert.Contains("gui texture 192 128 576 384: img_window001", open);
			Assert.Contains("gui texture 537 424 192 72: btn_no", open);
			// 633 460 is the centre of btn_no (537 + 96, 424 + 36), so the callback gets No and
			// the window closes.
			string answered = game.Run("click 633 460", "wait 1", "screen");
			Assert.Contains("log: answer No", answered);
			Assert.DoesNotContain("img_window001", answered);
		}
	}

	[Fact]
	public void AMessageDialogClosesOnOk()
	{
		using (Game game = AtTitle())
		{
			game.Read(() =>
			{
				WindowManager.AddWindow(MessageWindow.CreateWindow("Notice", "Hello", () => Debug.Log("message closed")), true, 0.2f);
				return 0;
			});
			Assert.Contains("gui label 240 185 960 640: Hello", game.Run("wait 1", "screen"));
			// Clicking OK at 480 460 closes the window, calls back, and leaves WindowManager with
			// no windows.
			Assert.Contains("log: message closed", game.Run("click 480 460", "wait 1"));
			Assert.Equal(0, game.Read(() => WindowManager.GetWindowNum()));
		}
	}

	[Fact]
	public void ACheckBoxDialogGivesWhetherItWasTicked()
	{
		using (Game game = AtTitle())
		{
			game.Read(() =>
			{
				WindowManager.AddWindow(CheckBoxWindow.CreateWindow("Notice", "Hello", "Do not show again", isChecked => Debug.Log("checked " + isChecked)), true, 0.2f);
				return 0;
			});
			Assert.Contains("icn_ckeckbase", game.Run("wait 1", "screen"));
			// 250 217 falls on the check box, which then shows its mark; OK gives True to the
			// callback.
			Assert.Contains("icn_checkmark", game.Run("click 250 217", "wait 1", "screen"));
			Assert.Contains("log: checked True", game.Run("click 480 460", "wait 1"));
		}
	}

	[Fact]
	public void AnInputDialogGivesTheTypedText()
	{
		using (Game game = AtTitle())
		{
			game.Read(() =>
			{
				WindowManager.AddWindow(InputTextWindow.CreateWindow("Name", "Your name?", "ab", 10, (result, text) => Debug.Log("input " + result + " " + text)), true, 0.2f);
				return 0;
			});
			Assert.Contains("gui field 246 214 228 26: ab", game.Run("wait 1", "screen"));
			// 300 220 lies inside the field at 246 214 228 26, so typing appends cd to ab; the
			// button at 324 296 then answers OK with abcd.
			Assert.Contains("gui field 246 214 228 26: abcd", game.Run("type 300 220 cd", "wait 0.5", "screen"));
			Assert.Contains("log: input OK abcd", game.Run("click 324 296", "wait 1"));
		}
	}

	[Fact]
	public void ASceneChangeWithAnEffectFadesThenLoadsAndGoesBack()
	{
		using (Game game = AtTitle())
		{
			game.Read(() =>
			{
				// A tenth of a second in, the title is still loaded under a full-width fading
				// texture at 0 32 960 576; a second later AreaSelect is up.
				ApplicationHelper.LoadLevelWithEffect("AreaSelect", true);
				return 0;
			});
			string fading = game.Run("wait 0.1", "screen");
			Assert.DoesNotContain("scene: AreaSelect", fading);
			Assert.Contains("gui texture 0 32 960 576", fading);
			Assert.Contains("scene: AreaSelect", game.Run("wait 1"));

			game.Read(() =>
			{
				// Going back from AreaSelect lands on the title, not on Credit, and a reload then
				// stays on the title.
				ApplicationHelper.LoadLevelGoBack("Credit", true);
				return 0;
			});
			Assert.Contains("scene: Start_adtest", game.Run("wait 1"));
			game.Read(() =>
			{
				ApplicationHelper.LoadLevelReload(false);
				return 0;
			});
			Assert.Contains("scene: Start_adtest", game.Run("wait 1"));
		}
	}

	[Fact]
	public void AnEffectStartedFromAnEffectsHandlerKeepsItsOwnHandlers()
	{
		using (Game game = AtTitle())
		{
			game.Read(() =>
			{
				// The finish handler replaces itself and starts a new effect, and the midpoint
				// callback starts another; both inner handlers must still run, so both logs appear
				// within the second, each effect lasting 0.2 seconds.
				ScreenEffectManager.OnPostEffectFinish = () =>
				{
					ScreenEffectManager.OnPostEffectFinish = () => Debug.Log("chained effect over");
					ScreenEffectManager.Start(ScreenEffectManager.TYPE.FADE, 0.2f, null);
				};
				ScreenEffectManager.Start(ScreenEffectManager.TYPE.FADE, 0.2f, () =>
					ScreenEffectManager.Start(ScreenEffectManager.TYPE.FADE, 0.2f, () => Debug.Log("chained midpoint")));
				return 0;
			});
			string effects = game.Run("wait 1");
			Assert.Contains("log: chained midpoint", effects);
			Assert.Contains("log: chained effect over", effects);
		}
	}

	[Fact]
	public void ADownloadedTextureIsKeptInTheCacheByGroup()
	{
		using (Loopback server = new Loopback())
		using (Game game = AtTitle())
		{
			string root = game.Read(() => EngineHost.RootPath);
			// The first download gets 404 and the second the PNG, so two requests show the failed
			// download tried again; the texture takes its 48x24 size from the PNG.
			server.Reply(404, "");
			server.Reply(200, File.ReadAllBytes(Path.Combine(root, "Assets/Resources/icon/icon_new.png")));
			game.Read(server.Url, url =>
			{
				DownloadTextureManager.Init();
				DownloadTextureManager.AddUrl(3, url + "new.png");
				return 0;
			});
			for (int i = 0; i < 200 && !game.Read(() => DownloadTextureManager.IsDownloadFinish()); i++)
			{
				game.Run("wait 0.02");
				System.Threading.Thread.Sleep(20);
			}
			Assert.Equal(2, server.Requests.Count);
			Assert.Equal("48x24", game.Read(server.Url, url =>
			{
				Texture2D texture = TextureCache.Get(3, url + "new.png");
				return texture.width + "x" + texture.height;
			}));
			// The cache is keyed by group as well as URL, so group 0 finds nothing for a URL kept
			// under group 3.
			Assert.Null(game.Read(server.Url, url => TextureCache.Get(0, url + "new.png")));

			game.Read(server.Url, url =>
			{
				DownloadTextureManager.OnDownloadFinish = () => Debug.Log("downloads finished");
				// The cache entry for group 4 is added in the same Read as the URL, so no third
				// request goes out and the finish callback logs within 0.1 seconds.
				DownloadTextureManager.AddUrl(4, url + "new.png");
				TextureCache.Add(4, url + "new.png", TextureCache.Get(3, url + "new.png"));
				return 0;
			});
			Assert.Contains("log: downloads finished", game.Run("wait 0.1"));
			Assert.Equal(2, server.Requests.Count);

			game.Read(() =>
			{
				// The coroutine runs on the active GUI and draws the badge each frame, so the
				// icon_new texture shows on the next screen listing.
				BaseScene.GetActiveGUI().StartCoroutine(DrawNewArrivals());
				return 0;
			});
			Assert.Contains("icon_new", game.Run("wait 0.1", "screen"));
		}
	}

	/// <summary>
	/// Yields once before each draw and never ends, drawing the badge for group 3 at 100 100 every
	/// frame.
	/// </summary>
	static IEnumerator DrawNewArrivals()
	{
		NewArrivals badge = new NewArrivals();
		while (true)
		{
			yield return null;
			badge.Draw(100, 100, 3, 1.0f);
		}
	}
}
