/*
 * A plain result of an install check: whether it is installed, plus error text.
 */
using mps.client.mfp.deployment.common.Interface;

namespace mps.client.mfp.deployment.common.Implementation
{
    public class CheckInstallResult : ICheckInstallResult
    {
        public bool IsInstalled { get; set; }
        public string Error { get; set; }
    }
}
