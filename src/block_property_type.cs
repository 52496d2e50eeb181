/*
 * Names the block properties read from each block reference, each usable as its string label.
 */
using System.Collections.Generic;

namespace BOM_List_Generator
{
  public class block_property_type
  {
    public static block_property_type position = new block_property_type("BlockPosition");
    public static block_property_type handle = new block_property_type("BlockHandle");
    public static block_property_type name = new block_property_type("BlockName");

    /// <summary>
    /// A new list is built on each call, so callers may sort or change it freely; the order is
    /// handle, name, position.
    /// </summary>
    public static List<string> all_properties { get => new List<string>() { handle, name, position }; }

    protected readonly string _types;
    protected block_property_type(string types)
    {
      _types = types;
    }

    public override string ToString()
    {
      return _types;
    }
    public static implicit operator string(block_property_type b)
    {
      return b._types;
    }
  }
}
