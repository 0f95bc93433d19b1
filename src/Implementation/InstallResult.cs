/*
 * A plain result of an install attempt: whether it is installed, plus error text.
 */
using mps.client.mfp.deployment.common.Interface;

namespace mps.client.mfp.deployment.common.Implementation
{
    public class InstallResult : IInstallResult
    {
        public bool IsInstalled { get; set; }
        public string Error { get; set; }
    }
}
