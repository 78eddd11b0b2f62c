using System;
using System.Collections.Generic;

namespace Welbetor.FAM3.Library.Example
{
    /// <summary>
    /// Prints each section of an INI file with its key=value items, through IniFile
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point: the INI file's path is the one argument
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Welbetor.FAM3.Library.Example.exe FILE.ini");
                return 2;
            }

            IniFile oIni = new IniFile(args[0]);
            string[] sNames = oIni.GetSectionNames();
            if (sNames == null)
            {
                Console.Error.WriteLine("no sections in " + args[0]);
                return 1;
            }

            foreach (string sName in sNames)
            {
                Console.WriteLine("[" + sName + "]");
                foreach (KeyValuePair<string, string> oItem in oIni.GetSectionItems(sName))
                {
                    Console.WriteLine(oItem.Key + "=" + oItem.Value);
                }
            }

            return 0;
        }
    }
}
