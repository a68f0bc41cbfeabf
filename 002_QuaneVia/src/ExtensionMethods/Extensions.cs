using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Runtime.CompilerServices;

using System.Security.Cryptography.X509Certificates;

namespace QuaneVia.ExtensionMethods
{
    public static class Extensions
    {

        /// <summary>
        /// Joins the messages of the inner exceptions only, outermost first, one per line, and ends
        /// with the innermost one's stack trace. The outer exception's own message is left out, so
        /// an exception with no inner exception gives an empty string. For example, outer → A("a")
        /// → B("b") gives "a", "b" and B's stack trace on three lines.
        /// </summary>
        public static string GetAllMessages(this Exception exp)
        {
            string retorno = string.Empty;


            Exception innerExp = exp.InnerException;
            if (innerExp != null)
            {
                do
                {
                    // Blank messages are skipped, but the walk still goes deeper; only the last
                    // exception in the chain adds its stack trace.
                    if (!string.IsNullOrWhiteSpace(innerExp.Message))
                    {
                        retorno = retorno + Environment.NewLine + innerExp.Message;
                    }
                    if (innerExp.InnerException == null)
                    {
                        retorno = retorno + Environment.NewLine + innerExp.StackTrace;
                    };

                    innerExp = innerExp.InnerException;
                }
                while (innerExp != null);
            };

         
            // Trim drops the newline placed before the first entry.
            return retorno.Trim();
        }



        /// <summary>
        /// True only when the certificate passes Verify, a chain builds for it, some chain element
        /// has one of the four fixed thumbprints, and that element's certificate also passes
        /// Verify; every other outcome, including any exception, gives false.
        /// </summary>
        public static bool isICP(this X509Certificate2 certificate)
        {
            #region Corpo
            try
            {
                if (certificate.Verify())
                {
                    X509Chain certChain = new X509Chain();
                    if (certChain.Build(certificate))
                    {
                        if (certChain.ChainElements != null && certChain.ChainElements.Count > 0)
                        {
                            // The chain elements run from this certificate up to its root, so the
                            // thumbprint match below can hit any of them, not only the root.
                            List<X509ChainElement> listaCertificadosRaizes = new List<X509ChainElement>(from X509ChainElement c in certChain.ChainElements
                                                                                                                     select c);
                            if (listaCertificadosRaizes != null)
                            {
                                // Thumbprint is upper-case hex, so it is lowered before the
                                // comparison; the first matching element in chain order is taken.
                                X509ChainElement certRaiz = (from c in listaCertificadosRaizes
                                                             where c.Certificate.Thumbprint.ToLower() == "a9822e6c6933c63c148c2dcaa44a5cf1aad2c42e" || c.Certificate.Thumbprint.ToLower() == "705d2b4565c7047a540694a79af7abb842bdc161" || c.Certificate.Thumbprint.ToLower() == "65705addff0812cf83d8cc231d555fdc06ac6560" || c.Certificate.Thumbprint.ToLower() == "4acadab14b74bf4fba7bace64b91801c44b8cc66"
                                                             select c).FirstOrDefault();

                                if (certRaiz != null)
                                {
                                    if (certRaiz.Certificate.Verify())
                                    {
                                        return true;
                                    };
                                };
                            };
                        };
                    };
                };

                return false;
            }
            catch (Exception)
            {
                return false;
            }
            #endregion
        }


