/*
 * Finds certificates in two ways: by thumbprint in the local machine's personal store, and by
 * loading the files in a Certificates folder. The thumbprint lookup cleans the input, opens the
 * store read-only, searches it and closes it again, and raises CertificateNotFoundException when
 * nothing matches. The disk path resolves the folder, creates it when it is absent, then reads
 * each file into bytes and builds a certificate from them. A file that fails is logged and
 * skipped, so the list holds only the files that loaded.
 */
using mps.client.mfp.deployment.common.Exceptions;
using mps.client.mfp.deployment.common.Interface;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace mps.client.mfp.deployment.common.Implementation
{
    public class CertificateProvider : ICertificateProvider
    {
        private readonly ILogProvider _logger;
        /// <summary>
        /// One store handle is kept for the life of this instance and is opened only for the
        /// duration of a search.
        /// </summary>
        private readonly X509Store _certStore;

        public CertificateProvider(ILogProvider logger)
        {
            _logger = logger;
            _certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
        }

        public X509Certificate2 GetCertificateByThumbprint(string certThumbPrint)
        {
            try
            {
                // Removing left-to-right and right-to-left marks (https://stackoverflow.com/questions/2013336/how-to-delete-a-character-that-you-cant-see)
                certThumbPrint = certThumbPrint.Replace("\u200E", string.Empty);
                certThumbPrint = certThumbPrint.Replace("\u200F", string.Empty);
                // Spaces are stripped too, so "AB CD EF" is searched as "ABCDEF".
                certThumbPrint = certThumbPrint.Replace(" ", string.Empty);

                _certStore.Open(OpenFlags.ReadOnly);
                // With validOnly set to false, a match is returned even if it is expired or fails
                // chain validation.
                var certChosen = _certStore.Certificates.Find(X509FindType.FindByThumbprint, certThumbPrint, false);
                // The store is closed before the count is checked; the messages below still read
                // its Name and Location, which are set by the constructor.
                _certStore.Close();
                if (certChosen.Count == 0)
                {
                    // The exception thrown just below is caught by the catch further down, so a
                    // miss is logged a second time before it reaches the caller.
                    _logger.Deployment.LogError(Vendor.lexmark,
                        string.Format("[CertificateProvider.GetCertificateByThumbprint] Did not find certificate with thumbprint: {0} in {1} {2}",
                        certThumbPrint, _certStore.Name, _certStore.Location));
                    throw new CertificateNotFoundException(string.Format("Did not find certificate with thumbprint: {0} in {1} {2}",
                        certThumbPrint, _certStore.Name, _certStore.Location));
                }
                // When several certificates match, the first one in the collection is returned.
                return certChosen[0];

            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.lexmark, ex,
                    "Exception caught in [CertificateProvider.GetCertificateByThumbprint]");
                throw;
            }
        }

        /// <summary>
        /// Returns the certificates from the files that loaded, so an empty folder, or one where no
        /// file loads, gives an empty list rather than null.
        /// </summary>
        public List<X509Certificate2> GetCertificatesFromDisk()
        {
            var path = GetCertificateFolder();
            _logger.Deployment.Log(Vendor.lexmark, "[CertificateProvider.GetCertificatesFromDisk] certificates folder: " + path + ".");
            if (!Directory.Exists(path))
            {
                _logger.Deployment.Log(Vendor.lexmark, "[CertificateProvider.GetCertificatesFromDisk] Creating default certificate directory.");
                // On a first run this creates an empty folder, so the listing below finds no
                // files.
                CreateCertificateFolder();
            }

            // Only files directly in the folder are listed, of any extension; subfolders are not
            // searched.
            var files = Directory.GetFiles(GetCertificateFolder());
            _logger.Deployment.Log(Vendor.lexmark, $"[CertificateProvider.GetCertificatesFromDisk] certificates folder has {files.Length} files.");

            var certificatesFromDisk = new List<X509Certificate2>();
            foreach (var file in files)
            {
                // The try wraps each file separately, so one unreadable or invalid file does not
                // stop the rest from loading.
                try
                {
                    var cert = ReadCertificateFromDisk(file);
                    certificatesFromDisk.Add(cert);
                }
                catch (Exception ex)
                {
                    _logger.Deployment.LogError(Vendor.lexmark, ex, "Exception caught in [CertificateProvider.GetCertificatesFromDisk] Could not load file " + file + " into an X509Certificate2 object.");
                }
            }
            return certificatesFromDisk;
        }

        private X509Certificate2 ReadCertificateFromDisk(string path)
        {
            // A failed read or load is logged and rethrown, so the caller skips the file.
            X509Certificate2 certificateFromDisk = null;

            try
            {
                var bytes = ReadFile(path);
                // When the read failed, a null byte array reaches here; the constructor would give an
                // empty certificate for it or for an empty file, so both are refused and caught below.
                if (bytes == null || bytes.Length == 0)
                {
                    throw new ArgumentException("No certificate data was read from " + path + ".");
                }
                // Bytes that can't be parsed as a certificate raise a CryptographicException,
                // which the last catch logs and rethrows.
                certificateFromDisk = new X509Certificate2(bytes);
            }
            catch (DirectoryNotFoundException ex)
            {
                // DirectoryNotFoundException derives from IOException, so its catch has to come
                // first to be logged with its own message.
                _logger.Deployment.LogError(Vendor.common, ex, "Exception caught in [CertificateProvider.ReadCertificateFromDisk] The directory specified could not be found.");
                throw;
            }
            catch (IOException ex)
            {
                _logger.Deployment.LogError(Vendor.common, ex, "Exception caught in [CertificateProvider.ReadCertificateFromDisk] A file in the directory could not be accessed.");
                throw;
            }
            catch (NullReferenceException ex)
            {
                _logger.Deployment.LogError(Vendor.common, ex, "Exception caught in [CertificateProvider.ReadCertificateFromDisk] Installer does not have access to that type of file.");
                throw;
            }
            catch (Exception ex)
            {
                // The ArgumentException raised above for a null or empty read ends up here.
                _logger.Deployment.LogError(Vendor.common, ex, "Exception caught in [CertificateProvider.ReadCertificateFromDisk] Installer does not have access to that type of file.");
                throw;
            }

            // This line is reached only after a successful load, because every catch rethrows, so
            // null is never returned.
            return certificateFromDisk;
        }


        private string GetCertificateFolder()
        {
            // Listing and creation both resolve their path through this method, so they always
            // work on the same folder.
            var folder = AppDataLocator.GetFile(Vendor.common, "Certificates");
            _logger.Deployment.Log(Vendor.common, "[CertificateProvider.GetCertificateFolder]: Folder = " + folder);
            return folder;
        }

        private void CreateCertificateFolder()
        {
            var path = GetCertificateFolder();
            try
            {
                // This also creates any missing parent folders, and it does nothing when the
                // folder already exists.
                Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                // The failure is only logged and not rethrown, so the caller carries on after it.
                _logger.Deployment.LogError(Vendor.common, ex, "Exception caught in [CertificateProvider.CreateCertificateFolder] Could not create default Certificates folder at " + path + ".");
            }
        }

        /// <summary>
        /// Errors are logged rather than thrown; when the file can't be opened, null is returned,
        /// and the caller turns that into an ArgumentException.
        /// </summary>
        private byte[] ReadFile(string fileName)
        {
            FileStream fStream = null;
            byte[] contents = null;
            try
            {
                fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The whole file is read into a single array sized to the stream's length.
                var length = (int)fStream.Length;
                contents = new Byte[length];
                fStream.Read(contents, 0, length);
                fStream.Close();
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.common, ex, "Exception caught in [CertificateProvider.ReadFile] Installer does not have access to that type of file.");
            }
            finally
            {
                if (fStream != null)
                {
                    // Disposing in finally closes the stream even when the read throws; after the
                    // normal Close above it adds nothing.
                    fStream.Dispose();
                }
            }

            return contents;
        }
    }
}
