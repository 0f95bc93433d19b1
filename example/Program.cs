/*
 * Demonstrates the deployment library from the console: it builds an Autofac container from the
 * library module plus the console logger, then lists the certificates loaded from the data folder.
 * If a first argument is given, it looks that thumbprint up in the store. Finally it turns the
 * remaining arguments into workflow flags and prints the workflow they yield.
 */
using Autofac;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Interfaces;
using mps.client.mfp.deployment.common;
using mps.client.mfp.deployment.common.Exceptions;
using mps.client.mfp.deployment.common.Interface;
using System;

namespace example
{
    /// <summary>
    /// Uses the library as a vendor installer does: args are [thumbprint] [card] [credentials] [smartcard].
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<DeploymentCommonAutofacModule>();
            // The LogProvider registration routes the services' log lines to the console.
            builder.RegisterType<LogProvider>().As<ILogProvider>();
            var container = builder.Build();

            var certificateProvider = container.Resolve<ICertificateProvider>();
            foreach (var certificate in certificateProvider.GetCertificatesFromDisk())
            {
                Console.WriteLine("From disk: " + certificate.Subject + " " + certificate.Thumbprint);
            }

            if (args.Length > 0)
            {
                try
                {
                    // A thumbprint with no match throws CertificateNotFoundException, which is
                    // caught so the workflow step still runs.
                    Console.WriteLine("From store: " + certificateProvider.GetCertificateByThumbprint(args[0]).Subject);
                }
                catch (CertificateNotFoundException ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            var details = container.Resolve<IDeviceSetupDetails>();
            // Absent arguments default to "off", so a run with args "x on" prints the workflow
            // "Card".
            details.WorkflowCard = args.Length > 1 ? args[1] : "off";
            details.WorkflowCredentials = args.Length > 2 ? args[2] : "off";
            details.WorkflowSmartCard = args.Length > 3 ? args[3] : "off";
            Console.WriteLine("Workflow: " + details.Workflow);
        }
    }
}
