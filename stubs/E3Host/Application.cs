// Stand-in for the host application (the E3 design system), which is not rebuilt: it serves the
// project described in the file that E3_PROJECT names, and prints what the host would show in its
// message window to standard output.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace E3Host
{
    /// <summary>
    /// The application object the program creates by its ProgID.
    /// </summary>
    [ProgId("CT.Application")]
    public class Application : e3.e3Application
    {
        private readonly Project _project = Project.Load();

        public e3.IJobInterface CreateJobObject()
        {
            return new Job(_project);
        }

        public string GetBuild()
        {
            return _project == null ? string.Empty : _project.Value(_project.Root, "build");
        }

        public string GetConfigurationDatabase()
        {
            return _project == null ? string.Empty : _project.Value(_project.Root, "database");
        }

        public int PutWarning(int flags, string text, int item)
        {
            Console.WriteLine("Warning: " + text);
            return 0;
        }

        public int PutInfo(int flags, string text, int item)
        {
            Console.WriteLine("Info: " + text);
            return 0;
        }

        public int PutMessage(string text, int item = 0)
        {
            Console.WriteLine(text);
            return 0;
        }

        public object GetProcessProperty(string what)
        {
            return what == "WindowHandle" ? Process.GetCurrentProcess().MainWindowHandle.ToString() : string.Empty;
        }

        public int BringToForeground()
        {
            return 1;
        }
    }
}
