// Stand-in for the data-folder locator of the maker's common assembly, which can't be had.
using ElteLix.Mps.Client.Mfp.Constants;
using System;
using System.IO;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    /// <summary>
    /// Finds files and folders in the program's machine-wide data folder, one per vendor.
    /// </summary>
    public static class AppDataLocator
    {
        public static string GetFile(Vendor vendor, string name)
        {
            var root = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return Path.Combine(root, "ElteLix", "Mps", vendor.ToString(), name);
        }
    }
}
