using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using BOM_List_Generator;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace example
{
    /// <summary>
    /// Plays AutoCAD's part for the plug-in: opens the drawings named on the command line in the
    /// stand-in, then runs each command typed at the prompt, as AutoCAD does after loading it.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            foreach (string drawing in args)
            {
                Application.DocumentManager.Open(Path.GetFullPath(drawing));
            }

            Commands commands = new Commands();
            var methods = typeof(Commands).GetMethods()
                .Where(m => m.GetCustomAttribute<CommandMethodAttribute>() != null)
                .ToDictionary(m => m.GetCustomAttribute<CommandMethodAttribute>().GlobalName, StringComparer.OrdinalIgnoreCase);

            while (true)
            {
                Console.Write("Command: ");
                string name = Console.ReadLine();
                if (string.IsNullOrWhiteSpace(name))
                {
                    return;
                }
                if (!methods.TryGetValue(name.Trim(), out MethodInfo method))
                {
                    Console.WriteLine("Unknown command \"" + name.Trim() + "\".");
                    continue;
                }
                try
                {
                    method.Invoke(commands, null);
                }
                catch (Exception e)
                {
                    // A failed command is reported and the prompt goes on.
                    Console.WriteLine((e as TargetInvocationException)?.InnerException?.Message ?? e.Message);
                }
                Console.WriteLine();
            }
        }
    }
}
