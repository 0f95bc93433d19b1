/*
 * The contract for device setup settings: every member is a settable string, except Initialized
 * and Workflow, which are read-only.
 */
namespace mps.client.mfp.deployment.common.Interface
{
    public interface IDeviceSetupDetails
    {
        bool Initialized { get; }
        string Callback { get; set; }
        string DeviceAddress { get; set; }
        string DeviceId { get; set; }
        string CustomerId { get; set; }
        string WorkflowId { get; set; }
        string DeviceUsername { get; set; }
        string DevicePassword { get; set; }
        string DevicePasswordList { get; set; }
        string DeviceMake { get; set; }
        string PullPrintAppUri { get; set; }
        string StatisticsServiceUri { get; set; }
        string WorkflowCard { get; set; }
        string WorkflowCredentials { get; set; }
        string WorkflowSmartCard { get; set; }
        string CredentialType { get; set; }
        string CardReaderSupported { get; set; }
        string HomeScreenButtonName { get; set; }
        string HomeScreenButtonDescription { get; set; }
        /// <summary>
        /// Read-only here; DeviceSetupDetails computes it from WorkflowCard, WorkflowCredentials
        /// and WorkflowSmartCard.
        /// </summary>
        string Workflow { get; }
        string SecureAssetToken { get; set; }
    }
}
