/*
 * Normalizes form input and checks Brazilian identification numbers and other codes through static
 * methods that share no state and need no call order. The text helpers turn blank input into an
 * empty string or null according to the obrigatorio flag; otherwise they strip mask characters and
 * trim. The document checks strip punctuation, rebuild the check digits from weighted digit sums
 * and compare them with the digits given. isCpfCnpj and isCeiCnpj pick isCpf, isCei or isCnpj by
 * input length, and isIE applies a separate checksum rule per state code. Some methods catch
 * exceptions and answer false, while others, such as isCpf, isIE and isEanGtin, let exceptions,
 * for example from a null argument, reach the caller.
 */
using System;
using System.Linq;

namespace QuaneVia
{
    /// <summary>
    /// Has only static methods and no fields, so instances carry nothing and each method can be
    /// called on its own.
    /// </summary>
    public class Validacao
    {
        #region [ Textbox / Multiline ]

        /// <summary>
        /// Verifica se o valor passado é vazio e se deve substituir por nulo, caso contrário fazer trim no mesmo e retorná-lo
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="obrigatorio"></param>
        /// <returns></returns>
        public static string isTextBox(string valor, bool obrigatorio)
        {
            // Null, empty and whitespace-only input all count as blank. Blank input gives
            // string.Empty when obrigatorio is true and null when it is false; any other value
            // comes back trimmed. For example "  abc " gives "abc", and "   " with obrigatorio
            // false gives null.
            return string.IsNullOrWhiteSpace(valor) ?
                        obrigatorio ? string.Empty : null
                        : valor.Trim();
        }

        /// <summary>
        /// Paraa Campo Textbox decimal tem que formatar o campo da seguinte forma: 1.100,00 para 1100.00
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="obrigatorio"></param>
        /// <returns></returns>
        public static string isTextBoxDecimal(string valor, bool obrigatorio)
        {
            // Every '.' is removed before each ',' becomes '.', and that order keeps the decimal
            // separator: "1.100,00" becomes "1100,00" and then "1100.00". Swapping the two Replace
            // calls would erase the decimal point as well. A dot is always read as a thousands
            // separator, so "1.5" comes back as "15". Blank input follows the same empty-or-null
            // rule as isTextBox.
            return string.IsNullOrWhiteSpace(valor) ?
                        obrigatorio ? string.Empty : null
                        : valor.Replace(".", "").Replace(",", ".").Trim();
        }

        /// <summary>
        /// Paraa Campo IE deve-se retirar a máscara
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="obrigatorio"></param>
        /// <returns></returns>
        public static string isTextBoxIE(string valor, bool obrigatorio)
        {
            // Removes every '/', '\' and '.', then trims the ends. Hyphens and inner spaces stay
            // in the result, so "12.345/678-9" becomes "12345678-9". Blank input follows the same
            // empty-or-null rule as isTextBox.
            return string.IsNullOrWhiteSpace(valor) ?
                        obrigatorio ? string.Empty : null
                        : valor.Replace("/", "").Replace("\\", "").Replace(".", "").Trim();
        }

        #endregion

        #region [ CPF/CNPJ/CEI/CTE ]

        /// <summary>
        /// Validação por Cpf
        /// </summary>
        /// <param name="Cpf"></param>
        /// <returns></returns>
        public static bool isCpf(string Cpf)
        {
            // Only '.' and '-' are stripped; spaces or other characters stay and make the length
            // test or the digit parse fail. A null Cpf throws NullReferenceException here, because
            // this method has no try block.
            string auxCpf = Cpf.Replace(".", "");
            auxCpf = auxCpf.Replace("-", "");

            // Nine base digits plus two check digits; any other length after stripping is rejected
            // before parsing.
            if (auxCpf.Length != 11)
                return false;

            // Checks whether all eleven digits equal the first one. Such strings pass the
            // arithmetic below: for 11111111111 the first sum is 54, 54 % 11 = 10 and 11 - 10 = 1,
            // which matches, so they have to be rejected here.
            bool valido = true;
            for (int j = 1; j < 11 & valido; j++)
                if (auxCpf[j] != auxCpf[0])
                    valido = false;
            
            // 12345678909 also satisfies both check digits (first sum 210, remainder 1, digit 0;
            // second sum 255, remainder 2, digit 9), so only this explicit comparison rejects it.
            if (valido || auxCpf == "12345678909")
                return false;

            int[] numeros = new int[11];

            // int.Parse throws FormatException on any non-digit character. The exception leaves
            // this method, and isCpfCnpj turns it into false.
            for (int i = 0; i < 11; i++)
                numeros[i] = int.Parse(auxCpf[i].ToString());

            int soma = 0;

            // The first check digit weighs the nine base digits by 10 down to 2. For
            // 529.982.247-25 the sum is 5*10 + 2*9 + 9*8 + 9*7 + 8*6 + 2*5 + 2*4 + 4*3 + 7*2 =
            // 295.
            for (int i = 0; i < 9; i++)
                soma += (10 - i) * numeros[i];

            int resultado = soma % 11;

            // A remainder of 0 or 1 requires digit 0; otherwise the digit must be 11 minus the
            // remainder. In the example 295 % 11 = 9 and 11 - 9 = 2, which matches the tenth
            // digit.
            if (resultado == 1 || resultado == 0)
            {
                if (numeros[9] != 0)
                    return false;
            }
            else if (numeros[9] != 11 - resultado)
                return false;

            soma = 0;
            // The second check digit weighs the first ten digits, first check digit included, by
            // 11 down to 2. For the same CPF the sum is 347, 347 % 11 = 6 and 11 - 6 = 5, which
            // matches the last digit.
            for (int i = 0; i < 10; i++)
                soma += (11 - i) * numeros[i];

            resultado = soma % 11;

            if (resultado == 1 || resultado == 0)
            {
                if (numeros[10] != 0)
                    return false;
            }
            else
                if (numeros[10] != 11 - resultado)
                return false;

            // Reached only when both check digits match.
            return true;
        }

