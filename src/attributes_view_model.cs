/*
 * Edits one list of names, either static attribute tags or dynamic property names depending on the
 * file name given, and saves it as a string_collection in the project's settings subdirectory. The
 * constructor loads the current list from that file and starts empty when the file is missing or
 * does not deserialize. AddAttribute and RemoveAttribute change only the in-memory list, and
 * save_to_project writes it back and reports through Message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UI_Functions;
using Xml_Functions;

namespace BOM_List_Generator
{  
  public class attributes_view_model : base_vm
  {
    private string current_project;
    private string project_directory;
    private string selected_attribute;
    private string f_name;
    private ObservableCollection<string> _att_names;

    public string Current_Project
    {
      get { return this.current_project; }
      set
      {
        this.current_project = value;
        base.OnPropertyChanged("Current_Project");
      }
    }

    public ObservableCollection<string> Att_Names
    {
      get { return _att_names; }
      set
      {
        this._att_names = value;
        base.OnPropertyChanged("Att_Names");
      }
    }

    public string Selected_Attribute
    {
      get { return this.selected_attribute; }
      set
      {
        this.selected_attribute = value;
        OnPropertyChanged("Selected_Attribute");
      }
    }


    public attributes_view_model(string _project_directory, string _f_name)
    {
      project_directory = _project_directory;
      this.f_name = _f_name;
      this.Current_Project = System.IO.Path.GetFileName(project_directory);
      if (attributes_model.try_get_att_file_info(project_directory, _f_name, out var f))
      {
        var info = Xml_Handler.DeserializeXMLFileToObject<string_collection>(f);
        if (info == null)
        {
          this.Att_Names = new ObservableCollection<string>();
        }
        else
        {
          this.Att_Names = new ObservableCollection<string>(info.strings);
        }
      }
      else
      {
        this.Att_Names = new ObservableCollection<string>();
      }
    }

    public void RemoveAttribute()
    {
      // Only a non-empty selection is removed; Remove drops the first matching entry and does
      // nothing if that entry is no longer in the list.
      if (String.IsNullOrEmpty(Selected_Attribute))
      {
        Message = "Select One Attribute to Remove.";
      }
      else
      {
        this.Att_Names.Remove(Selected_Attribute);
      }
    }

    public string AddAttribute(string names)
    {

      // The duplicate check is an exact, case-sensitive string match, so PART and part are both
      // kept.
      if (Att_Names.Contains(names))
      {
        Message = "Attributes Existed.";
      }
      else
      {
        Att_Names.Add(names);
        Message = "Attributes Added.";
      }

      return Message;
    }

    /// <summary>
    /// Message is set to success only when Save_String_Collection succeeded; otherwise its failure
    /// message stays.
    /// </summary>
    public void save_to_project()
    {
      if (this.Save_String_Collection(Att_Names.ToArray(), this.f_name))
        Message = "attributes saved successfully";
    }

    public bool Save_String_Collection(string[] infos, string f_name)
    {
      var d = new string_collection(infos);
      string file_path = attributes_model.get_att_file_path(project_directory, f_name);
      // The target file has to be creatable first; if it is not, the method stops with its own
      // message and the serializer is not called.
      if (!File_Functions.File_Handler.try_create_a_file(file_path))
      {
        Message = "Repo directory and project is not properly set";
        return false;
      }
      var file = new System.IO.FileInfo(file_path);
      string msg = string.Empty;
      bool saved = d.serialize_to_xml(file, out msg);

      // The message returned by the serializer replaces the current one, whether the save worked
      // or not.
      Message = msg;
      return saved;
    }
  }
}