        /// <summary>
        /// Finds the first extension with either OID whose Format(true) text has one of two OID
        /// labels. It reads a byte count from the hex dump after that label, then turns that many
        /// hex bytes into characters. An offset past the end of the text or a non-hex token ends up
        /// wrapped in EvbeRen.
        /// </summary>
        public static string GetResponsavel(this X509Certificate2 certificate)
        {
            #region Corpo
            try
            {
                X509ExtensionEnumerator enumerator = certificate.Extensions.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    X509Extension extension = enumerator.Current;

                    if (extension.Oid.Value == "2.5.29.17" || extension.Oid.Value == "2.5.29.7")
                    {
                        string dados = extension.Format(true);

                        string numero = "";

                        System.Text.StringBuilder conver = new System.Text.StringBuilder();

                        // The 2.16.76.1.3.1 label is tested first, so it wins when an extension
                        // shows both labels.
                        if (dados.Contains("2.16.76.1.3.1"))
                        {
                            // The five characters after the label hold space-separated hex bytes,
                            // and the last non-blank one becomes the count; for example, "04 0b"
                            // gives 0x0b = 11.
                            string decimalQtBytes = dados.Substring(dados.IndexOf("2.16.76.1.3.1=") + "2.16.76.1.3.1=".Length, 5);

                            string[] decimalQtBytesHex = decimalQtBytes.Split(' ');

                            int qtBytesCPF = 0;

                            foreach (string itemHex in decimalQtBytesHex)
                            {
                                if (!string.IsNullOrWhiteSpace(itemHex))
                                {
                                    int conHex = Convert.ToInt32(itemHex, 16);

                                    qtBytesCPF = conHex;
                                };
                            };

                            // Each byte takes three characters (a space and two hex digits), so
                            // count × 3 characters are read after the five-character header. A
                            // count of 11 reads 33 characters, and the token "31" becomes the
                            // character '1'.
                            numero = dados.Substring(dados.IndexOf("2.16.76.1.3.1=") + "2.16.76.1.3.1=".Length + 5, qtBytesCPF * 3);

                            string[] numeroHex = numero.Split(' ');

                            foreach (string itemNumero in numeroHex)
                            {
                                if (!string.IsNullOrWhiteSpace(itemNumero))
                                {
                                    int conHex = Convert.ToInt32(itemNumero, 16);
                                    conver.Append((char)conHex);
                                };
                            };


                            return conver.ToString();

                        }
                        else if (dados.Contains("2.16.76.1.3.2"))
                        {
                            string decimalQtBytes = dados.Substring(dados.IndexOf("2.16.76.1.3.2=") + "2.16.76.1.3.2=".Length, 5);

                            string[] decimalQtBytesHex = decimalQtBytes.Split(' ');

                            int qtBytesCPF = 0;

                            foreach (string itemHex in decimalQtBytesHex)
                            {
                                if (!string.IsNullOrWhiteSpace(itemHex))
                                {
                                    int conHex = Convert.ToInt32(itemHex, 16);

                                    qtBytesCPF = conHex;
                                };
                            };

                            numero = dados.Substring(dados.IndexOf("2.16.76.1.3.2=") + "2.16.76.1.3.2=".Length + 5, qtBytesCPF * 3);

                            string[] numeroHex = numero.Split(' ');

                            foreach (string itemNumero in numeroHex)
                            {
                                if (!string.IsNullOrWhiteSpace(itemNumero))
                                {
                                    int conHex = Convert.ToInt32(itemNumero, 16);
                                    conver.Append((char)conHex);
                                };
                            };


                            return conver.ToString();
                        };
                    };
                };

                // Reached only when no extension with either OID has one of the two labels; an
                // extension with the OID but neither label lets the loop move on to the next
                // extension.
                throw new EvbeRen("Não foi possivel localizar o CPF/CNPJ do certificado", null, "O sistema não localizou as OIDs previstas pelo ITI (2.5.29.17 ou 2.5.29.7 para Nome Alternativo Para o Requerente, 2.16.76.1.3.3 para CNPJ e 2.16.76.1.3.1 para CPF)", "Verifique se é um certificado ICP-Brasil", "Se o erro persistir entre em contato com o Suporte técnico da Garnetix® através do telefone 5555-0100");
            }
            catch (EvbeRen Exc)
            {
                // EvbeRen raised above passes through, while any other exception is wrapped.
                throw Exc;
            }
            catch (Exception Exc)
            {

                throw new EvbeRen("Erro ao buscar o CPF/CNPJ do certificado.", Exc);
            };
            #endregion
        }

