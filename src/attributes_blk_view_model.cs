/*
 * Backs the editor that splits the fixed block property names into an included list, which is
 * saved to the project's settings, and an excluded list holding the rest. The constructor seeds
 * both lists from the saved file and block_property_type.all_properties. AddInclude and AddExclude
 * move the entries marked selected from one list to the other, keep the target sorted and clear
 * its selections, and save_to_project writes the included names and reports the outcome through
 * Message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UI_Functions;

namespace BOM_List_Generator
{
  public class attributes_blk_view_model : base_vm
  {
    #region ListProperties
    private ObservableCollection<att_entry> includes;
    private ObservableCollection<att_entry> excludes;
    private string project_directory;

    public ObservableCollection<att_entry> Includes
    {
      get { return includes; }
      set
      {
        includes = value;
        OnPropertyChanged("Includes");
      }
    }



    public ObservableCollection<att_entry> Excludes
    {
      get { return excludes; }
      set { excludes = value; OnPropertyChanged("Excludes"); }
    }

    #endregion
    public attributes_blk_view_model(string project_dir)
    {
      this.project_directory = project_dir;
      Message = string.Empty;
      // Example: with all_properties BlockHandle, BlockName and BlockPosition and a saved file
      // holding BlockName, Includes gets BlockName and Excludes gets BlockHandle and
      // BlockPosition; saved names outside all_properties stay in Includes.
      var original_props = block_property_type.all_properties;
      var saved_props = attributes_blk_model.get_export_blk_props(project_dir);
      saved_props.Sort();
      var rest_props = original_props.Except(saved_props).ToList();
      rest_props.Sort();
      Includes = new ObservableCollection<att_entry>(saved_props.Select(x => new att_entry(x)));
      Excludes = new ObservableCollection<att_entry>(rest_props.Select(x => new att_entry(x)));

    }

    public bool is_project_dir_set()
    {
      try
      {
        return System.IO.Directory.Exists(project_directory);
      }
      catch
      {
        return false;
      }
    }

    public void AddInclude()
    {
      var excludes_clone = excludes.ToList();
      var list_to_include = excludes_clone.FindAll(x => x.Is_Selected);
      list_to_include.ForEach(x => this.Excludes.Remove(x));
      List<att_entry> total_list = includes.ToList();
      list_to_include.ForEach(x => total_list.Add(x));
      // Includes is cleared and refilled instead of replaced, so views bound to this same
      // collection instance see the new sorted order.
      includes.Clear();
      total_list.Sort(new base_list_item_compare());
      total_list.ForEach(x => this.Includes.Add(x));
      var includes_clone = includes.ToList();
      // Every entry now in Includes, moved or not, ends up unselected.
      includes_clone.ForEach(x => x.Is_Selected = false);
    }

    /// <summary>
    /// Mirror of AddInclude with the two lists swapped.
    /// </summary>
    public void AddExclude()
    {
      var includes_clone = includes.ToList();
      var list_to_exclude = includes_clone.FindAll(x => x.Is_Selected);
      list_to_exclude.ForEach(x => this.Includes.Remove(x));
      List<att_entry> total_list = excludes.ToList();
      list_to_exclude.ForEach(x => total_list.Add(x));
      excludes.Clear();
      total_list.Sort(new base_list_item_compare());
      total_list.ForEach(x => this.Excludes.Add(x));
      var excludes_clone = excludes.ToList();
      excludes_clone.ForEach(x => x.Is_Selected = false);
    }

    public void save_to_project()
    {
      // Nothing is written unless the stored directory exists; a failing existence check also
      // counts as unset.
      if (is_project_dir_set())
      {
        var names = Includes.Select(x => x.Full_Name).ToList();
        if (attributes_blk_model.try_save_blk_props(project_directory, names))
        {
          Message = "Settings saved successfully";
        }
        else
          Message = "Save settings failed";
      }
      else
      {
        Message = "Please set the project directory";
      }
    }

    public void Tutorial()
    {
      System.Diagnostics.Process.Start("https://docs.example/bom-list-generator/tutorial");
    }
    public void Email()
    {
      System.Diagnostics.Process email = new System.Diagnostics.Process();
      email.StartInfo.FileName = "mailto:cad.support@company.example?subject=TELVOTRO revit converterl&body=Enter your message : ";
      email.Start();
    }
  }

  /// <summary>
  /// A list entry whose displayed name is its full name; the display name cannot be set.
  /// </summary>
  public class att_entry: base_list_item
  {
    public att_entry(string _full_name)
      :base(_full_name)
    {

    }

    public override string Show_Name { get => Full_Name; set => throw new NotSupportedException(); }

  }
}
