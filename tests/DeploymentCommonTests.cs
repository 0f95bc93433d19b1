/*
 * Tests the deployment module against the real machine certificate store, the common Certificates
 * data folder and the console, which is why parallel runs are turned off. Each test builds its own
 * container through Resolve, so no state is carried between tests. CaptureConsole collects what
 * LogProvider writes, so the tests can check the error logging. The folder and store tests put the
 * machine back in its prior state in finally blocks.
 */
using Autofac;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using mps.client.mfp.deployment.common;
using mps.client.mfp.deployment.common.Exceptions;
using mps.client.mfp.deployment.common.Implementation;
using mps.client.mfp.deployment.common.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Xunit;

// The tests share the machine store, the Certificates folder and the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mps.client.mfp.deployment.common.Tests
{
    public class DeploymentCommonTests
    {
        private static readonly string PemPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-cert.pem");

        /// <summary>
        /// The container is built fresh on each call, so every resolve gets new instances.
        /// </summary>
        private static T Resolve<T>()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<DeploymentCommonAutofacModule>();
            builder.RegisterType<LogProvider>().As<ILogProvider>();
            return builder.Build().Resolve<T>();
        }

        /// <summary>
        /// Console.Out is restored in finally, so an assertion that fails inside the action does
        /// not leave the console redirected for later tests.
        /// </summary>
        private static string CaptureConsole(Action action)
        {
            var original = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return writer.ToString();
        }

        [Fact]
        public void ModuleResolvesTheServices()
        {
            Assert.IsType<CertificateProvider>(Resolve<ICertificateProvider>());
            Assert.IsType<DeviceSetupDetails>(Resolve<IDeviceSetupDetails>());
        }

        [Fact]
        public void GetCertificateByThumbprintFindsStoreCertificateAndThrowsOnMiss()
        {
            var cert = new X509Certificate2(File.ReadAllBytes(PemPath));
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            try
            {
                var provider = Resolve<ICertificateProvider>();
                // The lookup is expected to tolerate case, spaces and invisible direction marks.
                // The regex puts a space after every pair except the last, so "ab12cd" becomes "ab
                // 12 cd".
                var spaced = "\u200E" + Regex.Replace(cert.Thumbprint.ToLower(), "(..)(?!$)", "$1 ") + "\u200F";
                Assert.Equal(cert.Subject, provider.GetCertificateByThumbprint(spaced).Subject);

                var log = CaptureConsole(() =>
                    Assert.Throws<CertificateNotFoundException>(() => provider.GetCertificateByThumbprint(new string('0', 40))));
                // The search text starts at ERROR because LogProvider puts the vendor tag in front
                // of it.
                Assert.Contains("ERROR [CertificateProvider.GetCertificateByThumbprint] Did not find certificate", log);
            }
            finally
            {
                store.Remove(cert);
                store.Close();
            }
        }

        [Fact]
        public void GetCertificatesFromDiskLoadsEachFileAndCreatesAMissingFolder()
        {
            var folder = AppDataLocator.GetFile(Vendor.common, "Certificates");
            // An existing folder is moved aside, so the first call finds no folder and has to
            // create it.
            var kept = folder + ".kept-by-tests";
            if (Directory.Exists(folder))
            {
                Directory.Move(folder, kept);
            }
            try
            {
                var provider = Resolve<ICertificateProvider>();
                // A missing folder gives an empty list, not an exception.
                Assert.Empty(provider.GetCertificatesFromDisk());
                Assert.True(Directory.Exists(folder));

                var cert = new X509Certificate2(File.ReadAllBytes(PemPath));
                File.Copy(PemPath, Path.Combine(folder, "a.pem"));
                // b.cer holds the same certificate as DER bytes, so the PEM and DER forms are
                // expected to load alike.
                File.WriteAllBytes(Path.Combine(folder, "b.cer"), cert.RawData);
                File.WriteAllText(Path.Combine(folder, "c.txt"), "not a certificate");
                // An empty file is a second input that cannot load as a certificate.
                File.WriteAllBytes(Path.Combine(folder, "d.cer"), new byte[0]);
                List<X509Certificate2> certificates = null;
                var log = CaptureConsole(() => certificates = provider.GetCertificatesFromDisk());

                // The files that are not certificates are logged and skipped.
                Assert.Equal(2, certificates.Count);
                Assert.All(certificates, c => Assert.Equal(cert.Subject, c.Subject));
                Assert.Contains("ERROR Exception caught in [CertificateProvider.GetCertificatesFromDisk] Could not load file", log);
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                if (Directory.Exists(kept))
                {
                    // The moved folder comes back only after the test's folder is deleted, so the
                    // two never clash.
                    Directory.Move(kept, folder);
                }
            }
        }

        /// <summary>
        /// The flags are compared without regard to case. In these rows the smart card gives "cac"
        /// only when card and credentials are both off, and all flags off gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("on", "ON", "on", "Card_UserPassword")]
        [InlineData("On", "off", "on", "Card")]
        [InlineData("off", "oN", "on", "UserPassword")]
        [InlineData("off", "off", "ON", "cac")]
        [InlineData("off", "off", "off", "")]
        public void WorkflowFollowsTheFlags(string card, string credentials, string smartCard, string workflow)
        {
            var details = Resolve<IDeviceSetupDetails>();
            details.WorkflowCard = card;
            details.WorkflowCredentials = credentials;
            details.WorkflowSmartCard = smartCard;
            Assert.Equal(workflow, details.Workflow);
        }
    }
}
