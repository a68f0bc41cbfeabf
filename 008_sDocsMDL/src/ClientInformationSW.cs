using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using EvdeMex;

namespace sDocsMDL
{
    /// <summary>
    /// Classe utilizada para capturar as informações de identificação do cliente do certificado digital
    /// sendo este por meio de cookie ou A3.
    /// </summary>
    public class ClientInformationSW
    {
        #region Constructors and Private Methods

        /// <summary>
        /// Empty constructor; every property stays at its default and can only be set inside the
        /// class.
        /// </summary>
        public ClientInformationSW()
        { }

        /// <summary>
        /// Método construtor da classe que recebe o objeto X509 de um certificado.
        /// </summary>
        /// <param name="certificate">objeto X509Certificate2 do certificado</param>
        public ClientInformationSW(X509Certificate2 certificate)
        {
            // Takes the first CN value of the subject, drops everything from the first colon
            // onward, then capitalises each word. If the subject has no CN, the name is empty.
            Nome = UpperCaseFirstWords(Parse(certificate.Subject, "CN", true)?.FirstOrDefault() ?? "");
            // The tax id is read by CspSW and not parsed from the subject here.
            CPFCNPJ = CspSW.GetCpfCnpjByCertificate(certificate);
            Expiration = certificate.NotAfter;
            Certificate = certificate;
        }

        /// <summary>
        /// Método que transforma todas as primeiras letras de cada palavra em maiúsculo e mantem o restante minuscula.
        /// </summary>
        /// <param name="value">string com a informação</param>
        /// <returns>string formatada</returns>
        private string UpperCaseFirstWords(string value)
        {
            // Lower-casing first means that "JOAO DA SILVA" comes out as "Joao Da Silva".
            value = value.ToLower();
            char[] array = value.ToCharArray();
            // Handle the first letter in the string.
            if (array.Length >= 1)
            {
                if (Char.IsLower(array[0]))
                {
                    array[0] = Char.ToUpper(array[0]);
                }
            }
            // Scan through the letters, checking for spaces.
            // ... Uppercase the lowercase letters following spaces.
            for (int i = 1; i < array.Length; i++)
            {
                // Only a space starts a new word, so a letter after a hyphen or an apostrophe
                // stays lower case.
                if (array[i - 1] == ' ')
                {
                    if (Char.IsLower(array[i]))
                    {
                        array[i] = Char.ToUpper(array[i]);
                    }
                }
            }
            return new string(array);
        }

        /// <summary>
        /// Método que quebra uma string recursivamente por um delimitador e devolve uma lista com as strings resultantes.
        /// </summary>
        /// <param name="data">string com o valor inicial</param>
        /// <param name="delimiter">string com o delimitador</param>
        /// <param name="removeDocument">bool que informa se deve remover o documento</param>
        /// <returns>Lista de strings com os valores obtidos</returns>
        private List<string> Parse(string data, string delimiter, bool removeDocument)
        {
            if (data == null) return null;
            // Adds the "=" so that "CN" matches "CN=" and not some other text that merely contains
            // those letters.
            if (!delimiter.EndsWith("=")) delimiter += "=";
            if (!data.Contains(delimiter)) return null;

            var parsed = new List<string>();

            int begin = data.IndexOf(delimiter) + delimiter.Length;
            // end is a length measured from begin. It is negative when no comma follows, and then
            // the rest of the string is taken.
            int end = data.IndexOf(',', begin) - begin;

            // A value that is empty right before a comma makes the whole result null, even when
            // later entries exist.
            if (end == 0) return null;

            if (end > 0)
            {
                parsed.Add(data.Substring(begin, end));
                // Recurses on the text after the comma to pick up repeated keys. That call always
                // passes true for removeDocument.
                var extra = Parse(data.Substring(begin + end), delimiter, true);
                if (extra != null) parsed.AddRange(extra);
            }
            else
            {
                parsed.Add(data.Substring(begin));
            }

            // In "NAME:12345678900" the part after the colon is cut off, which leaves "NAME".
            if (removeDocument)
            {
                for (int i = 0; i < parsed.Count; i++)
                {
                    if (parsed[i].Contains(":"))
                        parsed[i] = parsed[i].Substring(0, parsed[i].IndexOf(":"));
                }
            }
            return parsed;
        }

        #endregion

        /// <summary>
        /// Propriedade que representa o CPF do titular do certificado digital
        /// </summary>
        public string CPFCNPJ { get; private set; }

        /// <summary>
        /// Propriedade que representa o nome do titular do certificado digital
        /// </summary>
        public string Nome { get; private set; }

        /// <summary>
        /// Propriedade que representa a data de expiração da validade do certificado digital
        /// </summary>
        public DateTime Expiration { get; private set; }

        /// <summary>
        /// Propriedade que representa o X509 da informação do certificado do titular do mesmo
        /// </summary>
        public X509Certificate2 Certificate { get; private set; }
    }
}
