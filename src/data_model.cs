/*
 * Holds the data gathered from a drawing: block_reference_info keeps one block's name and value
 * pairs in three lists by category, and block_reference_info_collection holds one entry per block.
 * extract_model writes a collection to XML, and export_model reads it back and looks pairs up by
 * name in each list.
 */
using Autodesk.AutoCAD.Runtime;
using Block_Functions;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;

namespace BOM_List_Generator
{
  public class block_reference_info
  {
    public List<Serializable_Tuple<string, string>> tuple_list_static;
    public List<Serializable_Tuple<string, string>> tuple_list_dynamic;
    public List<Serializable_Tuple<string, string>> tuple_list_properties;

    public block_reference_info()
    {
      this.tuple_list_static = new List<Serializable_Tuple<string, string>>();
      this.tuple_list_dynamic = new List<Serializable_Tuple<string, string>>();
      this.tuple_list_properties = new List<Serializable_Tuple<string, string>>();
    }

    /// <summary>
    /// Pairs are routed by category; anything other than dynamic or block properties,
    /// sta_attributes included, lands in the static list.
    /// </summary>
    public void add(Serializable_Tuple<string, string> att, block_info_type info_type)
    {
      var tuple = (Tuple<string, string>)att;
      if (info_type == block_info_type.dyn_properties)
      {
        tuple_list_dynamic.Add(tuple);
      }
      else if (info_type == block_info_type.blk_properties)
      {
        tuple_list_properties.Add(tuple);
      }
      else
      {
        tuple_list_static.Add(tuple);
      }
    }

    /// <summary>
    /// Appends every pair of info to the matching list of this entry without removing duplicates,
    /// so merging the same info twice doubles its pairs.
    /// </summary>
    public void bring_in(block_reference_info info)
    {

      foreach (var i in info.tuple_list_static)
      {
        add(i, block_info_type.sta_attributes);
      }
      foreach (var i in info.tuple_list_dynamic)
      {
        add(i, block_info_type.dyn_properties);
      }
      foreach (var i in info.tuple_list_properties)
      {
        add(i, block_info_type.blk_properties);
      }
    }
  }

  public class block_reference_info_collection
  {
    public List<block_reference_info> info_list;

    public block_reference_info_collection()
    {
      this.info_list = new List<block_reference_info>();
    }

    public void add(block_reference_info info)
    {
      info_list.Add(info);
    }

    /// <summary>
    /// Appends the other collection's entries themselves, not copies of them.
    /// </summary>
    public void add(block_reference_info_collection info_collection)
    {
      foreach(var info in info_collection.info_list)
      {
        this.info_list.Add(info);
      }
    }
  }

}
