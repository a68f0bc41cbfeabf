/*
 * Exercises eTokenSW through PKCS#11 on a SoftHSM token labelled Garnetix, logging in with the PIN
 * from TOKEN_PIN. Tests generate key pairs on the token and read back their public attributes.
 * They then use BouncyCastle to issue certificates for those keys under the test CA. They import
 * certificates and check that a certificate, a private key and a public key sharing one CKA_ID are
 * all present, then sign on the token and verify the signature. Objects stay on the token between
 * tests, which use distinct labels and fixed ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MonitorLIB;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace Backend.Tests.MonitorLib
{
    /// <summary>eTokenSW on the SoftHSM token that stubs/setup.sh makes (label Garnetix).</summary>
    public class ETokenTests
    {
        /// <summary>
        /// Read once when the type loads; every login in these tests uses it.
        /// </summary>
        private static readonly string Pin = Environment.GetEnvironmentVariable("TOKEN_PIN");
        private static readonly byte[] Dados = Encoding.UTF8.GetBytes("dados a assinar no token");

        private static ulong Slot
        {
            // The slot is looked up on each access by trimmed label, because PKCS#11 pads token
            // labels with spaces to 32 characters.
            get { return eTokenSW.GetSlots().First(s => s.TokenLabel.Trim() == "Garnetix").SlotID; }
        }

        /// <summary>A certificate for the token's public key, issued by the test CA.</summary>
        private static X509Certificate2 Certificado(ulong slot, string cn, byte[] id)
        {
            // GetKeyAttributes returns the label, modulus and public exponent in that order, so
            // indices 1 and 2 build the RSA public key. The certificate is signed with the CA key
            // from garnetix.key.pem and takes the CA certificate's subject as its issuer, so it
            // chains to Pki's garnetix certificate.
            List<byte[]> chave = eTokenSW.GetKeyAttributes(slot, cn, Pin, KeyType.PUBLIC, id);
            AsymmetricKeyParameter ca;
            using (StreamReader sr = new StreamReader(Path.Combine(Pki.Dir, "garnetix.key.pem")))
                ca = (AsymmetricKeyParameter)new PemReader(sr).ReadObject();
            X509V3CertificateGenerator gen = new X509V3CertificateGenerator();
            // Clock ticks give a new serial on each call. Validity starts a day in the past, so
            // the certificate is valid immediately.
            gen.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            gen.SetIssuerDN(DotNetUtilities.FromX509Certificate(Pki.Cert("garnetix")).SubjectDN);
            gen.SetSubjectDN(new X509Name("CN=" + cn));
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gen.SetNotAfter(DateTime.UtcNow.AddYears(1));
            gen.SetPublicKey(new RsaKeyParameters(false, new BigInteger(1, chave[1]), new BigInteger(1, chave[2])));
            gen.SetSignatureAlgorithm("SHA256WithRSA");
            return new X509Certificate2(gen.Generate(ca).GetEncoded());
        }

        [Fact]
        public void Slots_AndTokenPresence()
        {
            SlotSW slot = eTokenSW.GetSlots().First(s => s.TokenLabel.Trim() == "Garnetix");
            Assert.True(slot.isPresent);
            Assert.Equal(MidiaType.TOKEN, slot.type);
            Assert.StartsWith("SoftHSM", slot.ManufacterID);

            int erro;
            // An unknown slot id returns false with erro 0, so absence is not reported as an error
            // code. The overload that takes a Pkcs11 instance uses one the caller opened and
            // disposes of.
            Assert.True(eTokenSW.VerifyTokenPresent(slot.SlotID, out erro));
            Assert.Equal(0, erro);
            Assert.False(eTokenSW.VerifyTokenPresent(424242UL, out erro));
            Assert.Equal(0, erro);
            using (Pkcs11 pkcs11 = new Pkcs11("etpkcs11.dll", false))
                Assert.True(eTokenSW.VerifyTokenPresent(pkcs11, slot.SlotID, out erro));
        }

        [Fact]
        public void WaitForSlotEvent_ErrorPath()
        {
            // SoftHSM never reports a slot event (CKR_NO_EVENT), so the call polls for as long as
            // no token is inserted. Its error path, with a library that does not initialize:
            string conf = Environment.GetEnvironmentVariable("SOFTHSM2_CONF");
            // Pointing SOFTHSM2_CONF at another configuration makes library initialization fail.
            // The previous value is restored in finally so later tests still find the token.
            Environment.SetEnvironmentVariable("SOFTHSM2_CONF", Path.Combine(Pki.Out, "nenhum.conf"));
            try
            {
                ulong slot;
                int erro;
                Assert.False(eTokenSW.WaitForSlotEvent(out slot, out erro));
                // On this path the slot comes back as 100000000 and the error as -1.
                Assert.Equal(100000000UL, slot);
                Assert.Equal(-1, erro);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SOFTHSM2_CONF", conf);
            }
        }

        [Fact]
        public void KeyPair_AttributesAndVerification()
        {
            // The returned CKA_ID is 8 bytes long. A 2048-bit key gives a 256-byte modulus (2048 /
            // 8), and the exponent bytes 1, 0, 1 are 65537. VerifyKeyPair returns false for
            // another id instead of throwing, whereas GetKeyAttributes throws when the label does
            // not match.
            byte[] id = eTokenSW.GenerateKeyPair(Slot, Pin, "Chave de teste", 2048);
            Assert.Equal(8, id.Length);
            List<byte[]> atributos = eTokenSW.GetKeyAttributes(Slot, "Chave de teste", Pin, KeyType.PUBLIC, id);
            Assert.Equal("Chave de teste", Encoding.UTF8.GetString(atributos[0]));
            Assert.Equal(256, atributos[1].Length);
            Assert.Equal(new byte[] { 1, 0, 1 }, atributos[2]);
            Assert.True(eTokenSW.VerifyKeyPair(Slot, Pin, id));
            Assert.False(eTokenSW.VerifyKeyPair(Slot, Pin, new byte[8]));
            Assert.Equal("Não foi possível buscar a chave publica do certificado na mídia",
                Assert.Throws<Exception>(() => eTokenSW.GetKeyAttributes(Slot, "outro rótulo", Pin, KeyType.PUBLIC, id)).Message);
        }

        [Fact]
        public void Certificates_ImportBothFormsAndVerifyInstall()
        {
            ulong slot = Slot;
            byte[] id = eTokenSW.GenerateKeyPair(slot, Pin, "Titular", 2048);
            X509Certificate2 cert = Certificado(slot, "Titular", id);
            // Importing as CLIENTE under the pair's id links the certificate to both keys, so
            // VerifyInstall finds all three. The CA certificate goes in as CADEIA under an id of
            // its own.
            Assert.True(eTokenSW.ImportCertificate(slot, cert.Subject, cert.RawData, X509Type.CLIENTE, id, Pin));
            Assert.True(eTokenSW.VerifyInstall(slot, Pin, id));
            Assert.True(eTokenSW.ImportCertificate(slot, "AC GARNETIX RFB Teste", Pki.Cert("garnetix").RawData, X509Type.CADEIA, new byte[] { 9, 9, 9, 9, 9, 9, 9, 9 }, Pin));

            // The native form, through stubs/PKCS11SW.
            byte[] idNativo = { 7, 7, 7, 7, 7, 7, 7, 7 };
            // This overload takes the PIN before the file path and imports a certificate with no
            // key pair. GetAllCertificates then lists the certificates from all three imports.
            eTokenSW.ImportCertificate(slot, Pin, Path.Combine(Pki.Dir, "empresa.cer"), "Empresa", idNativo);
            string[] noToken = eTokenSW.GetAllCertificates(slot).Select(c => c.Thumbprint).ToArray();
            Assert.Contains(cert.Thumbprint, noToken);
            Assert.Contains(Pki.Cert("garnetix").Thumbprint, noToken);
            Assert.Contains(Pki.Cert("empresa").Thumbprint, noToken);

            // VerifyInstall names the missing piece in its message, checking the certificate first
            // and then the private key; the public key case is covered by the next test.
            Assert.Equal("Certificate not found", Assert.Throws<Exception>(() => eTokenSW.VerifyInstall(slot, Pin, new byte[8])).Message);
            // The certificate imported natively has no key pair on the token.
            Assert.Equal("Private key not found", Assert.Throws<Exception>(() => eTokenSW.VerifyInstall(slot, Pin, idNativo)).Message);
        }

        [Fact]
        public void VerifyInstall_PrivateKeyWithoutPublicKey()
        {
            ulong slot = Slot;
            byte[] id = { 5, 5, 5, 5, 5, 5, 5, 5 };
            RsaKeyPairGenerator gerador = new RsaKeyPairGenerator();
            gerador.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            RsaPrivateCrtKeyParameters k = (RsaPrivateCrtKeyParameters)gerador.GenerateKeyPair().Private;
            // The certificate is imported under the fixed id, and then an RSA private key object
            // is created directly with the same id and no public key object. This lets
            // VerifyInstall pass the certificate and private key checks and stop at the public
            // key.
            eTokenSW.ImportCertificate(slot, "Sem chave pública", Pki.Cert("tsa").RawData, X509Type.CADEIA, id, Pin);
            using (Pkcs11 pkcs11 = new Pkcs11("etpkcs11.dll", false))
            using (Session s = eTokenSW.GetSlot(slot, pkcs11).OpenSession(false))
            {
                // A user login is needed to create an object with CKA_PRIVATE set, and the logout
                // happens before the session is disposed.
                s.Login(CKU.CKU_USER, Pin);
                s.CreateObject(new List<ObjectAttribute>
                {
                    new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY), new ObjectAttribute(CKA.CKA_KEY_TYPE, CKK.CKK_RSA),
                    new ObjectAttribute(CKA.CKA_TOKEN, true), new ObjectAttribute(CKA.CKA_PRIVATE, true), new ObjectAttribute(CKA.CKA_ID, id),
                    new ObjectAttribute(CKA.CKA_MODULUS, k.Modulus.ToByteArrayUnsigned()), new ObjectAttribute(CKA.CKA_PUBLIC_EXPONENT, k.PublicExponent.ToByteArrayUnsigned()),
                    new ObjectAttribute(CKA.CKA_PRIVATE_EXPONENT, k.Exponent.ToByteArrayUnsigned()),
                });
                s.Logout();
            }
            Assert.Equal("Public key not found", Assert.Throws<Exception>(() => eTokenSW.VerifyInstall(slot, Pin, id)).Message);
        }

        [Fact]
        public void Signing_OnTheTokenAndVerification()
        {
            ulong slot = Slot;
            byte[] id = eTokenSW.GenerateKeyPair(slot, Pin, "Assinante", 2048);
            X509Certificate2 cert = Certificado(slot, "Assinante", id);

            // signData finds the private key by label and id. Verify uses the certificate's public
            // key and must reject other data.
            byte[] assinatura = eTokenSW.signData(slot, "Assinante", Pin, id, Dados);
            Assert.True(eTokenSW.Verify(Dados, assinatura, cert));
            Assert.False(eTokenSW.Verify(Encoding.UTF8.GetBytes("outros dados"), assinatura, cert));

            // signDataAndVerify takes the id paired with its certificate in an X509CertificateSW.
            byte[] verificada = eTokenSW.signDataAndVerify(slot, "Assinante", Pin, new X509CertificateSW { ckID = id, certificado = cert }, Dados);
            Assert.True(eTokenSW.Verify(Dados, verificada, cert));

            // An id with no private key on the token makes signing throw the private-key message.
            Assert.Equal("Não foi possível buscar a chave privada do certificado na mídia",
                Assert.Throws<Exception>(() => eTokenSW.signData(slot, "Assinante", Pin, new byte[8], Dados)).Message);
        }
    }
}
