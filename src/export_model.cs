/*
 * Combines the block data saved for a project's drawings into one CSV file on the user's desktop,
 * named after the project. It checks that the project folder and its three settings files exist
 * and reads the chosen names from those files. It then reads each selected drawing's XML into one
 * block_reference_info_collection. The header lists static attribute names, then dynamic property
 * names, then block property names, and each block becomes one row in that same column order.
 */
using CsvHelper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BOM_List_Generator
{
  public class export_model
  {
    public static bool export(string repo_directory, string project, IEnumerable<string> selected_dwgs, out string msg)
    {
      string project_dir = System.IO.Path.Combine(repo_directory, project);
      // msg is set up front so the first early return already carries it; on success it keeps this
      // text and the shown caller ignores it.
      msg = "Project directory is not properly set";
      if (!System.IO.Directory.Exists(project_dir))
      {
        return false;
      }
      string static_path = System.IO.Path.Combine(project_dir, f_name_manager.setting_directory, f_name_manager.sta_attributes_f_name);
      string dynamic_path = System.IO.Path.Combine(project_dir, f_name_manager.setting_directory, f_name_manager.dyn_properties_f_name);
      string blk_prop_path = System.IO.Path.Combine(project_dir, f_name_manager.setting_directory, f_name_manager.blk_properties_f_name);

      if (!System.IO.File.Exists(static_path) || !System.IO.File.Exists(dynamic_path) || !System.IO.File.Exists(blk_prop_path))
      {
        msg = "Attribute settings are not set, please run BOMEXTRACT";
        return false;
      }
      System.IO.FileInfo static_file = new System.IO.FileInfo(static_path);
      System.IO.FileInfo dynamic_file = new System.IO.FileInfo(dynamic_path);
      System.IO.FileInfo blk_prop_file = new System.IO.FileInfo(blk_prop_path);
      // These three lists fix the columns; names present in the drawings but absent from these
      // files are not exported.
      string_collection into_static_attributes = Xml_Functions.Xml_Handler.DeserializeXMLFileToObject<string_collection>(static_file);
      string_collection into_dynamic_attributes = Xml_Functions.Xml_Handler.DeserializeXMLFileToObject<string_collection>(dynamic_file);
      string_collection into_blk_properties = Xml_Functions.Xml_Handler.DeserializeXMLFileToObject<string_collection>(blk_prop_file);

      block_reference_info_collection all_infos = new block_reference_info_collection();
      foreach (var file in selected_dwgs)
      {
        // Entries of selected_dwgs are file names relative to the project folder.
        string our_file = System.IO.Path.Combine(project_dir, file);
        System.IO.FileInfo info_file = new System.IO.FileInfo(our_file);
        var info = Xml_Functions.Xml_Handler.DeserializeXMLFileToObject<block_reference_info_collection>(info_file);
        all_infos.add(info);
      }

      string user_dir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      string save_path = System.IO.Path.Combine(user_dir, project + ".csv");
      var saving_file = new System.IO.FileInfo(save_path);
      // An existing CSV with the same name is overwritten.
      using (var writer = new System.IO.StreamWriter(saving_file.FullName))
      using (var csv = new CsvWriter(writer, System.Globalization.CultureInfo.InvariantCulture, false))
      {
        var atts_names = into_static_attributes.strings.ToArray();
        var dyns_names = into_dynamic_attributes.strings.ToArray();
        var blks_names = into_blk_properties.strings.ToArray();

        // The header order here must match the per-row order below, or values land under the wrong
        // headings.
        foreach (string att in atts_names)
        {
          csv.WriteField(att);
        }
        foreach (string att in dyns_names)
        {
          csv.WriteField(att);
        }
        foreach (string att in blks_names)
        {
          csv.WriteField(att);
        }
        csv.NextRecord();

        foreach (var info in all_infos.info_list)
        {
          var static_attributes = info.tuple_list_static;
          var dynamic_properties = info.tuple_list_dynamic;
          var block_properties = info.tuple_list_properties;

          foreach (string att in atts_names)
          {
            // Names match after upper-casing and trimming both sides, so a setting PART_NO finds a
            // pair named part_no with a trailing space; the first match wins.
            var match_static = static_attributes.Find(x => x.Item1.ToUpper().Trim() == att.ToUpper().Trim());
            if (match_static == null)
            {
              // A missing value is written as a single space, so every row has one field per
              // header column.
              csv.WriteField(" ");
            }
            else
            {
              csv.WriteField(match_static.Item2);
            }
          }
          foreach (string att in dyns_names)
          {
            var match_dyn = dynamic_properties.Find(x => x.Item1.ToUpper().Trim() == att.ToUpper().Trim());
            if (match_dyn == null)
            {
              csv.WriteField(" ");
            }
            else
            {
              csv.WriteField(match_dyn.Item2);
            }
          }
          foreach (string att in blks_names)
          {
            var match_blk = block_properties.Find(x => x.Item1.ToUpper().Trim() == att.ToUpper().Trim());
            if (match_blk == null)
            {
              csv.WriteField(" ");
            }
            else
            {
              csv.WriteField(match_blk.Item2);
            }
          }
          csv.NextRecord();
        }
      }
      return true;
    }
  }
}
