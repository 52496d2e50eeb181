/*
 * Names the settings subdirectory and the three settings files inside each project folder.
 */
namespace BOM_List_Generator
{
  public static class f_name_manager
  {
    public static string sta_attributes_f_name = "sta_attributes.xml";
    public static string dyn_properties_f_name = "dyn_properties.xml";
    public static string setting_directory = "project_setting";
    public static string blk_properties_f_name = "blk_properties.xml";
  }
}
