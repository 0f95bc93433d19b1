/*
 * Registers CertificateProvider and DeviceSetupDetails with Autofac under their interfaces, so
 * resolving either interface builds a new instance of that class.
 */
using Autofac;
using mps.client.mfp.deployment.common.Implementation;
using mps.client.mfp.deployment.common.Interface;

namespace mps.client.mfp.deployment.common
{
    public class DeploymentCommonAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CertificateProvider>().As<ICertificateProvider>();
            builder.RegisterType<DeviceSetupDetails>().As<IDeviceSetupDetails>();
        }
    }
}
