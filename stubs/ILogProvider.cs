// Stand-in for the logging contracts of the maker's common assembly, which can't be had.
using ElteLix.Mps.Client.Mfp.Constants;
using System;

namespace ElteLix.Mps.Client.Mfp.Interfaces
{
    /// <summary>
    /// Hands out the program's logs; Deployment is the installers' log.
    /// </summary>
    public interface ILogProvider
    {
        ILog Deployment { get; }
    }

    /// <summary>
    /// One log, written per vendor.
    /// </summary>
    public interface ILog
    {
        void Log(Vendor vendor, string message);
        void LogError(Vendor vendor, string message);
        void LogError(Vendor vendor, Exception exception, string message);
    }
}
