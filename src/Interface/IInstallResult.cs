/*
 * The contract for an install result: an installed flag plus error text.
 */
namespace mps.client.mfp.deployment.common.Interface
{
    public interface IInstallResult
    {
        bool IsInstalled { get; set; }
        string Error { get; set; }
    }
}
