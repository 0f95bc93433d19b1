/*
 * Holds the settings for setting up one device as settable strings, and derives a workflow name
 * from three on/off fields.
 */
using mps.client.mfp.deployment.common.Interface;

namespace mps.client.mfp.deployment.common.Implementation
{
    public class DeviceSetupDetails : IDeviceSetupDetails
    {
        /// <summary>
        /// This property is get-only and has no initializer, so it always reads false.
        /// </summary>
        public bool Initialized { get; }
        public string Callback { get; set; }
        public string DeviceAddress { get; set; }
        public string DeviceId { get; set; }
        public string CustomerId { get; set; }
        public string WorkflowId { get; set; }
        public string DeviceUsername { get; set; }
        public string DevicePassword { get; set; }
        public string DevicePasswordList { get; set; }
        public string DeviceMake { get; set; }
        public string PullPrintAppUri { get; set; }
        public string StatisticsServiceUri { get; set; }
        public string WorkflowCard { get; set; }
        public string WorkflowCredentials { get; set; }
        public string WorkflowSmartCard { get; set; }
        public string CredentialType { get; set; }
        public string CardReaderSupported { get; set; }
        public string HomeScreenButtonName { get; set; }
        public string HomeScreenButtonDescription { get; set; }
        public string Workflow
        {
            get
            {
                var workflow = string.Empty;
                // Card wins: "Card", or "Card_UserPassword" if credentials are also on; otherwise
                // "UserPassword", then "cac", else empty. The test is a case-insensitive substring
                // check for "on", and each field it reads must be non-null, because ToLower would
                // throw on null.
                if (WorkflowCard.ToLower().Contains("on"))
                {
                    workflow = "Card";
                    if (WorkflowCredentials.ToLower().Contains("on"))
                    {
                        workflow += "_UserPassword";
                    }
                }
                else if (WorkflowCredentials.ToLower().Contains("on"))
                {
                    workflow = "UserPassword";
                }
                else if (WorkflowSmartCard.ToLower().Contains("on"))
                {
                    workflow = "cac";
                }
                return workflow;
            }
        }
        public string SecureAssetToken { get; set; }

    }
}
