// Stand-in for the Vendor constants of the maker's common assembly, which can't be had.
namespace ElteLix.Mps.Client.Mfp.Constants
{
    /// <summary>
    /// The vendor a log line or data folder belongs to; common is shared by all vendors.
    /// </summary>
    public enum Vendor
    {
        common,
        lexmark
    }
}
