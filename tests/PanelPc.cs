using System;
using System.IO;

namespace GLToolbar.Tests
{
    // Points the stand-ins at a description of the emulated panel PC written by the test.
    static class PanelPc
    {
        public static string Default
        {
            get { return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "panelpc.txt")); }
        }

        public static void Use(string description)
        {
            // Each call writes a fresh file, so no earlier description is overwritten. The
            // variable is process-wide, so every later device open sees the new file.
            string path = Path.Combine(Path.GetTempPath(), "panelpc-" + Guid.NewGuid() + ".txt");
            File.WriteAllText(path, description);
            Environment.SetEnvironmentVariable("PANELPC", path);
        }
    }
}
