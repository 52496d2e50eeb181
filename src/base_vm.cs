using System.ComponentModel;
using System.Diagnostics;

namespace UI_Functions
{
  /// <summary>
  /// Base of every view model and list row: change notification, the Message line each window
  /// shows, and hand-offs of pages and mail links to the system shell.
  /// </summary>
  public class base_vm : INotifyPropertyChanged
  {
    private string message;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public string Message
    {
      get { return message; }
      set
      {
        message = value;
        OnPropertyChanged("Message");
      }
    }

    public void Show_Webpage(string url)
    {
      Process.Start(url);
    }

    public void Send_Email(string address, string subject)
    {
      Process.Start("mailto:" + address + "?subject=" + System.Uri.EscapeDataString(subject));
    }
  }

  /// <summary>
  /// A named row with a check box. Full_Name identifies the entry; Show_Name is what is displayed.
  /// </summary>
  public class base_list_item : base_vm
  {
    private string show_name;
    private bool is_selected;

    public base_list_item(string full_name)
    {
      Full_Name = full_name;
      show_name = full_name;
    }

    public string Full_Name { get; }

    public virtual string Show_Name
    {
      get { return show_name; }
      set
      {
        show_name = value;
        OnPropertyChanged("Show_Name");
      }
    }

    public bool Is_Selected
    {
      get { return is_selected; }
      set
      {
        is_selected = value;
        OnPropertyChanged("Is_Selected");
      }
    }
  }

  /// <summary>
  /// Orders entries by Full_Name as List&lt;string&gt;.Sort orders the names themselves.
  /// </summary>
  public class base_list_item_compare : System.Collections.Generic.IComparer<base_list_item>
  {
    public int Compare(base_list_item x, base_list_item y)
    {
      return System.Collections.Generic.Comparer<string>.Default.Compare(x.Full_Name, y.Full_Name);
    }
  }
}
