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
                return store.Certificates.Find(X509FindType.FindByThumbprint, Cert(name).Thumbprint, false)[0];
            }
            finally
            {
                store.Close();
            }
        }

        public const string CnFulano = "FULANO DE TAL:12345678909";
        public const string CnEmpresa = "EMPRESA TESTE LTDA:11222333000181";
    }
}
