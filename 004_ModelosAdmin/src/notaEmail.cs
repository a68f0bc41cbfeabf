/*
 * Auto-property record for a note to e-mail: CodDoc, Numero, CodVerificacao, CpfCnpj, and a
 * DataInclusao that reads DateTime.MinValue if unset.
 */
using System;

namespace ModelosAdmin
{
    public class notaEmail
    {
        public int CodDoc { get; set; }
        public string Numero { get; set; }
        public string CodVerificacao { get; set; }
        public string CpfCnpj { get; set; }
        public DateTime DataInclusao { get; set; }
    }
}