        /// <summary>
        /// Returns the text after the first "Nome RFC822=" label (Portuguese) or else "RFC822 Name="
        /// (English, Mono), up to the end of its line, or up to the end of the text.
        /// </summary>
        public static string GetEmail(this X509Certificate2 certificate)
        {
            #region Corpo
            try
            {
                X509ExtensionEnumerator enumerator = certificate.Extensions.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    X509Extension extension = enumerator.Current;

                    if (extension.Oid.Value == "2.5.29.17" || extension.Oid.Value == "2.5.29.7")
                    {
                        string dados = extension.Format(true);
                        // Without the Portuguese label the English one is tried, so the Contains
                        // test below decides whether this extension yields a result.
                        string rotulo = dados.Contains("Nome RFC822=") ? "Nome RFC822=" : "RFC822 Name=";
                        if (dados.Contains(rotulo))
                        {
                            string retorno = dados.Substring(dados.IndexOf(rotulo) + rotulo.Length);


                            if (retorno.Contains(Environment.NewLine))
                                return retorno.Substring(0, retorno.IndexOf(Environment.NewLine));

                            return retorno;    
                            
                        };
                    };
                };

                // The message texts here are the same ones the document lookups use.
                throw new EvbeRen("Não foi possivel localizar o CPF/CNPJ do certificado", null, "O sistema não localizou as OIDs previstas pelo ITI (2.5.29.17 ou 2.5.29.7 para Nome Alternativo Para o Requerente, 2.16.76.1.3.3 para CNPJ e 2.16.76.1.3.1 para CPF)", "Verifique se é um certificado ICP-Brasil", "Se o erro persistir entre em contato com o Suporte técnico da Garnetix® através do telefone 5555-0100");
            }
            catch (EvbeRen Exc)
            {
                throw Exc;
            }
            catch (Exception Exc)
            {

                throw new EvbeRen("Erro ao buscar o CPF/CNPJ do certificado.", Exc);
            };
            #endregion
        }

        /// <summary>
        /// Removes every space from the subject, splits it on commas and returns the sixth part
        /// without "S=". This depends on position: "CN=A, OU=B, OU=C, OU=D, O=E, S=SP, C=BR" gives
        /// "SP". It returns null for a null certificate, a blank subject, fewer than six parts, or
        /// a sixth part lacking "S=".
        /// </summary>
        public static string GetUFCNPJ(this X509Certificate2 certificate)
        {
            string retorno = null;
            #region Corpo
            try
            {
                if (certificate != null && !string.IsNullOrWhiteSpace(certificate.Subject))
                {
                    string[] infos = certificate.Subject.Replace(" ", "").Split(',');

                    if (infos != null && infos.Length > 5)
                    {
                        if (infos[5].Contains("S="))
                            retorno = infos[5].Replace("S=", "");
                    };
                };
            }
            catch (EvbeRen Exc)
            {
                throw Exc;
            }
            catch (Exception Exc)
            {
                throw new EvbeRen("Erro ao buscar a UF do certificado.", Exc);
            };
            #endregion

            return retorno;
        }


        /// <summary>
        /// Tries four labels in order within the first extension whose text has one. The two
        /// fourteen-character forms (the 2.16.76.1.3.3 label, then "CNPJ=" in any case) come before
        /// the two eleven-character forms. Text showing both kinds therefore yields the
        /// fourteen-character result.
        /// </summary>
        public static string GetDocumento(this X509Certificate2 certificate)
        {
            #region Corpo
            try
            {
                X509ExtensionEnumerator enumerator = certificate.Extensions.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    X509Extension extension = enumerator.Current;

                    if (extension.Oid.Value == "2.5.29.17" || extension.Oid.Value == "2.5.29.7")
                    {
                        string dados = extension.Format(true);

                        if (dados.Contains("2.16.76.1.3.3"))
                        {
                            // Skips five characters after the label and takes 42, which is
                            // fourteen three-character bytes. Removing " 3" drops the high hex
                            // digit of bytes 30–39 (ASCII digits), and the remaining spaces go, so
                            // " 31 38" becomes "18".
                            return dados.Substring(dados.IndexOf("2.16.76.1.3.3=") + "2.16.76.1.3.3=".Length + 5, 42).Replace(" 3", "").Replace(" ", "");
                        }
                        else if (dados.ToUpper().Contains("CNPJ="))
                        {
                            // The label is found in the upper-cased text, and that index is
                            // applied to the original text.
                            return dados.Substring(dados.ToUpper().IndexOf("CNPJ=") + "CNPJ=".Length + 5, 42).Replace(" 3", "").Replace(" ", "");
                        }
                        else if (dados.Contains("2.16.76.1.3.1"))
                        {
                            // Here 31 characters are skipped and 33 taken, eleven bytes reduced
                            // the same way to eleven characters.
                            return dados.Substring(dados.IndexOf("2.16.76.1.3.1=") + "2.16.76.1.3.1=".Length + 31, 33).Replace(" 3", "").Replace(" ", "");
                        }
                        else if (dados.ToUpper().Contains("ICP-BRASIL PESSOA FISICA="))
                        {
                            return dados.Substring(dados.ToUpper().IndexOf("ICP-BRASIL PESSOA FISICA=") + "ICP-BRASIL PESSOA FISICA=".Length + 31, 33).Replace(" 3", "").Replace(" ", "");
                        }  
                    };
                };

                throw new EvbeRen("Não foi possivel localizar o CPF/CNPJ do certificado", null, "O sistema não localizou as OIDs previstas pelo ITI (2.5.29.17 ou 2.5.29.7 para Nome Alternativo Para o Requerente, 2.16.76.1.3.3 para CNPJ e 2.16.76.1.3.1 para CPF)", "Verifique se é um certificado ICP-Brasil", "Se o erro persistir entre em contato com o Suporte técnico da Garnetix® através do telefone 5555-0100");
            }
            catch (EvbeRen Exc)
            {
                throw Exc;
            }
            catch (Exception Exc)
            {

                throw new EvbeRen("Erro ao buscar o CPF/CNPJ do certificado.", Exc);
            };
            #endregion
        }

    }
}
