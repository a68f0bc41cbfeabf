using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using QuaneVia;

namespace EvdeMex
{

    public class CspSW
    {


        /// <summary>
        /// Returns the DER-encoded bytes of the one certificate matching objSubjectName.
        /// FindBySubjectName matches any subject that contains the value, so a single hit is
        /// returned as is even if its name only contains the search text. With several hits, only
        /// one whose simple name equals the value exactly is accepted.
        /// </summary>
        public static byte[] GetCertificate(StoreName storeName, StoreLocation storeLoc, Object objSubjectName)
        {
            X509Store store = new X509Store(storeName, storeLoc);            
            store.Open(OpenFlags.ReadOnly);            
            // Passing false for validOnly also returns expired or otherwise invalid certificates,
            // so a match does not depend on the certificate's validity.
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySubjectName, objSubjectName, false);

            store.Close();

            //Se não encontrou o certificado
            if (certs.Count == 0)
                throw new System.Exception("Nao foi encontrado nenhum certificado correspondente aos parametros informados.");

            //Se foi encontrado mais do que um certificado correspondente, verifica se
            //o "SimpleName" do "Subject" é exatamente igual ao "objSubjectName"
            if (certs.Count > 1)
            {
                X509Certificate2Collection filtro = new X509Certificate2Collection();
                foreach (X509Certificate2 cert in certs)
                {
                    // Equals compares the returned string with an object, so it is true only when
                    // objSubjectName is a string with exactly the same characters, case included.
                    // For example, searching "Loja" hits both "Loja" and "Loja Centro", and only
                    // "Loja" survives here. If objSubjectName is not a string, nothing survives
                    // and the not-found error is thrown.
                    if (cert.GetNameInfo(X509NameType.SimpleName, false ).Equals(objSubjectName))
                    {
                        filtro.Add(cert);
                    }
                }

                if (filtro.Count > 1)
                    throw new System.Exception("Foi encontrado mais de um certificado correspondente aos parametros informados.");

                if (filtro.Count <= 0)
                    throw new System.Exception("Nao foi encontrado nenhum certificado correspondente aos parametros informados.");
                // After the two checks above, the filtered collection holds exactly one element,
                // so certs[0] below is the only candidate.
                certs=filtro;
            }
            
            return certs[0].RawData;
        }

        /// <summary>
        /// Same lookup rules as GetCertificate, but returns the certificate object and reports
        /// errors as EvbeRen with codes CR301 and CR302.
        /// </summary>
        public static X509Certificate2 GetCertificate2(StoreName storeName, StoreLocation storeLoc, Object objSubjectName)
        {
            X509Store store = new X509Store(storeName, storeLoc);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySubjectName, objSubjectName, false);

            store.Close();

            //Se não encontrou o certificado
            if (certs.Count == 0)
                throw new EvbeRen("[CspSW.GetCertificate2]: Erro ao ler o certificado de acesso.", null, "Não existe nenhum certificado com o 'CN' informado", "Verifique o 'CN' do certificado de acesso", "CR301");

            //Se foi encontrado mais do que um certificado correspondente, verifica se
            //o "SimpleName" do "Subject" é exatamente igual ao "objSubjectName"
            if (certs.Count > 1)
            {
                X509Certificate2Collection filtro = new X509Certificate2Collection();
                foreach (X509Certificate2 cert in certs)
                {
                    // This is the same exact, case-sensitive simple-name test as in
                    // GetCertificate. It turns several substring hits into one result, into CR302
                    // when two names are identical, or into CR301 when none is exact.
                    if (cert.GetNameInfo(X509NameType.SimpleName, false).Equals(objSubjectName))
                    {
                        filtro.Add(cert);
                    }
                }

                if (filtro.Count > 1)
                    throw new EvbeRen("[CspSW.GetCertificate2]: Erro ao ler o certificado de acesso.", null, "Existe mais de um certificado de acesso com o mesmo 'CN'", "Verifique o 'CN' do certificado de acesso", "CR302");

                if (filtro.Count <= 0)
                    throw new EvbeRen("[CspSW.GetCertificate2]: Erro ao ler o certificado de acesso.", null, "Não existe nenhum certificado com o 'CN' informado", "Verifique o 'CN' do certificado de acesso", "CR301");
                certs = filtro;
            }

