/*
 * Groups the three settings editors for one project directory. Static attribute names and dynamic
 * property names are each edited by an attributes_view_model tied to its own settings file, and
 * block property names are edited by attributes_blk_view_model. Save asks each editor in turn to
 * write its own file.
 */
using UI_Functions;

namespace BOM_List_Generator
{
  public class attribute_manage_view_model : base_vm
  {
    #region Properties
    private string project_directory;
    #region Attributes
    private attributes_view_model att_vm;
    #endregion
    #region Block Properties
    private attributes_blk_view_model blk_vm;
    #endregion
    #region Dynamic Properties
    private attributes_view_model dyn_vm;
    #endregion

    public attribute_manage_view_model(string dir)
    {
      this.project_directory = dir;
      att_vm = new attributes_view_model(dir, f_name_manager.sta_attributes_f_name);
      dyn_vm = new attributes_view_model(dir, f_name_manager.dyn_properties_f_name);
      this.blk_vm = new attributes_blk_view_model(dir);
    }

    public attributes_view_model Att_VM
    {
      get { return this.att_vm; } 
      set
      {
        this.att_vm = value;
        this.OnPropertyChanged(nameof(Att_VM));
      }
    }
    public attributes_view_model Dyn_VM
    {
      get { return this.dyn_vm; }
      set
      {
        this.dyn_vm = value;
        this.OnPropertyChanged(nameof(Dyn_VM));
      }
    }

    public attributes_blk_view_model Blk_VM
    {
      get { return this.blk_vm; }
      set
      {
        this.blk_vm = value;
        this.OnPropertyChanged(nameof(Blk_VM));
      }
    }

    #endregion
    /// <summary>
    /// Only the last path segment is shown, so a directory C:\Repo\ProjA gives ProjA.
    /// </summary>
    public string Current_Project { get => System.IO.Path.GetFileName(this.project_directory); }

    public void Save()
    {
      att_vm.save_to_project();
      dyn_vm.save_to_project();
      blk_vm.save_to_project();
    }
  }
}