        /// <summary>
        /// The length is taken from the string as given, before isCpf or isCnpj strip any
        /// punctuation. 11 characters go to isCpf, 14 to isCnpj, and any other length yields false.
        /// </summary>
        public static bool isCpfCnpj(string documento)
        {
            try
            {
                if (documento.Length == 11)
                    return isCpf(documento);
                else if (documento.Length == 14)
                    return isCnpj(documento);
                else
                    return false;
            }
            catch
            {
                // Turns any exception into false, including NullReferenceException for a null
                // documento and FormatException from isCpf on a non-digit character.
                return false;
            }
        }

        /// <summary>
        /// Dispatches on the length of the string as given: 12 characters go to isCei, 14 to
        /// isCnpj, and any other length yields false.
        /// </summary>
        public static bool isCeiCnpj(string documento)
        {
            try
            {
                if (documento.Length == 12)
                    return isCei(documento);
                else if (documento.Length == 14)
                    return isCnpj(documento);
                else
                    return false;
            }
            catch
            {
                // Covers the NullReferenceException from a null documento, as well as anything the
                // called checks throw.
                return false;
            }
        }

        public static bool isCei(string cei)
        {
            try
            {
                // Null and empty input are rejected before Trim, which would throw on null.
                if (String.IsNullOrEmpty(cei))
                    return false;

                // Removing '.' and '-' lets masked input reach the 12-digit length test.
                cei = cei.Trim();
                cei = cei.Replace(".", "").Replace("-", "");

                if (cei.Length != 12)
                    return false;

                // Eleven weights, one per base digit. The twelfth character is the check digit,
                // read separately below.
                string multiplicador1 = "74185216374";

                int soma = 0;
                // Each of the eleven digits is multiplied by its weight in multiplicador1.
                for (int i = 1; i < 12; i++)
                {
                    // Convert.ToInt32 throws FormatException on a non-digit character such as '/'.
                    // The catch below turns that into false.
                    int mult = Convert.ToInt32(multiplicador1.Substring(i - 1, 1));
                    int num = Convert.ToInt32(cei.Substring(i - 1, 1));
                    soma += mult * num;
                }

                // Adds the tens part and the units digit of the sum, then keeps the units digit of
                // that result. For a sum of 123, dezena is 12 and unidade is 3, giving 15 and then
                // unidade 5, so the expected check digit is (10 - 5) % 10 = 5.
                int dezena = soma / 10;
                int unidade = soma - ((soma / 10) * 10);
                soma = dezena + unidade;
                unidade = soma - ((soma / 10) * 10);
                // The given check digit is the twelfth character.
                int dv = Convert.ToInt32(cei.Substring(11, 1));

                // When unidade is 0 the expected digit is 0, not 10.
                int digitoVerificadorResultante = (10 - unidade) % 10;
                return dv == digitoVerificadorResultante;
            }
            catch
            {
                // Any parse or index failure counts as an invalid CEI.
                return false;
            }
        }

        /// <summary>
        /// Validação por Cnpj
        /// </summary>
        /// <param name="Cnpj"></param>
        /// <returns></returns>
        public static bool isCnpj(string Cnpj)
        {
            // Replace runs before the try block, so a null Cnpj throws NullReferenceException to
            // the caller instead of returning false. Only '.', '/' and '-' are removed.
            string auxCnpj = Cnpj.Replace(".", "");
            auxCnpj = auxCnpj.Replace("/", "");
            auxCnpj = auxCnpj.Replace("-", "");

            int[] cnpj, soma, resultado;
            int i;
            // One weight string serves both check digits. The first uses characters 1 to 12
            // (5,4,3,2,9,8,7,6,5,4,3,2) over the twelve base digits. The second uses characters 0
            // to 12 (6,5,4,3,2,9,8,7,6,5,4,3,2) over the base digits plus the first check digit.
            string multiplicador = "6543298765432";
            cnpj = new int[14];
            soma = new int[2];
            soma[0] = 0;
            soma[1] = 0;
            resultado = new int[2];
            resultado[0] = 0;
            resultado[1] = 0;
            bool[] ok = new bool[2];
            ok[0] = false;
            ok[1] = false;
            try
            {
                // Both sums are built in one pass over 14 positions. Fewer than 14 characters make
                // Substring throw, and a non-digit makes int.Parse throw; the catch turns both
                // into false. Characters past the fourteenth are never read.
                for (i = 0; i < 14; i++)
                {
                    cnpj[i] = int.Parse(auxCnpj.Substring(i, 1));
                    if (i < 12)
                        soma[0] += cnpj[i] * int.Parse(multiplicador.Substring(i + 1, 1));
                    // The second sum uses the first check digit as given in the input. If that
                    // digit is wrong, ok[0] is already false.
                    if (i < 13)
                        soma[1] += cnpj[i] * int.Parse(multiplicador.Substring(i, 1));
                }
                for (i = 0; i < 2; i++)
                {
                    // For each digit a remainder of 0 or 1 requires 0, otherwise 11 minus the
                    // remainder. For 11.222.333/0001-81 the first sum is 102, 102 % 11 = 3 and 11
                    // - 3 = 8; the second sum is 120, 120 % 11 = 10 and 11 - 10 = 1.
                    resultado[i] = soma[i] % 11;
                    if ((resultado[i] == 0) || (resultado[i] == 1))
                        ok[i] = (cnpj[12 + i] == 0);
                    else
                        ok[i] = (cnpj[12 + i] == 11 - resultado[i]);
                }
                // Valid only when both digits match.
                return (ok[0] && ok[1]);
            }
            catch
            {
                return false;
            }
        }

        #endregion
        #region [ Titulo Eleitor ]

