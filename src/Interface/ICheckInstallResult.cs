/*
 * The contract for an install check result: an installed flag plus error text.
 */
namespace mps.client.mfp.deployment.common.Interface
{
    public interface ICheckInstallResult
    {
        bool IsInstalled { get; set; }
        string Error { get; set; }
    }
}
