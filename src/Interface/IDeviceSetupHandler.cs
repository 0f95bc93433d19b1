/*
 * The contract for one vendor's device setup steps. Each step takes the setup details as string
 * key/value pairs and reports back through an out result object, so callers read a flag and error
 * text instead of a return value.
 */
using mps.client.mfp.deployment.common.Implementation;
using System.Collections.Generic;
using ElteLix.Mps.Client.Mfp.Constants;

namespace mps.client.mfp.deployment.common.Interface
{
    public interface IDeviceSetupHandler
    {
        Vendor Vendor { get; }
        void CheckPrerequisites(IDictionary<string, string> setupDetails, out CheckPrerequisitesResult checkPrerequisitesResult);
        void Install(IDictionary<string, string> setupDetails, out InstallResult installResult);
        void Uninstall(IDictionary<string, string> setupDetails, out UninstallResult uninstallResult);
        void CheckInstall(IDictionary<string, string> setupDetails, out CheckInstallResult checkInstallResult);
    }
}
