/*
 * Holds an application's versions and reads one version's details from a semicolon-separated text
 * file. AppData selects its current version by using Now as an index into Versions. A Version is
 * either filled field by field or loaded from a file line by line, keyed on the text before the
 * first semicolon.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Installer
{
    public class AppData
    {
        public string Name;
        public string Path;
        public string Picture;
        public int Now;
        public List<Version> Versions;

        public Version NowVersion()
        {
            // Now must be a valid index into Versions, or the list indexer throws.
            return Versions[Now];
        }
    }

    public class Version
    {
        public int Value;
        public string Name;
        public int App;
        public string FullPack;
        public string AddPack;
        public List<string> Detail;

        public Version()
        {

        }

        public Version(string path)
        {
            // A missing file leaves every field at its default, including Detail as null.
            if (!File.Exists(path)) return;
            var r = new StreamReader(path);
            Detail = new List<string>();
            foreach (var s in r.ReadToEnd().Split(new string[]{"\r\n", "\n"}, StringSplitOptions.RemoveEmptyEntries))
            {
                var v = s.Split(';');
                // Lines with unknown keys are skipped. For example, "Ver;3" sets Value to 3, and
                // ";step one" adds "step one" to Detail. Only the text between the first and
                // second semicolons is kept.
                switch (v[0])
                {
                    case "Ver":
                        // Text that is not a number sets Value to 0, because TryParse writes 0
                        // when it fails.
                        int.TryParse(v[1], out Value);
                        break;
                    case "Name":
                        Name = v[1];
                        break;
                    case "FullPack":
                        FullPack = v[1];
                        break;
                    case "AddPack":
                        AddPack = v[1];
                        break;
                    case "":
                        Detail.Add(v[1]);
                        break;
                }
            }
            r.Close();
            r.Dispose();
        }

        public override string ToString()
        {
            return $"{Value}/{Name}";
        }
    }
}
