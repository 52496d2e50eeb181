/*
 * Builds paths to a named file inside a project's settings subdirectory.
 */
using System.IO;
using File_Functions;
using Xml_Functions;

namespace BOM_List_Generator
{
  public class attributes_model
  {
    public static bool try_get_att_file_info (string project_path, string f_name, out FileInfo f)
    {
      string full_path = Path.Combine(project_path, f_name_manager.setting_directory, f_name);
      // Returns false for a file that does not exist yet, with f still set, and for a path that
      // cannot be built, with f set to null.
      try
      {
        f = new FileInfo(full_path);
        return f.Exists;
      }
      catch
      {
        f = null;
        return false;
      }
    }

    public static string get_att_file_path(string dir_path, string f_name)
    {
      string full_name = Path.Combine(dir_path, f_name_manager.setting_directory, f_name);
      return full_name;
    }
  }
}