        /// <summary>
        /// Valida o título de eleitor (12 Dígitos) retorna True para os titulos válidos e False 
        /// para os inválidos
        /// </summary>
        /// <param name="titulo">String com o número do título (12 Carecteres)</param>
        /// <returns>Retorna ( true )para os titulos válidos e ( false ) para os inválidos</returns>
        public static bool isTituloEleitor(string titulo)
        {
            // Exceptions from a null titulo, or from strings too short to index, are caught below
            // and reported as invalid.
            try
            {
                // Auxiliares
                int pesoD1 = 0;
                // Strings longer than 12 characters are rejected. Shorter ones fail when an index
                // such as codigo[9] runs past the end, so in effect exactly 12 characters are
                // checked. Digits are read as the character code minus 48, the code of '0'; a
                // non-digit character is not rejected and simply turns into some other number.
                int pesoD2 = 0;

                //Tamanho do título de eleitor
                if (titulo.Length > 12)
                    return false;

                //Valor padrão de campo
                if (titulo.Equals("000000000000"))
                    return false;

                //tamanho do titulo de eleitor
                int tam_titulo = titulo.Length;

                //armazena o dígito verificador dos títulos
                char[] digitoVerificador = titulo.Substring(tam_titulo - 2, 2).ToCharArray();

                //Guarda o MM (versão 1 e versão 2) do título de eleitor passado
                string codMM = titulo.Substring(tam_titulo - 4, 2);

                //tira o ultimo digito de verificação
                char[] codigo = titulo.Substring(0, tam_titulo - 2).ToCharArray();
                // The two characters before the check digits choose a rule. When they are "01" or
                // "02", a remainder of 0 yields check digit 1 instead of 0, for both digits.
                bool precisaSomarUm = (codMM == "01" || codMM == "02");

                //calcula o 1º dígito de verificação
                pesoD1 = 
                    ((codigo[0] - 48) * 9) + ((codigo[1] - 48) * 8) + ((codigo[2] - 48) * 7) +
                    ((codigo[3] - 48) * 6) + ((codigo[4] - 48) * 5) + ((codigo[5] - 48) * 4) +
                    ((codigo[6] - 48) * 3) + ((codigo[7] - 48) * 2);

                // pesoD1 first holds the weighted sum of the first eight digits, weights 9 down to
                // 2, and is then replaced by the digit itself. For 004356870906 the sum is 4*7 +
                // 3*6 + 5*5 + 6*4 + 8*3 + 7*2 = 133.
                int resto = pesoD1 % 11;

                // A remainder of 0 gives 1 or 0 depending on precisaSomarUm, a remainder of 1
                // gives 0, and any other remainder r gives 11 - r. In the example 133 % 11 = 1, so
                // the first digit is 0.
                if (resto == 0)
                {
                    if (precisaSomarUm)
                        pesoD1 = 1;
                    else
                        pesoD1 = 0;
                } 
                else
                {
                    if (resto == 1)
                        pesoD1 = 0;
                    else
                        pesoD1 = 11 - resto;
                }
                // The second digit weighs the ninth and tenth digits by 4 and 3 and adds the
                // computed first digit times 2, not the first digit from the input. In the example
                // 0*4 + 9*3 + 0*2 = 27, 27 % 11 = 5 and 11 - 5 = 6. The pair before the check
                // digits is "09", so the special rule does not apply and 004356870906 is valid.
                pesoD2 = ((codigo[8] - 48) * 4) + ((codigo[9] - 48) * 3) + (pesoD1 * 2);

                resto = pesoD2 % 11;

                // Uses the same remainder rules as the first digit.
                if (resto == 0)
                {
                    if (precisaSomarUm)
                        pesoD2 = 1;
                    else
                        pesoD2 = 0;
                }
                else
                {
                    if (resto == 1)
                        pesoD2 = 0;
                     else
                         pesoD2 = 11 - resto;
                }

                //compara os 2 Dígitos Calculados com os obtidos a partir da string
                if (digitoVerificador[0] - 48 == pesoD1)
                    if (digitoVerificador[1] - 48 == pesoD2)
                        return true;

                // Reached when either computed digit differs from the input.
                return false;
            }
            catch
            {
                // Any exception counts as an invalid title.
                return false;
            }
        }
        #endregion

        #region [ Validação de Objeto ]


        /// <summary>
        /// Returns objItem itself when at least one readable public property, other than enum and
        /// bool ones, holds a non-null value. Otherwise it returns null, and a null objItem also
        /// gives null. A value-type property such as an int always yields a boxed value, so that
        /// property alone makes the object count as filled.
        /// </summary>
        public static object isNullAtributosObjeto(object objItem)
        {
            if (objItem != null && objItem.GetType() != null)
            {
                System.Reflection.PropertyInfo[] properties = objItem.GetType().GetProperties();

                foreach (var item in properties)
                {
                    // The type is matched by its simple name, so bool is skipped but bool?, whose
                    // type name is "Nullable`1", is checked like any other property. An object
                    // whose only set properties are enums or bools therefore comes back as null.
                    if (!item.PropertyType.IsEnum && item.PropertyType.Name.ToLower() != "boolean")
                    {
                        if (item.CanRead)
                        {
                            if (item.GetValue(objItem, null) != null)
                            {
                                // Returns on the first qualifying value; the remaining properties
                                // are not read.
                                return objItem;
                            }
                        }
                    }
                }
            }

            // Also reached for objects with no public properties.
            return null;
        }

        #endregion

