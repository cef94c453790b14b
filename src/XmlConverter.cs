/*
 * Converts objects to and from XML strings with XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;

public class XmlConverter
{
	public XmlConverter()
	{
	}
	
	public static string Serialize(object obj)
	{
		using (StringWriter sw = new StringWriter())
		{
			// Uses the runtime type, so a derived object is written with its own members.
			XmlSerializer serializer = new XmlSerializer(obj.GetType());
			serializer.Serialize(sw, obj);
			return sw.ToString();
		}
	}

    public static Type Deserialize<Type>(string data) where Type : class
    {
        // Any failure, including malformed XML, returns null instead of throwing.
        try
        {
            using (StringReader sr = new StringReader(data))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(Type));
                return (Type)deserializer.Deserialize(sr);
            }
        }
        catch (System.Exception)
        {
            return default(Type);
        }
    }
}
