/*
 * Reads and writes the list of block property names chosen for export, kept as a serialized
 * string_collection in the project's settings subdirectory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BOM_List_Generator
{
  public static class attributes_blk_model
  {
    public static string get_file_path(string project_dir)
    {
      string full_name = System.IO.Path.Combine(project_dir, f_name_manager.setting_directory, f_name_manager.blk_properties_f_name);
      return full_name;
    }
    public static List<string> get_export_blk_props(string project_dir)
    {
      string att_path = get_file_path(project_dir);
      XmlSerializer serializer = new XmlSerializer(typeof(string_collection));
      string_collection result;
      try
      {
        using (System.IO.Stream reader = new System.IO.FileStream(att_path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
        {
          result = serializer.Deserialize(reader) as string_collection;
        }
      }
      catch
      {
        result = new string_collection();
      }
      return result.strings;
    }

    public static bool try_save_blk_props(string project_dir, List<string> atts)
    {
      string att_path = get_file_path(project_dir);
      string_collection result = new string_collection(atts.ToArray());
      try
      {
        Xml_Functions.Xml_Handler.SerializeToFile(result, new System.IO.FileInfo(att_path));
      }
      catch
      {
        return false;
      }
      return true;
    }
  }
}