        #region [ IE ]
        /// <summary>
        /// Validar IE de todos estados brasileiros
        /// </summary>
        /// <param name="strIE"></param>
        /// <param name="strUF"></param>
        /// <returns></returns>
        public static bool isIE(string strIE, string strUF)
        {
            // bValido becomes true only in a branch whose rebuilt number matches. A state code
            // with no case falls through the switch, and the method returns false.
            bool bValido = false;
            string strIEBase, strIEAux;
            string strIEDig;
            int intN;
            int intDZN;
            int intN1;
            int intxy;
            string strDigito;


            int intSoma = 0;
            strIEBase = "";
            strIEAux = "";


            // "ISENTO" in any letter case, with surrounding spaces, is accepted for every state
            // before any digit is checked. A null strIE throws NullReferenceException here.
            if (strIE.Trim().ToUpper() == "ISENTO")
            {
                return true;
            }


            //Verificando se tem alguma letra (o P inicial do produtor rural de SP é aceito)
            foreach (char c in strIE)
            {
                // Any letter rejects the value, with one exception: under SP an uppercase 'P' is
                // allowed when the last 'P' of the trimmed value sits at index 0, so it must be
                // the only 'P' and must come first. A lowercase 'p' is always rejected.
                if (char.IsLetter(c) && !(c == 'P' && strUF.ToUpper() == "SP" && strIE.Trim().LastIndexOf('P') == 0))
                {
                    return false;
                }
            }

            //Retirando letras e caracteres especiais
            for (intN = 1; intN <= strIE.Trim().Length; intN++)
            {
                // Only digits and 'P' are copied into strIEAux, so punctuation such as '.', '-'
                // and '/' is dropped. Leading and trailing spaces are left out.
                if (("0123456789P".IndexOf(strIE.Trim().Substring(intN - 1, 1), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0) { strIEAux = strIEAux + strIE.Trim().Substring(intN - 1, 1); }
            }

            string value = strUF.ToUpper();

            // The state code is matched in upper case. Each case pads strIEAux with zeros to a
            // fixed length so the checksum loops can read every position. It then rebuilds the
            // number from its base digits plus computed check digits and compares the result with
            // strIEAux. The rebuilt string has the state's fixed length, so input that is shorter
            // or longer fails the comparison.
            switch (value)
            {

                // Nine digits that start with "01" and whose third and fourth digits are not "00".
                // The check digit weighs the first eight digits by 9 down to 2; a remainder below
                // 2 gives 0, and any other remainder r gives 11 - r.
                case "AC":
                    //1ro DV-AC:
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);
                    if ((strIEBase.Substring(0, 2) == "01") && (strIEBase.Substring(2, 2) != "00"))
                    {
                        intSoma = 0;
                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;

                        // Substring(Length - 1) keeps only the last character of the digit text.
                        // Here the value is already 0 to 9, so the call changes nothing.
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }
                    }

                    break;

                // Nine digits starting with "24". The weighted sum (weights 9 down to 2) is
                // multiplied by 10, and its remainder mod 11 is the check digit itself, with 10
                // mapped to 0.
                case "AL":
                    //2do DV-AL 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);
                    if (strIEBase.Substring(0, 2) == "24")
                    {
                        intSoma = 0;
                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }
                        intSoma = intSoma * 10;
                        intDZN = intSoma % 11;

                        strDigito = (intDZN == 10 ? "0" : System.Convert.ToString(intDZN)).Substring((intDZN == 10 ? "0" : System.Convert.ToString(intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }
                    }

                    break;

                // No prefix is required. A weighted sum below 11 gives 11 minus the sum, and only
                // the last character is kept, so a sum of 0 gives "1" and a sum of 1 gives "0".
                // Larger sums use the rule that a remainder below 2 gives 0, otherwise 11 - r.
                case "AM":
                    //3ro DV-AM 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);


                    intSoma = 0;
                    for (intN = 1; intN <= 8; intN++)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                        intSoma = intSoma + intN1;
                    }

                    if (intSoma < 11)
                    {
                        strDigito = System.Convert.ToString(11 - intSoma).Substring(System.Convert.ToString(11 - intSoma).Length - 1);
                    }
                    else
                    {
                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    }



                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // Nine digits starting with "03". The first eight digits, read as a number, choose
                // two adjustments: intxs is added to the weighted sum, and intxa replaces a
                // computed value of 11. Numbers below 3000001 match no range and leave both at 0.
                case "AP":
                    //4ro DV-AP 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);
                    var intxs = 0;
                    var intxa = 0;

                    if (strIEBase.Substring(0, 2) == "03")
                    {
                        //A esquerda do DV
                        intxy = int.Parse(strIEBase.Substring(0, 8));

                        if ((intxy >= 3000001) && (intxy <= 3017000))
                        {
                            intxs = 5;
                            intxa = 0;
                        }
                        else if ((intxy >= 3017001) && (intxy <= 3019022))
                        {
                            intxs = 9;
                            intxa = 1;
                        }
                        else if (intxy >= 3019023)
                        {
                            intxs = 0;
                            intxa = 0;
                        }

                        intSoma = 0;
                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        // For 03012345 the number 3012345 falls in the first range, so intxs is 5.
                        // The weighted sum 0*9 + 3*8 + 0*7 + 1*6 + 2*5 + 3*4 + 4*3 + 5*2 = 74
                        // becomes 79, 79 % 11 = 2 and 11 - 2 = 9, so 030123459 is valid.
                        intDZN = intSoma + intxs;
                        intDZN = 11 - (intDZN % 11);

                        // A result of 10 becomes 0, and 11 becomes intxa, which is 1 only in the
                        // middle range.
                        if (intDZN == 10)
                        {
                            intDZN = 0;
                        }
                        else if (intDZN == 11)
                        {
                            intDZN = intxa;
                        }

                        strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);

                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);
                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }
                    }




                    break;

                // Eight digits. A first digit of 0, 1, 2, 3, 4, 5 or 8 selects the modulo-10 rule;
                // a first digit of 6, 7 or 9 selects the modulo-11 rule.
                case "BA":
                    //5ro DV-BA
                    strIEBase = (strIEAux.Trim() + "00000000").Substring(0, 8);

