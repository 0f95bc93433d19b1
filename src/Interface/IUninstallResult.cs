/*
 * The contract for an uninstall result: an uninstalled flag plus error text.
 */
namespace mps.client.mfp.deployment.common.Interface
{
    public interface IUninstallResult
    {
        bool IsUninstalled { get; set; }
        string Error { get; set; }
    }
}
