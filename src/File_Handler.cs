using System.IO;

namespace File_Functions
{
  public static class File_Handler
  {
    /// <summary>
    /// Creates the folder when missing; false on failure.
    /// </summary>
    public static bool try_create_a_directory(string path)
    {
      try
      {
        Directory.CreateDirectory(path);
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Creates the file, and its folder, when absent; an existing file is left as it is. False on
    /// failure.
    /// </summary>
    public static bool try_create_a_file(string path)
    {
      try
      {
        FileInfo file = new FileInfo(path);
        file.Directory.Create();
        if (!file.Exists)
        {
          file.Create().Dispose();
        }
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Asks for a folder; false on cancel.
    /// </summary>
    public static bool try_select_a_directory(out string path)
    {
      path = string.Empty;
      using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
      {
        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
          return false;
        }
        path = dialog.SelectedPath;
        return true;
      }
    }
  }
}
