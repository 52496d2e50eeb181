/*
 * Backs the export screen. It lists the project folders under a repository folder, shows the XML
 * files at the top of the selected project folder as selectable items, and lets the user export,
 * delete or select them. Changing Selected_Project rescans the folder, and Export hands the
 * selected file names to export_model.export. Rescans and deletions build their paths from the
 * RepoPath setting, while the constructor lists projects from the directory passed in.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UI_Functions;
using System.IO;
using Xml_Functions;
using File_Functions;
using File = System.IO.File;

namespace BOM_List_Generator
{
  public class export_view_model : base_vm
  {
    #region Property
    private string _selected_project;
    /// <summary>
    /// Initialized with the fields so these collections exist before the constructor sets
    /// Selected_Project, whose setter rescans into All_Items.
    /// </summary>
    private ObservableCollection<string> _all_projects = new ObservableCollection<string>();
    private ObservableCollection<ListItems> _all_items = new ObservableCollection<ListItems>();
    #endregion

    public export_view_model(string repo_dir)
    {
      DirectoryInfo d = new DirectoryInfo(repo_dir);
      DirectoryInfo[] dirs = d.GetDirectories();
      foreach (DirectoryInfo dir in dirs)
      {
        this.All_Projects.Add(dir.Name);
      }
      if (this.All_Projects.Count == 0) { this.Selected_Project = "";  }
      else
      {
        // With at least one project folder, the selection comes from the saved Current_Project
        // setting.
        this.Selected_Project = Properties.Settings.Default["Current_Project"] as string;
      }


    }

    public string Selected_Project
    {
      get { return this._selected_project; }
      set
      {
        this._selected_project = value;
        ReScanSelectedProjectPath();
        
        OnPropertyChanged("Selected_Project");
      }
    }



    public ObservableCollection<string> All_Projects
    {
      get { return this._all_projects; }
      set
      {
        this._all_projects = value;
        OnPropertyChanged("All_Projects");
      }
    }

    private void ReScanSelectedProjectPath()
    {
      string repo = Properties.Settings.Default["RepoPath"] as string;
      string pth = repo + "\\" + this.Selected_Project;
      DirectoryInfo d = new DirectoryInfo(pth);
      // If the folder does not exist, All_Items is left unchanged.
      if (d.Exists)
      {

        this.All_Items.Clear();
        // Only top-level XML files are listed, so the settings files in the project_setting
        // subdirectory never appear.
        FileInfo[] xml_files = d.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

        foreach (FileInfo file in xml_files)
        {
          ListItems item = new ListItems(file.Name);
          this.All_Items.Add(item);
        }
      }
    }

    public void Export()
    {
      string repo = Properties.Settings.Default.RepoPath;
      string msg;
      if (!export_model.export(repo, Selected_Project, Selected_List_Items.Select(x => x.Item), out msg))
      {
        
        Message = msg;
        return;
      }
      Message = "Combined and Exported to Desktop.";
    }

    public void SelectAll()
    {
      foreach (ListItems item in this._all_items)
      {
        item.IsSelected = true;
      }
    }


    public void RemoveAll()
    {
      foreach (ListItems item in this._all_items)
      {
        item.IsSelected = false;
      }
    }

    public void RemoveSelected()
    {
      string repo = Properties.Settings.Default["RepoPath"] as string;
      string pth = repo + "\\" + this.Selected_Project;
      foreach (ListItems item in Selected_List_Items)
      {
        string file = item.Item;
        FileInfo f = new FileInfo(pth + "\\" + file);
        // A file that cannot be deleted is skipped so the rest are still tried; the rescan
        // afterwards shows what remains.
        try
        {
          f.Delete();

        }
        catch { }
      }

      ReScanSelectedProjectPath();

    }

    #region ListPropertes

    public ObservableCollection<ListItems> All_Items
    {
      get { return _all_items; }
      set
      {
        _all_items = value;
        OnPropertyChanged("All_Items");
      }
    }
    #endregion
    /// <summary>
    /// Recomputed on each read from the current IsSelected flags.
    /// </summary>
    public List<ListItems> Selected_List_Items
    {
      get
      {
        return this._all_items.Where(x => x.IsSelected).ToList();
      }
    }
  }
}
