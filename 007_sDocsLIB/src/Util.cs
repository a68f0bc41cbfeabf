/*
 * Reads identity data from X.509 certificates and computes page counts. The subject-based getters
 * go through Parse, which collects every value after an attribute key in a comma-separated
 * distinguished name and returns null when the key is absent. GetHolderName also cuts each CN at
 * its first colon. GetDataNascimento scans extension text and turns any failure into null, while
 * the other certificate methods throw on a null certificate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace sDocsLIB
{
    public class Util
    {
        public static int CalculatePagesNumber(int totalCount, int itemsPerPage)
        {
            // A total that fits in one page, including zero or negative totals, yields 1.
            if(itemsPerPage >= totalCount)
                return 1;

            // Rounds up: 25 items at 10 per page gives 2.5, so 3 pages.
            return Convert.ToInt32(Math.Ceiling((double)totalCount / itemsPerPage));
        }
        public static string GetCpfCnpjByCertificate(X509Certificate2 certificate)
        {
            try
            {
                if (certificate == null) throw new Exception("O certificado deve ser informado.");
                return EvdeMex.CspSW.GetCpfCnpjByCertificate(certificate);
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }
        public static string GetCommonName(X509Certificate2 certificate)
        {
            try
            {
                if (certificate == null) throw new Exception("O certificado deve ser informado.");
                return Parse(certificate.Subject, "CN=")?.FirstOrDefault();
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }
        public static string GetCommonName(string subject)
        {
            try
            {
                return Parse(subject, "CN=")?.FirstOrDefault();
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }
        public static string GetHolderName(X509Certificate2 certificate)
        {
            try
            {
                if (certificate == null) throw new Exception("O certificado deve ser informado.");

                // Parse returns null when the subject has no CN, and null is then returned.
                List<string> listaCN = Parse(certificate.Subject, "CN=");
                if (listaCN != null && listaCN.Count > 0)
                {
                    for (int i = 0; i < listaCN.Count; i++)
                    {
                        // Keeps only the text before the first colon, so "NAME:123" becomes
                        // "NAME".
                        if ((listaCN[i]).Contains(":"))
                            listaCN[i] = (listaCN[i]).Substring(0, (listaCN[i]).IndexOf(":"));
                    }
                }

                return listaCN?.FirstOrDefault();
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }
        public static string GetDataNascimento(X509Certificate2 certificate)
        {
            try
            {
                var enumerador = certificate.Extensions.GetEnumerator();
                while (enumerador.MoveNext())
                {
                    var extensao = enumerador.Current;
                    // Only these two extension OIDs are searched, and Format(true) renders each
                    // one as text that is then scanned for the attribute key.
                    if (extensao.Oid.Value == "2.5.29.17" || extensao.Oid.Value == "2.5.29.7") // isso eh o OID
                    {
                        var atributos = extensao.Format(true);
                        if (atributos.Contains("2.16.76.1.3.1"))
                        {
                            // Skips the key, its '=' and 7 more characters, then takes a fixed
                            // 23-character window and strips " 3" sequences and spaces. If the
                            // text is shorter, Substring throws, and the catch turns that into
                            // null.
                            var pos = atributos.IndexOf("2.16.76.1.3.1=") + "2.16.76.1.3.1=".Length + 7;
                            var t = atributos.Substring(pos, 23);
                            return t.Replace(" 3", "").Replace(" ", "");
                        }
                    }
                }
                return null;
            }
            catch
            {
                // Any failure, including a null certificate, yields null instead of an exception.
                return null;
            }
        }
        internal static List<string> Parse(string data, string delimiter)
        {
            if (data == null) return null;
            // A key passed as "CN" becomes "CN=". Matching is a plain substring search on the
            // whole input.
            if (!delimiter.EndsWith("=")) delimiter += "=";
            if (!data.Contains(delimiter)) return null;

            var result = new List<string>();
            var fst = data.IndexOf(delimiter) + delimiter.Length;


            // With no later comma, IndexOf gives -1, so len goes negative and the else branch
            // takes the rest of the string.
            var len = data.IndexOf(',', fst) - fst;
            // An empty value directly followed by a comma makes this call return null, so no later
            // matches are collected from here.
            if (len == 0) return null;

            if (len > 0)
            {
                result.Add(data.Substring(fst, len));
                // Recurses on the text after this value. For "CN=A, OU=X, CN=B", the first pass
                // takes "A" and the second takes "B", giving [A, B].
                var rest = Parse(data.Substring(fst + len), delimiter);
                if (rest != null) result.AddRange(rest);
            }
            else
            {
                result.Add(data.Substring(fst));
            }
            return result;
        }
    }
}
