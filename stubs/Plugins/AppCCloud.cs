// Stand-in for the appC cloud ad SDK (not its code): the game only sets it up, and no ad is
// served here. See README.md.
public class AppCCloud
{
	public enum API
	{
		Gimmick,
	}

	public AppCCloud SetMK_iOS(string mediaKey)
	{
		return this;
	}

	public AppCCloud On(API api)
	{
		return this;
	}

	public AppCCloud Start()
	{
		UnityEngine.EngineHost.Trace("ads: started, none served");
		return this;
	}
}
