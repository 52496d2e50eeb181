/*
 * Reads the block references in an AutoCAD database's model space and turns each one into a
 * block_reference_info of name and value string pairs. scan_database_for_block_info walks model
 * space and, for each INSERT entity, calls the three scanners. Each scanner opens its own
 * transaction, nested inside the outer one, and fills one category: attribute tag and text,
 * dynamic property name and value, or the block properties listed in block_property_type. Their
 * results are merged with bring_in into one entry per block, and each scanner returns null for an
 * id that is not an INSERT.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Block_Functions;

namespace BOM_List_Generator
{
  public class Helper_Functions
  {
    public static block_reference_info scan_block_dynamic_properties(Database db, ObjectId id)
    {
      //Scan block dynamic props
      block_reference_info dynamic_inner_collection = new block_reference_info();
      // The DXF class check runs before any transaction is opened, so a non-block id costs no
      // database access and yields null instead of an empty result.
      if (id.ObjectClass.DxfName != "INSERT") { return null; }
      using (Transaction trans = db.TransactionManager.StartTransaction())
      {
        BlockReference blockRef = trans.GetObject(id, OpenMode.ForRead) as BlockReference;
        if (blockRef != null )
        {
          // Only dynamic blocks have a property collection to read; a static block gives an empty
          // result, not null.
          if (blockRef.IsDynamicBlock)
          {
            DynamicBlockReferencePropertyCollection dynamic_prop = blockRef.DynamicBlockReferencePropertyCollection;
            foreach (DynamicBlockReferenceProperty prop in dynamic_prop)
            {
              Serializable_Tuple<string, string> tup = new Tuple<string, string>(prop.PropertyName, prop.Value.ToString());
              dynamic_inner_collection.add(tup, block_info_type.dyn_properties);
            }
          }
        }
        // Nothing is changed here; committing ends the read-only transaction instead of leaving
        // Dispose to abort it.
        trans.Commit();
      }
      return dynamic_inner_collection;
    }
    public static block_reference_info scan_block_attributes(Database db, ObjectId id)
    {
      block_reference_info static_inner_collection = new block_reference_info();
      if (id.ObjectClass.DxfName != "INSERT") { return null; }

      using (Transaction trans = db.TransactionManager.StartTransaction())
      {
        BlockReference blockRef = trans.GetObject(id, OpenMode.ForRead) as BlockReference;
        if (blockRef != null )
        {
          AttributeCollection att_col = blockRef.AttributeCollection;
          foreach (ObjectId att_id in att_col)
          {
            AttributeReference att = trans.GetObject(att_id, OpenMode.ForRead) as AttributeReference;
            Serializable_Tuple<string, string> tup = new Tuple<string, string>(att.Tag, att.TextString);
            static_inner_collection.add(tup, block_info_type.sta_attributes);
          }
        }
        trans.Commit();
      }
      return static_inner_collection;
    }

    public static block_reference_info scan_block_properties(Database db, ObjectId id)
    {
      block_reference_info info = new block_reference_info();
      if (id.ObjectClass.DxfName != "INSERT") { return null; }
      using (Transaction trans = db.TransactionManager.StartTransaction())
      {
        BlockReference blockRef = trans.GetObject(id, OpenMode.ForRead) as BlockReference;
        if (blockRef != null )
        {
          // One pair is added per entry of all_properties, so the block-properties list comes out
          // in that order: handle, name, position.
          foreach (string property in block_property_type.all_properties)
          {
            Tuple<string, string> tup = null;
            if (property == block_property_type.name) 
            {
              tup = new Tuple<string, string>(property, blockRef.Name);
              // A dynamic block reference can point at an anonymous definition, so its own Name
              // may not be the definition's name; the name is then read from
              // DynamicBlockTableRecord instead.
              if (blockRef.IsDynamicBlock)
              {
                var dynamic_block = trans.GetObject(blockRef.DynamicBlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                tup = new Tuple<string, string>(property, dynamic_block.Name);
              }
            }
            else if (property == block_property_type.position )
            {
              tup = new Tuple<string, string>(property, Block_Handler.GetBlockPositionString(id));
            }
            else if (property == block_property_type.handle )
            {
              string id_string;
              // The handle pair is built only when Block_Handler reports success.
              if (Block_Handler.TryGetBlockRefHandle(id, out id_string))
              {
                tup = new Tuple<string, string>(property, id_string);
              }
            }
            else
            {
              // Reached only if all_properties gains a name that none of the branches above
              // handles.
              throw new NotSupportedException();
            }
            info.add(tup, block_info_type.blk_properties);
          }
        }
        trans.Commit();
      }
      return info;
    }

    public static block_reference_info_collection scan_database_for_block_info(Database db)
    {
      block_reference_info_collection blocks_attributes_and_properties = new block_reference_info_collection();
      using (Transaction tr = db.TransactionManager.StartTransaction())
      {

        var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
        // Only model space is walked; entities held in other block table records are not scanned.
        var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

        foreach (ObjectId id in btr)
        {
          // Filtering here means the three scanners below are never handed a non-INSERT id, so
          // none of them returns null in this loop.
          if (id.ObjectClass.DxfName != "INSERT") { continue; }
          block_reference_info each_block_info = new block_reference_info();
          block_reference_info static_inner_collection = scan_block_attributes(db, id);
          block_reference_info dynamic_inner_collection = scan_block_dynamic_properties(db, id);
          block_reference_info property_inner_collection = scan_block_properties(db, id);
          // bring_in appends by category, so the merged entry keeps attributes, dynamic properties
          // and block properties in separate lists.
          each_block_info.bring_in(static_inner_collection);
          each_block_info.bring_in(dynamic_inner_collection);
          each_block_info.bring_in(property_inner_collection);
          blocks_attributes_and_properties.add(each_block_info);
        }
        tr.Commit();
      }
      return blocks_attributes_and_properties;
    }
  }
}
