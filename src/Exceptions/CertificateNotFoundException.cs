/*
 * An exception for a certificate that can't be found; its three constructors pass any message and
 * inner exception straight on to Exception.
 */
using System;

namespace mps.client.mfp.deployment.common.Exceptions
{
    public class CertificateNotFoundException : Exception
    {
        public CertificateNotFoundException()
        { }

        public CertificateNotFoundException(string message) : base(message)
        { }

        public CertificateNotFoundException(string message, Exception inner) : base(message, inner)
        { }
    }
}
