/*
 * A plain result of an uninstall attempt: whether it is uninstalled, plus error text.
 */
using mps.client.mfp.deployment.common.Interface;

namespace mps.client.mfp.deployment.common.Implementation
{
    public class UninstallResult : IUninstallResult
    {
        public bool IsUninstalled { get; set; }
        public string Error { get; set; }
    }
}
