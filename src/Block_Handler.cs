using Autodesk.AutoCAD.DatabaseServices;

namespace Block_Functions
{
  public static class Block_Handler
  {
    /// <summary>
    /// The block reference's insertion point as text.
    /// </summary>
    public static string GetBlockPositionString(ObjectId id)
    {
      using (Transaction trans = id.Database.TransactionManager.StartTransaction())
      {
        BlockReference blockRef = trans.GetObject(id, OpenMode.ForRead) as BlockReference;
        trans.Commit();
        return blockRef.Position.ToString();
      }
    }

    /// <summary>
    /// The object's handle as text; false when it can't be read.
    /// </summary>
    public static bool TryGetBlockRefHandle(ObjectId id, out string handle)
    {
      try
      {
        handle = id.Handle.ToString();
        return true;
      }
      catch
      {
        handle = null;
        return false;
      }
    }
  }
}
