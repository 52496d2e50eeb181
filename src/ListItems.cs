/*
 * Holds one text item of a selectable list and raises a change notification whenever the text or
 * its selection flag is set, so a bound view stays in step.
 */
using UI_Functions;

namespace BOM_List_Generator
{
  public class ListItems : base_vm
  {
    private string item;
    private bool isSelected;

    public ListItems(string name)
    {
      this.item = name;
    }

    public string Item
    {
      get { return this.item; }
      set
      {
        this.item = value;
        OnPropertyChanged("Item");
      }
    }

    public bool IsSelected
    {
      get { return this.isSelected; }
      set
      {
        this.isSelected = value;
        OnPropertyChanged("IsSelected");
      }
    }
  }
}
