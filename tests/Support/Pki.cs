/*
 * Finds the test PKI through the STUB_OUT environment variable and loads its certificates in two
 * ways. Cert reads the public .cer file from the pki folder. Mine takes that file's thumbprint and
 * fetches the matching entry, with its private key, from the CurrentUser/My store. SoEmail builds
 * a throwaway self-signed certificate in memory with BouncyCastle. The two constants hold the
 * common names of the test certificates.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Backend.Tests
{
    /// <summary>
    /// The test PKI that stubs/certs/make-certs.sh made for this run (stubs/setup.sh), and the same
    /// certificates as the monitor finds them in CurrentUser/My, with their keys.
    /// </summary>
    public static class Pki
    {
        public static string Out
        {
            get
            {
                // Every path in the test support hangs off this folder, so when the variable is
                // missing, the first certificate or server access fails with a message saying how
                // to run the tests.
                string dir = Environment.GetEnvironmentVariable("STUB_OUT");
                if (string.IsNullOrEmpty(dir))
                    throw new InvalidOperationException("Run the tests with stubs/test.sh: STUB_OUT is not set.");
                return dir;
            }
        }

        public static string Dir { get { return Path.Combine(Out, "pki"); } }

        public static X509Certificate2 Cert(string name)
        {
            return new X509Certificate2(Path.Combine(Dir, name + ".cer"));
        }

        /// <summary>The certificate from CurrentUser/My, private key included.</summary>
        public static X509Certificate2 Mine(string name)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                // The thumbprint of the .cer file is the lookup key, and indexing [0] throws when
                // the store holds no certificate with that thumbprint.
                return store.Certificates.Find(X509FindType.FindByThumbprint, Cert(name).Thumbprint, false)[0];
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// A self-signed certificate whose only alternative name is the e-mail, which Mono, like
        /// an English Windows, labels "RFC822 Name=".
        /// </summary>
        public static X509Certificate2 SoEmail(string email)
        {
            var geradorChaves = new Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator();
            geradorChaves.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new Org.BouncyCastle.Security.SecureRandom(), 1024));
            var chaves = geradorChaves.GenerateKeyPair();
            var nome = new Org.BouncyCastle.Asn1.X509.X509Name("CN=" + email);
            var gerador = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            gerador.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
            gerador.SetIssuerDN(nome);
            gerador.SetSubjectDN(nome);
            // The validity runs from a day before the call to a day after it, so the certificate
            // is in force whenever a test uses it.
            gerador.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gerador.SetNotAfter(DateTime.UtcNow.AddDays(1));
            gerador.SetPublicKey(chaves.Public);
            gerador.AddExtension(Org.BouncyCastle.Asn1.X509.X509Extensions.SubjectAlternativeName, false, new Org.BouncyCastle.Asn1.X509.GeneralNames(new Org.BouncyCastle.Asn1.X509.GeneralName(Org.BouncyCastle.Asn1.X509.GeneralName.Rfc822Name, email)));
            // Issuer and subject are the same name and the certificate is signed with its own key.
            // Only the encoded certificate is handed back, so the result carries no private key.
            return new X509Certificate2(gerador.Generate(new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WithRSA", chaves.Private)).GetEncoded());
        }

        public const string CnFulano = "FULANO DE TAL:12345678909";
        public const string CnEmpresa = "EMPRESA TESTE LTDA:11222333000181";
    }
}
