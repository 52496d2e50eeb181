// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Runtime): AutoCAD can't be had here.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Marks a method that the host runs when its command name is typed.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; }
    }

    /// <summary>The run-time class of a database object; DxfName is "INSERT" for a block reference.</summary>
    public sealed class RXClass
    {
        internal RXClass(string dxfName)
        {
            DxfName = dxfName;
        }

        public string DxfName { get; }
    }
}
