// Stand-in for the JSON decoder that the game calls (not its code): it hands the parsing on to
// the LitJson package and gives objects as Hashtable, arrays as ArrayList. See README.md.
using System.Collections;
using LitJson;

public static class JSON
{
	/// <summary>The decoded value, or null when the text is not JSON.</summary>
	public static object JsonDecode(string json)
	{
		try
		{
			return Convert(JsonMapper.ToObject(json));
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object Convert(JsonData data)
	{
		if (data == null)
		{
			return null;
		}
		if (data.IsObject)
		{
			Hashtable table = new Hashtable();
			foreach (string key in data.Keys)
			{
				table[key] = Convert(data[key]);
			}
			return table;
		}
		if (data.IsArray)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < data.Count; i++)
			{
				list.Add(Convert(data[i]));
			}
			return list;
		}
		if (data.IsString)
		{
			return (string)data;
		}
		if (data.IsBoolean)
		{
			return (bool)data;
		}
		if (data.IsDouble)
		{
			return (double)data;
		}
		if (data.IsLong)
		{
			return (long)data;
		}
		return (int)data;
	}
}