                    if (("0123458".IndexOf(strIEBase.Substring(0, 1), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0)
                    {

                        intSoma = 0;
                        // The digit computed first belongs at the last position. It weighs the six
                        // base digits by 7 down to 2, and modulo 10 gives 0 for remainder 0, else
                        // 10 - r.
                        for (intN = 1; intN <= 6; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (8 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 10;
                        strDigito = (intDZN == 0 ? "0" : System.Convert.ToString(10 - intDZN)).Substring((intDZN == 0 ? "0" : System.Convert.ToString(10 - intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 6) + strDigito);


                        // The second pass weighs the six base digits plus that last-position digit
                        // by 8 down to 2. Its result belongs at the seventh position.
                        intSoma = 0;
                        for (intN = 1; intN <= 7; intN++)
                        {
                            intN1 = int.Parse(strIEDig.Substring(intN - 1, 1)) * (9 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 10;
                        strDigito = (intDZN == 0 ? "0" : System.Convert.ToString(10 - intDZN)).Substring((intDZN == 0 ? "0" : System.Convert.ToString(10 - intDZN)).Length - 1);
                    }
                    else
                    {
                        // Same two passes with modulo 11, where a remainder below 2 gives 0 and
                        // any other r gives 11 - r.
                        intSoma = 0;
                        for (intN = 1; intN <= 6; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (8 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 6) + strDigito);


                        intSoma = 0;
                        for (intN = 1; intN <= 7; intN++)
                        {
                            intN1 = int.Parse(strIEDig.Substring(intN - 1, 1)) * (9 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    }

                    // Puts the digits in place: six base digits, then the second-pass digit, then
                    // the first-pass digit taken from the seventh character of strIEDig.
                    strIEDig = (strIEBase.Substring(0, 6) + strDigito + strIEDig.Substring(6, 1));
                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }


                    break;

                // Nine digits with no prefix test and weights 9 down to 2. The digit is 11 - r,
                // and results of 10 and 11 both become 0.
                case "CE":
                    //6to DV-CE 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    intSoma = 0;
                    for (intN = 1; intN <= 8; intN++)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                        intSoma = intSoma + intN1;
                    }

                    intDZN = intSoma % 11;
                    intDZN = 11 - intDZN;

                    if (intDZN > 9)
                    {
                        intDZN = 0;
                    }

                    strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // Thirteen digits starting with "073". Weights run 2, 3, up to 9 from the
                // rightmost digit being summed and then wrap back to 2. The first pass covers 11
                // digits and the second pass covers 12.
                case "DF":
                    //7mo DV-DF 
                    strIEBase = (strIEAux.Trim() + "0000000000000").Substring(0, 13);

                    if (strIEBase.Substring(0, 3) == "073")
                    {
                        intxs = 2;
                        intSoma = 0;

                        for (intN = 11; intN >= 1; intN += -1)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                            intSoma = intSoma + intN1;
                            intxs++;

                            if (intxs > 9)
                            {
                                intxs = 2;
                            }
                        }

                        // A remainder below 2 gives 0, otherwise 11 - r. The second digit below
                        // uses the same rule.
                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 11) + strDigito);


                        intxs = 2;
                        intSoma = 0;

                        // This pass reads strIEDig, which holds the first digit just computed, so
                        // a wrong first digit fails the final comparison.
                        for (intN = 12; intN >= 1; intN += -1)
                        {
                            intN1 = int.Parse(strIEDig.Substring(intN - 1, 1)) * intxs;
                            intSoma = intSoma + intN1;
                            intxs++;

                            if (intxs > 9)
                            {
                                intxs = 2;
                            }
                        }

                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        strIEDig = (strIEDig + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }

                    }

                    break;

                // Nine digits with no prefix test. Weights run 9 down to 2; a remainder below 2
                // gives 0, else 11 - r.
                case "ES":
                    //8vo DV-ES 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    intSoma = 0;
                    for (intN = 1; intN <= 8; intN++)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                        intSoma = intSoma + intN1;
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                case "GO":
                    //9no DV-GO 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    // Nine digits whose first two are 10, 11 or 15. The search looks inside
                    // "10,11,15", but strIEAux holds only digits in this case, so only those three
                    // pairs can match.
                    if (("10,11,15".IndexOf(strIEBase.Substring(0, 2), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0)
                    {

                        intSoma = 0;
                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;
                        // A remainder of 0 gives 0. A remainder of 1 gives 1 only when the first
                        // eight digits, read as a number, lie between 10103105 and 10119997, and 0
                        // otherwise. Any other r gives 11 - r.
                        if (intDZN == 0)
                        {
                            strDigito = "0";
                        }
                        else if (intDZN == 1)
                        {
                            intxs = int.Parse(strIEBase.Substring(0, 8));

                            if ((intxs >= 10103105) && (intxs <= 10119997))
                            {
                                strDigito = "1".Substring("1".Length - 1);
                            }
                            else
                            {
                                strDigito = "0".Substring("0".Length - 1);
                            }
                        }
                        else
                        {
                            strDigito = System.Convert.ToString(11 - intDZN).Substring(System.Convert.ToString(11 - intDZN).Length - 1);
                        }


                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);
                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }

                    }

                    break;

                case "MA":
                    //10mo DV-MA 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    // Nine digits starting with "12", with weights 9 down to 2 and the
                    // remainder-below-2 rule.
                    if (strIEBase.Substring(0, 2) == "12")
                    {
                        intSoma = 0;

                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }
                    }

                    break;

                // Eleven digits: ten base digits weighted 2 to 9 from the right, wrapping to 2,
                // and one check digit under the remainder-below-2 rule.
                case "MT":
                    //11mo DV-MT 
                    strIEBase = (strIEAux.Trim() + "0000000000").Substring(0, 10);

                    intxs = 2;
                    intSoma = 0;

                    for (intN = 10; intN >= 1; intN += -1)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                        intSoma = intSoma + intN1;
                        intxs++;

                        if (intxs > 9)
                        {
                            intxs = 2;
                        }
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 10) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                case "MS":
                    //12do DV-MS 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    // Nine digits starting with "28", with weights 9 down to 2 and the
                    // remainder-below-2 rule.
                    if (strIEBase.Substring(0, 2) == "28")
                    {
                        intSoma = 0;

                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }

                    }

                    break;

                case "MG":
                    //13vo DV-MG 
                    strIEBase = (strIEAux.Trim() + "0000000000000").Substring(0, 13);
                    // Thirteen digits: 11 base digits and two check digits. For the first check
                    // digit a "0" is inserted after the third digit, giving 12 digits weighted 1,
                    // 2, 1, 2 from the left.
                    strIEDig = (strIEBase.Substring(0, 3) + "0" + strIEBase.Substring(3, 8));
                    intxs = 2;

                    // intSoma is not reset in this case. It still holds 0 from its declaration,
                    // because no other case runs before this one.
                    for (intN = 1; intN <= 12; intN++)
                    {
                        intN1 = int.Parse(strIEDig.Substring(intN - 1, 1));
                        intxs = (intxs == 2 ? 1 : 2);
                        intN1 = intN1 * intxs;

                        if (intN1 > 9)
                        {
                            // Two-digit products have their two digits added: 12 gives 1 + 2 = 3.
                            strDigito = string.Format("{0:00}", intN1);
                            intN1 = int.Parse(strDigito.Substring(0, 1)) + int.Parse(strDigito.Substring(strDigito.Length - 1));
                        }

                        intSoma = intSoma + intN1;
                    }

                    intN1 = intSoma;

                    // The sum is raised to the next multiple of ten; the first check digit is what
                    // was added.
                    while (string.Format("{0:000}", intN1).Substring(string.Format("{0:000}", intN1).Length - 1) != "0")
                    {
                        intN1 = intN1 + 1;
                    }

                    // The first check digit is the amount added to reach the next multiple of ten.
                    // A sum of 47 climbs to 50, giving 3, and a sum already ending in 0 gives 0.
                    strDigito = string.Format("{0:00}", (intN1 - intSoma)).Substring(string.Format("{0:00}", (intN1 - intSoma)).Length - 1);
                    // The second pass drops the inserted zero. It runs over the 11 base digits
                    // plus the first check digit, with weights 2 up to 11 from the right that then
                    // wrap, and the remainder-below-2 rule.
                    strIEDig = (strIEBase.Substring(0, 11) + strDigito);
                    intSoma = 0;
                    intxs = 2;

                    for (intN = 12; intN >= 1; intN += -1)
                    {
                        intN1 = int.Parse(strIEDig.Substring(intN - 1, 1));
                        intN1 = intN1 * intxs;

                        intSoma = intSoma + intN1;
                        intxs++;

                        if (intxs > 11)
                        {
                            intxs = 2;
                        }
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig = strIEDig + strDigito;

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                case "PA":
                    //14to DV-PA 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    // Nine digits starting with "15", with weights 9 down to 2 and the
                    // remainder-below-2 rule.
                    if (strIEBase.Substring(0, 2) == "15")
                    {
                        intSoma = 0;

                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }

                    }

                    break;

                // Nine digits with no prefix test, computed like CE: 11 - r, with 10 and 11
                // becoming 0.
                case "PB":
                    //15to DV-PB 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    intSoma = 0;
                    for (intN = 1; intN <= 8; intN++)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                        intSoma = intSoma + intN1;
                    }

