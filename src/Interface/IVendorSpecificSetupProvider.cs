/*
 * Answers whether it supports a vendor string, and supplies a device setup handler.
 */
namespace mps.client.mfp.deployment.common.Interface
{
    public interface IVendorSpecificSetupProvider
    {
        bool SupportsVendor(string vendorString);
        IDeviceSetupHandler GetVendorSpecificHandler();

    }
}
