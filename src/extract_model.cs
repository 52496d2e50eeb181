/*
 * Scans a drawing's database for block data and writes it as doc_name.xml into the project
 * directory, the kind of file that the export screen lists and combines; any failure is reported
 * only as false.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace BOM_List_Generator
{
  public class extract_model
  {
    public bool extract_to_xml(Database db, string project_directory, string doc_name)
    {
      string xml_name = doc_name + ".xml";
      string path = System.IO.Path.Combine(project_directory, xml_name);
      System.IO.FileInfo file = new System.IO.FileInfo(path);
      try
      {
        block_reference_info_collection info = Helper_Functions.scan_database_for_block_info(db);
        Xml_Functions.Xml_Handler.SerializeToFile(info, file);
        return true;
      }
      catch
      {
        return false;
      }
    }
  }
}
