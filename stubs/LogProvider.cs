// Stand-in for the installer program's log provider, which can't be had: writes every message
// of the Deployment log as one console line.
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    public class LogProvider : ILogProvider, ILog
    {
        public ILog Deployment => this;

        public void Log(Vendor vendor, string message)
        {
            Console.WriteLine("[{0}] {1}", vendor, message);
        }

        public void LogError(Vendor vendor, string message)
        {
            Console.WriteLine("[{0}] ERROR {1}", vendor, message);
        }

        public void LogError(Vendor vendor, Exception exception, string message)
        {
            Console.WriteLine("[{0}] ERROR {1} {2}", vendor, message, exception.Message);
        }
    }
}
