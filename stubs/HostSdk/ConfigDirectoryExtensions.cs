// Stand-in for the host platform: the host hands providers their config folder as a directory; the stand-in's
// StrategyPluginsConfigDirectory is its path, and this gives the path the directory's FullName.
using System.IO;

namespace CYTEVIO.Blitz.Client.Core
{
    public static class ConfigDirectoryExtensions
    {
        extension(string directory)
        {
            public string FullName => Path.GetFullPath(directory);
        }
    }
}