                    intDZN = intSoma % 11;
                    intDZN = 11 - intDZN;

                    if (intDZN > 9)
                    {
                        intDZN = 0;
                    }

                    strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // Fourteen digits: 13 base digits weighted 2 to 9 from the right, wrapping.
                case "PE":
                    //16to DV-PE 
                    strIEBase = (strIEAux.Trim() + "00000000000000").Substring(0, 14);

                    intxs = 2;
                    intSoma = 0;

                    for (intN = 13; intN >= 1; intN += -1)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                        intSoma = intSoma + intN1;
                        intxs++;

                        if (intxs > 9)
                        {
                            intxs = 2;
                        }
                    }

                    intDZN = intSoma % 11;
                    intDZN = 11 - intDZN;

                    // Subtracting 10 turns 10 into 0 and 11 into 1, unlike CE, where both become
                    // 0.
                    if (intDZN > 9)
                    {
                        intDZN = intDZN - 10;
                    }

                    strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 13) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // Nine digits with no prefix test, weights 9 down to 2, remainder below 2 gives 0.
                case "PI":
                    //17mo DV-PI 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    intSoma = 0;
                    for (intN = 1; intN <= 8; intN++)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                        intSoma = intSoma + intN1;
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // Ten digits. Both check digits use weights 2 to 7 from the right, wrapping to 2:
                // the first covers the eight base digits, and the second covers those plus the
                // first check digit.
                case "PR":
                    //18vo DV-PR 
                    strIEBase = (strIEAux.Trim() + "0000000000").Substring(0, 10);

                    intxs = 2;
                    intSoma = 0;

                    for (intN = 8; intN >= 1; intN += -1)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                        intSoma = intSoma + intN1;
                        intxs++;

                        if (intxs > 7)
                        {
                            intxs = 2;
                        }
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    intxs = 2;
                    intSoma = 0;

                    for (intN = 9; intN >= 1; intN += -1)
                    {
                        intN1 = int.Parse(strIEDig.Substring(intN - 1, 1)) * intxs;
                        intSoma = intSoma + intN1;
                        intxs++;

                        if (intxs > 7)
                        {
                            intxs = 2;
                        }
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig += strDigito;

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // Eight digits. The seven base digits are weighted 2 to 7 from the right, and the
                // wrap gives the leftmost digit weight 2 again; a remainder below 2 gives 0.
                case "RJ":
                    //19no DV-RJ 
                    strIEBase = (strIEAux.Trim() + "00000000").Substring(0, 8);

                    intxs = 2;
                    intSoma = 0;

                    for (intN = 7; intN >= 1; intN += -1)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                        intSoma = intSoma + intN1;
                        intxs++;

                        if (intxs > 7)
                        {
                            intxs = 2;
                        }
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 7) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                case "RN":
                    //20mo DV-RN 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    // Nine digits starting with "20". The weighted sum times 10 is taken mod 11,
                    // and a remainder of 10 gives 0.
                    if (strIEBase.Substring(0, 2) == "20")
                    {
                        intSoma = 0;

                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }


                        intSoma = intSoma * 10;
                        intDZN = intSoma % 11;

                        if (intDZN > 9)
                        {
                            strDigito = "0".Substring("0".Length - 1);
                        }
                        else
                        {
                            strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                        }


                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }

                    }

                    break;

                // Nine digits, but only the fourth to eighth enter the sum, weighted 6 down to 2.
                // The first three are not summed but are still compared as part of the rebuilt
                // string. The digit is 11 - r, with 10 and 11 becoming 0 and 1.
                case "RO":
                    //21ro DV-RO 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    strDigito = strIEBase.Substring(3, 5);

                    intSoma = 0;

                    for (intN = 1; intN <= 5; intN++)
                    {
                        intN1 = int.Parse(strDigito.Substring(intN - 1, 1)) * (7 - intN);
                        intSoma = intSoma + intN1;
                    }

                    intDZN = intSoma % 11;
                    intDZN = 11 - intDZN;

                    if (intDZN > 9)
                    {
                        intDZN = intDZN - 10;
                    }

                    strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }


                    break;

                case "RR":
                    //22do DV-RR 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    // Nine digits starting with "24". Weights run 9 down to 2, and the check digit
                    // is the remainder mod 9.
                    if (strIEBase.Substring(0, 2) == "24")
                    {

                        intSoma = 0;

                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 9;
                        strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }

                    }

                    break;

                case "RS":
                    //23ro DV-RS
                    strIEBase = (strIEAux.Trim() + "0000000000").Substring(0, 10);
                    // Ten digits whose first three, read as a number, must lie between 1 and 467.
                    // Nine base digits are weighted 2 to 9 from the right, wrapping, and results
                    // of 10 and 11 become 0.
                    intxy = int.Parse(strIEBase.Substring(0, 3));
                    intxs = 2;

                    if (intxy > 0 && intxy < 468)
                    {
                        intSoma = 0;

                        for (intN = 9; intN >= 1; intN += -1)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                            intSoma = intSoma + intN1;
                            intxs++;

                            if (intxs > 9)
                            {
                                intxs = 2;
                            }
                        }

                        intDZN = intSoma % 11;
                        intDZN = 11 - intDZN;

                        if (intDZN > 9)
                        {
                            intDZN = 0;
                        }

                        strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                        strIEDig = (strIEBase.Substring(0, 9) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }
                    }


                    break;

                // Nine digits with no prefix test, weights 9 down to 2, remainder below 2 gives 0.
                case "SC":
                    //24to DV-SC 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    intSoma = 0;
                    for (intN = 1; intN <= 8; intN++)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                        intSoma = intSoma + intN1;
                    }

                    intDZN = intSoma % 11;
                    strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // Nine digits with no prefix test, computed like CE: 11 - r, with 10 and 11
                // becoming 0.
                case "SE":
                    //25to DV-SE 
                    strIEBase = (strIEAux.Trim() + "000000000").Substring(0, 9);

                    intSoma = 0;
                    for (intN = 1; intN <= 8; intN++)
                    {
                        intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * (10 - intN);
                        intSoma = intSoma + intN1;
                    }

                    intDZN = intSoma % 11;
                    intDZN = 11 - intDZN;

                    if (intDZN > 9)
                    {
                        intDZN = 0;
                    }

                    strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                    strIEDig = (strIEBase.Substring(0, 8) + strDigito);

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                // A first character 'P' selects the format of P, eight digits, a check digit and
                // three more digits. An empty strIEAux makes Substring(0, 1) throw
                // ArgumentOutOfRangeException.
                case "SP":
                    //26to DV-SP
                    if (strIEAux.Substring(0, 1) == "P")
                    {
                        strIEBase = (strIEAux.Trim() + "0000000000000").Substring(0, 13);
                        strIEDig = (strIEBase.Substring(1, 8));
                        // The weight sequence skips 2 and 9, giving 1,3,4,5,6,7,8,10 over the
                        // eight digits after the P. The remainder mod 11 is the digit, and only
                        // its last character is kept, so a remainder of 10 becomes 0.
                        intxs = 1;
                        intSoma = 0;
                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN, 1)) * intxs;
                            intSoma = intSoma + intN1;
                            intxs++;
                            if (intxs == 2) { intxs = 3; }
                            if (intxs == 9) { intxs = 10; }
                        }

                        intDZN = intSoma % 11;
                        strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                        // Only the digit after the eighth is computed; the three trailing digits
                        // are copied from the input and not checked.
                        strIEDig = (strIEBase.Substring(0, 9) + strDigito + strIEBase.Substring(10, 3));

                    }
                    else
                    {
                        // Otherwise twelve digits, where the ninth and twelfth are check digits.
                        strIEBase = (strIEAux.Trim() + "000000000000").Substring(0, 12);

                        intSoma = 0;
                        intxs = 1;
                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                            intSoma = intSoma + intN1;
                            intxs++;
                            if (intxs == 2) { intxs = 3; }
                            if (intxs == 9) { intxs = 10; }
                        }

                        intDZN = intSoma % 11;
                        strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                        // The rebuilt string keeps the input's tenth and eleventh digits after the
                        // computed ninth.
                        strIEDig = (strIEBase.Substring(0, 8) + strDigito + strIEBase.Substring(9, 2));

                        intSoma = 0;
                        intxs = 2;

                        // The second check digit weighs the first eleven characters of strIEBase
                        // by 2 up to 10 from the right, wrapping. It reads the ninth digit from
                        // the input; a wrong ninth digit already fails through the first check.
                        // The last character of the remainder is the digit, so 10 gives 0.
                        for (intN = 11; intN >= 1; intN += -1)
                        {
                            intN1 = int.Parse(strIEBase.Substring(intN - 1, 1)) * intxs;
                            intSoma = intSoma + intN1;
                            intxs++;

                            if (intxs > 10)
                            {
                                intxs = 2;
                            }
                        }

                        intDZN = intSoma % 11;
                        strDigito = System.Convert.ToString(intDZN).Substring(System.Convert.ToString(intDZN).Length - 1);
                        strIEDig = strIEDig + strDigito;
                    }

                    if (strIEDig == strIEAux)
                    {
                        bValido = true;
                    }

                    break;

                case "TO":
                    //27mo DV-TO 
                    strIEBase = (strIEAux.Trim() + "00000000000").Substring(0, 11);

                    // Eleven digits whose third and fourth are 01, 02, 03 or 99. That pair is left
                    // out of the sum: digits 1 to 2 and 5 to 10 are weighted 9 down to 2, and a
                    // remainder below 2 gives 0, else 11 - r.
                    if (("01,02,03,99".IndexOf(strIEBase.Substring(2, 2), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0)
                    {
                        strIEDig = (strIEBase.Substring(0, 2) + strIEBase.Substring(4, 6));

                        intSoma = 0;

                        for (intN = 1; intN <= 8; intN++)
                        {
                            intN1 = int.Parse(strIEDig.Substring(intN - 1, 1)) * (10 - intN);
                            intSoma = intSoma + intN1;
                        }

                        intDZN = intSoma % 11;
                        strDigito = (intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Substring((intDZN < 2 ? "0" : System.Convert.ToString(11 - intDZN)).Length - 1);
                        // The rebuilt string keeps all ten input digits, including the skipped
                        // pair, ahead of the check digit.
                        strIEDig = (strIEBase.Substring(0, 10) + strDigito);

                        if (strIEDig == strIEAux)
                        {
                            bValido = true;
                        }
                    }

                    break;
            }

            return bValido;
        }

        #endregion
        #region [ Datas ]

        /// <summary>
        /// Verifica se a string passada é uma data válida
        /// </summary>
        /// <param name="strData">string de data no formato dd/MM/yyyy</param>
        /// <returns></returns>
        public static bool isDateTime(string strData)
        {
            try
            {
                // DateTime.Parse without a format provider reads the text by the current culture,
                // so dd/MM/yyyy is accepted only where that culture orders dates this way. Null or
                // unparseable text ends in the catch and returns false.
                DateTime d = DateTime.Parse(strData);
                return true;
            }
            catch
            {
                return false;
            }
            
        }

        /// <summary>
        /// Verifica se a primeira data passada é maior ou igual à segunda
        /// </summary>
        /// <param name="strData">string de data no formato dd/MM/yyyy</param>
        /// <param name="strDataMinima">string de data no formato dd/MM/yyyy</param>
        /// <returns></returns>
        public static bool isDateTime(string strData, string strDataMinima)
        {
            // Both strings must parse first, and only then are they compared through
            // Conversao.StringToDateTime. The result is true unless the first date is earlier, so
            // equal dates pass.
            if (Validacao.isDateTime(strData) && Validacao.isDateTime(strDataMinima))
            {
                if (DateTime.Compare(Conversao.StringToDateTime(strData), Conversao.StringToDateTime(strDataMinima)) != -1)
                {
                    return true;
                }
            }

            // Also reached when either string does not parse.
            return false;

        }






        #endregion

        #region [ Caracter ]

        /// <summary>
        /// Verifica se a string passada possui apenas numeros
        /// </summary>
        /// <param name="strValor">string que deseja verificar se é inteiro e positivo</param>
        /// <returns></returns>
        public static bool isInteiroPositivo(string strValor)
        {
            // [^0-9] matches any character that is not an ASCII digit, so "-5" and "1,5" are
            // rejected. An empty string contains no such character and returns true. A null
            // strValor makes IsMatch throw ArgumentNullException.
            System.Text.RegularExpressions.Regex objNaoNumeroPositivoRegex = new System.Text.RegularExpressions.Regex("[^0-9]");
            return (!objNaoNumeroPositivoRegex.IsMatch(strValor));
        }

        /// <summary>
        /// Verifica se a string contem algum numero (de 0 a 9)
        /// </summary>
        /// <param name="strValor">string que deseja verificar se é um numero</param>
        /// <returns></returns>
        public static bool isNumero(string strValor)
        {
            // True as soon as one character is numeric. Char.IsNumber also accepts Unicode numeric
            // characters outside 0 to 9. A null strValor makes Where throw ArgumentNullException.
            if (strValor.Where(c => Char.IsNumber(c)).Count() > 0) return true;
            else return false;
        }

        #endregion

        #region [ E-Mail ]
        /// <summary>
        /// Valida o E-mail
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        public static bool isEmail(string Email)
        {
            // The local part must start with a letter or digit, followed by letters, digits, '_',
            // '.' or '-'; the domain is alphanumeric runs joined by single '.' or '-' and must end
            // in a dot plus at least two letters. Only ASCII letters and digits are accepted, so
            // any other character rejects the address. No group can match the same text in two
            // ways, so a long address that fails does not backtrack without end. A null Email
            // makes IsMatch throw ArgumentNullException.
            System.Text.RegularExpressions.Regex objRegex = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9][_\.\-a-zA-Z0-9]*@[A-Za-z0-9]+([\.\-][a-zA-Z0-9]+)*\.[A-Za-z]{2,}$");

            return objRegex.IsMatch(Email);
        }

        #endregion

        #region [ EAN ]

        public static bool isEanGtin(string code)
        {

            // Any non-digit character returns false before parsing. A null code makes Replace
            // throw ArgumentNullException.
            System.Text.RegularExpressions.Regex objNaoNumeroPositivoRegex = new System.Text.RegularExpressions.Regex("[^0-9]");
            if (code != objNaoNumeroPositivoRegex.Replace(code, ""))
            {
                return false;
            }


            // Pads 8, 12 and 13 digit codes with zeros on the left to 14 digits. Leading zeros add
            // nothing to the sum, and the padding lines the weights up from the right, so every
            // length is checked by the same code. Any other length, including empty, returns
            // false.
            switch (code.Length)
            {
                case 8:
                    code = ("000000" + code);
                    break;
                case 12:
                    code = ("00" + code);
                    break;
                case 13:
                    code = ("0" + code);
                    break;
                case 14:
                    break;
                default:
                    return false;
            }


            int[] temp = new int[13];
            // Positions 0 to 12 are weighted 3, 1, 3 and so on from the left. After padding to 14
            // digits, the digit next to the check digit always gets weight 3.
            temp[0] = int.Parse(code[0].ToString()) * 3;
            temp[1] = int.Parse(code[1].ToString());
            temp[2] = int.Parse(code[2].ToString()) * 3;
            temp[3] = int.Parse(code[3].ToString());
            temp[4] = int.Parse(code[4].ToString()) * 3;
            temp[5] = int.Parse(code[5].ToString());
            temp[6] = int.Parse(code[6].ToString()) * 3;
            temp[7] = int.Parse(code[7].ToString());
            temp[8] = int.Parse(code[8].ToString()) * 3;
            temp[9] = int.Parse(code[9].ToString());
            temp[10] = int.Parse(code[10].ToString()) * 3;
            temp[11] = int.Parse(code[11].ToString());
            temp[12] = int.Parse(code[12].ToString()) * 3;
            int sum = (temp[0] + temp[1] + temp[2] + temp[3] + temp[4] + temp[5] + temp[6] + temp[7] + temp[8] + temp[9] + temp[10] + temp[11] + temp[12]);
            // The outer % 10 turns a sum ending in 0 into check digit 0 rather than 10. For
            // 4006381333931, padded to 04006381333931, the sum is 89, 89 % 10 = 9 and 10 - 9 = 1,
            // which matches the last digit.
            int resultado = ((10 - (sum % 10)) % 10);
            int verificador = int.Parse(code[13].ToString());
            return (resultado == verificador);
        }


        #endregion

    }
}
