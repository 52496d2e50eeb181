// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.ApplicationServices): AutoCAD can't be had
// here. Drawings live in memory; opening one reads no DWG file, it starts an empty drawing under
// that name.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class Document
    {
        internal Document(string name)
        {
            Name = name;
        }

        /// <summary>The drawing's full file name.</summary>
        public string Name { get; }
        public Database Database { get; } = new Database();
        public Editor Editor { get; } = new Editor();

        public DocumentLock LockDocument()
        {
            return new DocumentLock();
        }
    }

    public sealed class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    /// <summary>The open drawings, in the order they were opened.</summary>
    public sealed class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();

        public Document MdiActiveDocument { get; private set; }

        /// <summary>Opens a new, empty drawing under the given file name and makes it active.</summary>
        public Document Open(string fileName)
        {
            Document doc = new Document(fileName);
            documents.Add(doc);
            MdiActiveDocument = doc;
            return doc;
        }

        public IEnumerator GetEnumerator()
        {
            return documents.GetEnumerator();
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static Windows.Window MainWindow { get; } = new Windows.Window();

        /// <summary>Shows the window modally; the stand-in has no main window to own it.</summary>
        public static bool? ShowModalWindow(IntPtr owner, System.Windows.Window window)
        {
            return window.ShowDialog();
        }
    }
}

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>The host's main window; the stand-in has none, so its handle is zero.</summary>
    public sealed class Window
    {
        public IntPtr Handle { get { return IntPtr.Zero; } }
    }
}
