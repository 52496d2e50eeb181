using UI_Functions;

namespace BOM_List_Generator
{
  /// <summary>
  /// The text typed into a basic_input_box; it outlives the box, so callers read it after closing.
  /// </summary>
  public class basic_input_box_vm : base_vm
  {
    private string saved_value;

    public basic_input_box_vm(string value)
    {
      saved_value = value;
    }

    public string Saved_Value
    {
      get { return saved_value; }
      set
      {
        saved_value = value;
        OnPropertyChanged("Saved_Value");
      }
    }
  }
}
