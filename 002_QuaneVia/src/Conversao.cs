using System;
using System.Globalization;

namespace QuaneVia
{
    public class Conversao
    {
        /// <summary>
        /// Converte a string de data no formato dd/MM/yyyy em DateTime.
        /// </summary>
        /// <param name="strData">string de data no formato dd/MM/yyyy</param>
        /// <returns>Data convertida</returns>
        public static DateTime StringToDateTime(string strData)
        {
            return DateTime.Parse(strData, new CultureInfo("pt-BR"));
        }
    }
}
