/*
 * Defines the categories that a block's name and value pairs are filed under, as shared instances
 * created through a protected constructor, each convertible to its label text.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace BOM_List_Generator
{
  public class block_info_type
  {
    public static block_info_type sta_attributes = new block_info_type("static attributes");
    public static block_info_type dyn_properties = new block_info_type("dynamic properties");
    public static block_info_type blk_properties = new block_info_type("block properties");

    protected readonly string _types;
    protected block_info_type(string types)
    {
      _types = types;
    }

    public override string ToString()
    {
      return _types;
    }
    public static implicit operator string(block_info_type b)
    {
      return b._types;
    }
  }
}
