// Stand-in for IWshRuntimeLibrary, Windows Script Host's COM library, which cannot be had here.
// Only what setup calls: a shortcut saved as a plain text file holding its target and its
// working folder, one per line.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string pathLink;

            public Shortcut(string pathLink)
            {
                this.pathLink = pathLink;
            }

            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }

            public void Save()
            {
                File.WriteAllLines(pathLink, new[] { TargetPath, WorkingDirectory });
            }
        }
    }
}
