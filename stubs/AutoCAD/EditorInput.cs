// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.EditorInput): AutoCAD can't be had here.
// The command line of the stand-in is the console.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class Editor
    {
        public void WriteMessage(string message)
        {
            Console.Write(message);
        }
    }
}