            // Returning the object rather than RawData lets callers read its Extensions, which the
            // extraction methods below need.
            return certs[0];
        }

        /// <summary>
        /// Returns the certificate object instead of raw bytes and reports errors as EvbeRen
        /// with codes CR301 and CR302.
        /// </summary>
        public static X509Certificate2 GetCertificateByThumprint2(StoreName storeName, StoreLocation storeLoc, Object objSubjectName)
        {
            X509Store store = new X509Store(storeName, storeLoc);
            store.Open(OpenFlags.ReadOnly);
            // Searches by thumbprint using the value in objSubjectName and, again with validOnly
            // false, includes invalid certificates.
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindByThumbprint, objSubjectName, false);

            store.Close();

            //Se não encontrou o certificado
            if (certs.Count == 0)
                throw new EvbeRen("[CspSW.GetCertificateByThumprint2]: Erro ao ler o certificado de acesso.", null, "Não existe nenhum certificado com o 'ThumbPrint' informado", "Verifique o 'ThumbPrint' do certificado de acesso", "CR301");

            //Se foi encontrado mais do que um certificado correspondente, verifica se
            //o "SimpleName" do "Subject" é exatamente igual ao "objSubjectName"
            if (certs.Count > 1)
            {
                X509Certificate2Collection filtro = new X509Certificate2Collection();
                foreach (X509Certificate2 cert in certs)
                {
                    if (cert.GetNameInfo(X509NameType.SimpleName, false).Equals(objSubjectName))
                    {
                        filtro.Add(cert);
                    }
                }

                if (filtro.Count > 1)
                    throw new EvbeRen("[CspSW.GetCertificateByThumprint2]: Erro ao ler o certificado de acesso.", null, "Existe mais de um certificado de acesso com o mesmo 'ThumbPrint'", "Verifique o 'ThumbPrint' do certificado de acesso", "CR302");

                if (filtro.Count <= 0)
                    throw new EvbeRen("[CspSW.GetCertificateByThumprint2]: Erro ao ler o certificado de acesso.", null, "Não existe nenhum certificado com o 'ThumbPrint' informado", "Verifique o 'ThumbPrint' do certificado de acesso", "CR301");
                certs = filtro;
            }

            return certs[0];
        }

        /// <summary>
        /// This thumbprint lookup returns DER bytes. Unlike the other three lookups it applies no
        /// name filter and throws System.Exception as soon as more than one certificate matches.
        /// </summary>
        public static byte[] GetCertificateByThumprint(StoreName storeName, StoreLocation storeLoc, Object objSubjectName)
        {
            X509Store store = new X509Store(storeName, storeLoc);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindByThumbprint, objSubjectName, false);

            store.Close();

            //Se não encontrou o certificado
            if (certs.Count == 0)
                throw new System.Exception("Não foi encontrado nenhum certificado correspondente aos parâmetros informados.");

            //Se foi encontrado mais do que um certificado correspondente
            if (certs.Count > 1)
                throw new System.Exception("Foi encontrado mais de um certificado correspondente aos parâmetros informados.");

            return certs[0].RawData;
        }

        /// <summary>
        /// Hashes the bytes with MD5 and returns the 16-byte digest as 32 uppercase hex characters,
        /// two per byte. For example, a digest byte 0xAB becomes "ab" and then "AB".
        /// </summary>
        public static string GerarHashMD5(byte[] texto)
        {
            MD5 md5 = MD5.Create();
            StringBuilder sb = new StringBuilder();
            
            byte[] data = md5.ComputeHash(texto);
            foreach (byte b in data)
            {
                // "x2" pads to two digits, so a byte 0x05 gives "05" and every digest has a fixed
                // length.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// This is the same hex encoding as GerarHashMD5 over a 20-byte SHA-1 digest, so the result
        /// is always 40 uppercase characters.
        /// </summary>
        public static string GerarHashSHA1(byte[] texto)
        {
            SHA1 sha1 = SHA1.Create();
            StringBuilder sb = new StringBuilder();

            byte[] data = sha1.ComputeHash(texto);
            foreach (byte b in data)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// Retorna o CPF/CNPJ dentro do certificado
        /// </summary>
        /// <returns>CPF/CNPJ</returns>
        public static string GetCpfCnpjByCertificate(X509Certificate2 certificado)
        {
            // The try covers every step, so any failure leaves the method as EvbeRen. That
            // includes the ArgumentOutOfRangeException from the fixed-length Substring calls when
            // the text after a label is shorter than expected.
            try
            {
                // Obtém oid IEnumerator
                X509ExtensionEnumerator enumerador = certificado.Extensions.GetEnumerator();

                // Correr através enumeradores para passar valores.
                while (enumerador.MoveNext())
                {
                    X509Extension ext = enumerador.Current;
                    // Only extensions with these two OIDs are read. The first one whose text
                    // contains one of the four labels decides the result, and later extensions are
                    // not examined.
                    if (ext.Oid.Value == "2.5.29.17" || ext.Oid.Value == "2.5.29.7")
                    {
                        // Format(true) renders the extension as readable multi-line text. The
                        // parsing below assumes the value after each label is written as two-digit
                        // hex bytes separated by spaces, as in " 31 32 33".
                        string data = ext.Format(true);
                        if (data.Contains("2.16.76.1.3.3"))
                        {
                            // Skips 5 characters after the label, then takes 42 characters, which
                            // is 14 bytes of three characters each. Removing " 3" drops each
                            // separator together with the high hex digit of an ASCII digit, so "
                            // 31 32" becomes "12" and 14 bytes give 14 digits.
                            return data.Substring(data.IndexOf("2.16.76.1.3.3=") + "2.16.76.1.3.3=".Length + 5, 42).Replace(" 3", "").Replace(" ", "");
                        }
                        else if (data.ToUpper().Contains("CNPJ="))
                        {
                            // The label is searched in the uppercased text, so "cnpj=" in any
                            // letter case matches. The offset is taken from the uppercased copy,
                            // which has the same length as the original here because only the
                            // casing changes.
                            return data.Substring(data.ToUpper().IndexOf("CNPJ=") + "CNPJ=".Length + 5, 42).Replace(" 3", "").Replace(" ", "");
                        }
                        else if (data.Contains("2.16.76.1.3.1"))
                        {
                            // Here 31 characters are skipped and 33 taken, which is 11 bytes and
                            // therefore 11 digits by the same " 3" removal. The 14-digit branches
                            // are tested first, so text that carries both labels returns the
                            // 14-digit value.
                            return data.Substring(data.IndexOf("2.16.76.1.3.1=") + "2.16.76.1.3.1=".Length + 31, 33).Replace(" 3", "").Replace(" ", "");
                        }
                        else if (data.ToUpper().Contains("ICP-BRASIL PESSOA FISICA="))
                        {
                            return data.Substring(data.ToUpper().IndexOf("ICP-BRASIL PESSOA FISICA=") + "ICP-BRASIL PESSOA FISICA=".Length + 31, 33).Replace(" 3", "").Replace(" ", "");
                        }
                    }
                }
                // This is reached when no extension with a matching OID contained any of the four
                // labels, including a certificate with no extensions at all. The catch below lets
                // this EvbeRen out without wrapping it.
                throw new EvbeRen("Não foi possivel localizar o CPF/CNPJ do certificado", null, "O sistema não localizou as OIDs previstas pelo ITI (2.5.29.17 ou 2.5.29.7 para Nome Alternativo Para o Requerente, 2.16.76.1.3.3 para CNPJ e 2.16.76.1.3.1 para CPF)", "Verifique se é um certificado ICP-Brasil", "Se o erro persistir entre em contato com o Suporte técnico da Garnetix® através do telefone 5550-0100");
            }
            catch (QuaneVia.EvbeRen ex)
            {
                // Lets EvbeRen pass without wrapping it again; rethrowing with "throw ex"
                // resets the stack trace to this point.
                throw ex;
            }
            catch (System.Exception exc)
            {
                
                // Any other failure, such as a null certificate or an out-of-range Substring, is
                // rethrown as EvbeRen with exc passed along.
                throw new QuaneVia.EvbeRen("Erro ao buscar o CPF/CNPJ do certificado.", exc);
            }
        }

        /// <summary>
        /// Retorna o responsavel dentro do certificado
        /// </summary>
        /// <returns>Responsavel</returns>
        public static string GetResponsavelByCertificate(X509Certificate2 certificado)
        {
            try
            {
                // Obtém oid IEnumerator
                X509ExtensionEnumerator enumerador = certificado.Extensions.GetEnumerator();

                // Correr através enumeradores para passar valores.
                while (enumerador.MoveNext())
                {
                    X509Extension ext = enumerador.Current;
                    if (ext.Oid.Value == "2.5.29.17" || ext.Oid.Value == "2.5.29.7")
                    {
                        string data = ext.Format(true);
                        string valor = "";
                        StringBuilder sb = new StringBuilder();

                        if (data.Contains("2.16.76.1.3.1"))
                        {
                            //segunda posição do array é o tamanho da string
                            string posicoes = data.Substring(data.IndexOf("2.16.76.1.3.1=") + "2.16.76.1.3.1=".Length, 5);
                            // The 5-character window is split on spaces, and the last non-blank
                            // token, read as hex, becomes the byte count. For example, the window
                            // "04 0b" gives tokens "04" and "0b", so tamanho ends as 11.
                            string[] listaPosicoes = posicoes.Split(' ');
                            int tamanho = 0;
                            foreach (string posicao in listaPosicoes)
                            {
                                if (!String.IsNullOrWhiteSpace(posicao))
                                {
                                    int numero = Convert.ToInt32(posicao, 16);
                                    tamanho = numero;
                                }
                            }
                            // Takes tamanho*3 characters starting 5 after the label, three per
                            // byte. With tamanho 3, the text " 41 42 43" splits into "", "41",
                            // "42" and "43", and the blank token is skipped.
                            valor = data.Substring(data.IndexOf("2.16.76.1.3.1=") + "2.16.76.1.3.1=".Length + 5, tamanho * 3);
                            string[] listaValores = valor.Split(' ');
                            foreach (string letraHexa in listaValores)
                            {
                                if (!String.IsNullOrWhiteSpace(letraHexa))
                                {
                                    int numero = Convert.ToInt32(letraHexa, 16);
                                    // Each token is cast straight to char, so a byte becomes the
                                    // character with the same code. In the example above, "41",
                                    // "42" and "43" give "ABC".
                                    sb.Append((char)numero);
                                }
                            }
                            return sb.ToString();
                        }
                        else if (data.Contains("2.16.76.1.3.2"))
                        {
                            //segunda posição do array é o tamanho da string
                            string posicoes = data.Substring(data.IndexOf("2.16.76.1.3.2=") + "2.16.76.1.3.2=".Length, 5);
                            string[] listaPosicoes = posicoes.Split(' ');
                            int tamanho = 0;
                            foreach (string posicao in listaPosicoes)
                            {
                                if (!String.IsNullOrWhiteSpace(posicao))
                                {
                                    int numero = Convert.ToInt32(posicao, 16);
                                    tamanho = numero;
                                }
                            }
                            valor = data.Substring(data.IndexOf("2.16.76.1.3.2=") + "2.16.76.1.3.2=".Length + 5, tamanho * 3);
                            string[] listaValores = valor.Split(' ');
                            foreach (string letraHexa in listaValores)
                            {
                                if (!String.IsNullOrWhiteSpace(letraHexa))
                                {
                                    int numero = Convert.ToInt32(letraHexa, 16);
                                    sb.Append((char)numero);
                                }
                            }
                            return sb.ToString();
                        }
                    }
                }
                // This is reached when no extension with a matching OID had either label. The
                // catch at the next step rethrows it unchanged.
                throw new EvbeRen("Não foi possivel localizar o CPF/CNPJ do certificado", null, "O sistema não localizou as OIDs previstas pelo ITI (2.5.29.17 ou 2.5.29.7 para Nome Alternativo Para o Requerente, 2.16.76.1.3.3 para CNPJ e 2.16.76.1.3.1 para CPF)", "Verifique se é um certificado ICP-Brasil", "Se o erro persistir entre em contato com o Suporte técnico da Garnetix® através do telefone 5550-0100");
            }
            catch (QuaneVia.EvbeRen ex)
            {
                throw ex;
            }
            catch (System.Exception exc)
            {

                // Failures inside the parsing land here. For example, a non-hex token makes
                // Convert.ToInt32 throw FormatException, and a too-short text makes Substring
                // throw.
                throw new QuaneVia.EvbeRen("Erro ao buscar o CPF/CNPJ do certificado.", exc);
            }
        }

        /// <summary>
        /// Retorna o email localizado em um certificado
        /// </summary>
        /// <returns>Email</returns>
        public static string GetEmailByCertificate(X509Certificate2 certificado)
        {
            try
            {
                // Obtém oid IEnumerator
                X509ExtensionEnumerator enumerador = certificado.Extensions.GetEnumerator();

                // Correr através enumeradores para passar valores.
                while (enumerador.MoveNext())
                {
                    X509Extension ext = enumerador.Current;
                    if (ext.Oid.Value == "2.5.29.17" || ext.Oid.Value == "2.5.29.7")
                    {
                        string data = ext.Format(true);
                        // Format(true) labels the e-mail in the system's language: "Nome RFC822="
                        // in Portuguese, "RFC822 Name=" in English (and on Mono).
                        string rotulo = data.Contains("Nome RFC822=") ? "Nome RFC822=" : "RFC822 Name=";
                        // If neither label is present, rotulo holds the English one, this test
                        // fails and the loop moves on to the next extension.
                        if (data.Contains(rotulo))
                        {
                            // Takes everything after the label. The line-end check that follows
                            // trims it to the e-mail alone.
                            string email = data.Substring(data.IndexOf(rotulo)+rotulo.Length);
                            // The e-mail ends at the end of its line, where the next entry begins;
                            // when it is the last one, the rest of the text is returned.
                            if (email.Contains(Environment.NewLine))
                                return email.Substring(0, email.IndexOf(Environment.NewLine)); 
                            else
                                return email;
                        }
                    }
                }
                // This is reached when no extension with a matching OID carried an e-mail label in
                // either language.
                throw new EvbeRen("Não foi possivel localizar o CPF/CNPJ do certificado", null, "O sistema não localizou as OIDs previstas pelo ITI (2.5.29.17 ou 2.5.29.7 para Nome Alternativo Para o Requerente, 2.16.76.1.3.3 para CNPJ e 2.16.76.1.3.1 para CPF)", "Verifique se é um certificado ICP-Brasil", "Se o erro persistir entre em contato com o Suporte técnico da Garnetix® através do telefone 5550-0100");
            }
            catch (QuaneVia.EvbeRen ex)
            {
                throw ex;
            }
            catch (System.Exception exc)
            {
                // Other failures, such as a null certificate or an extension whose Oid is null,
                // are rethrown as EvbeRen with exc passed along.
                throw new QuaneVia.EvbeRen("Erro ao buscar o CPF/CNPJ do certificado.", exc);
            }
        }


    }
}
