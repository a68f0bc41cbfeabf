/*
 * Classifies certificates by issuer. Both methods first require Verify to succeed and then look
 * for a marker. isGarnetix checks the issuer text or the subject OU values, and isICP looks for a
 * chain element with one of three fixed thumbprints. Each returns false when no marker is found
 * and lets exceptions, such as from a null certificate, propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace sDocsLIB
{
    public class X509Validation
    {
        public static bool isGarnetix(X509Certificate2 certificate)
        {
            try
            {
                // Verify checks the certificate against the system chain policy, so a certificate
                // that fails validation returns false before any name is read.
                if (certificate.Verify())
                {
                    // The issuer match is case-insensitive through ToUpper. Failing that, any OU
                    // value containing GARNETIX is enough.
                    if (certificate.Issuer != null && certificate.Issuer.ToUpper().Contains("GARNETIX RFB")) return true;
                    
                    List<string> listaOU = Util.Parse(certificate.Subject, "OU=");
                    if (listaOU != null && listaOU.Count > 0)
                    {
                        if (listaOU.Count(c => c.ToUpper().Contains("GARNETIX"))>0) return true;
                    }
                }
                return false;
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }
        public static bool isICP(X509Certificate2 certificate)
        {
            try
            {
                if (certificate.Verify())
                {
                    X509Chain x509Chain = new X509Chain();
                    if (x509Chain.Build(certificate))
                    {
                        if (x509Chain.ChainElements != null && x509Chain.ChainElements.Count > 0)
                        {
                            var chain = new List<X509ChainElement>(x509Chain.ChainElements.Cast<X509ChainElement>());

                            if (chain != null)
                            {
                                // Thumbprint is upper-case hex, so it is lowered before comparing
                                // with the lower-case literals. The first matching element is
                                // used.
                                var certEmissor = chain.Where(c => c.Certificate.Thumbprint.ToLower() == "a9822e6c6933c63c148c2dcaa44a5cf1aad2c42e" || 
                                c.Certificate.Thumbprint.ToLower() == "705d2b4565c7047a540694a79af7abb842bdc161" || c.Certificate.Thumbprint.ToLower() == "4acadab14b74bf4fba7bace64b91801c44b8cc66").FirstOrDefault (); 
                                if (certEmissor != null)
                                {
                                    // The matched chain element must also pass Verify, so
                                    // acceptance requires both it and the leaf certificate to
                                    // validate.
                                    if (certEmissor.Certificate.Verify())
                                    {
                                        return true;
                                    }
                                }
                            }                            
                        }
                    }
                }
                return false;
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }
    }
}
