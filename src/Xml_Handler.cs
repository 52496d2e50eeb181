using System.IO;
using System.Xml.Serialization;

namespace Xml_Functions
{
  public static class Xml_Handler
  {
    /// <summary>
    /// Writes the object with XmlSerializer, replacing an existing file.
    /// </summary>
    public static void SerializeToFile(object obj, FileInfo file)
    {
      XmlSerializer serializer = new XmlSerializer(obj.GetType());
      using (Stream writer = new FileStream(file.FullName, FileMode.Create))
      {
        serializer.Serialize(writer, obj);
      }
    }

    /// <summary>
    /// Gives null when the file can't be read or parsed.
    /// </summary>
    public static T DeserializeXMLFileToObject<T>(FileInfo file) where T : class
    {
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (Stream reader = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
        {
          return serializer.Deserialize(reader) as T;
        }
      }
      catch
      {
        return null;
      }
    }
  }
}
