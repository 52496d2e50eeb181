namespace User_Functions
{
  public static class User_Handler
  {
    /// <summary>
    /// Writes the line on the active drawing's command line.
    /// </summary>
    public static void WriteLine(string line)
    {
      Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + line);
    }
  }
}
