// Stand-in for the host platform: where its data, config folders and log live.
using System;
using System.IO;
using QX.Common.Lib;

namespace HostStandIn
{
    public static class HostEnvironment
    {
        /// <summary>stubs/data, copied beside the binaries; HOST_DATA_DIR overrides it.</summary>
        public static string DataDirectory =>
            Environment.GetEnvironmentVariable("HOST_DATA_DIR") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>Writable folder for config files, logs and files the plugins write; HOST_WORK_DIR overrides it.</summary>
        public static string WorkDirectory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("HOST_WORK_DIR") ?? Path.Combine(Path.GetTempPath(), "host-standin");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        private static Logger _logger;
        public static Logger Logger => _logger ?? (_logger = new Logger(Path.Combine(WorkDirectory, "logs", "host.log")));
    }
}
