/*
 * Display row for a note listing. Every member, including codNFe, Numero, Valor and Vencimento, is
 * a string, so values arrive preformatted and no number or date is checked here.
 */
namespace ModelosAdmin
{
    public class listaNota
    {
        private string _codNFe;

        public string codNFe
        {
            get { return _codNFe; }
            set { _codNFe = value; }
        }
        private string _serie;

        public string Serie
        {
            get { return _serie; }
            set { _serie = value; }
        }
        private string _numero;

        public string Numero                
        {
            get { return _numero; }
            set { _numero = value; }
        }
        private string _destinatario;

        public string Destinatario
        {
            get { return _destinatario; }
            set { _destinatario = value; }
        }
        private string _cnpj;

        public string Cnpj
        {
            get { return _cnpj; }
            set { _cnpj = value; }
        }
        /// <summary>
        /// Valor as text keeps whatever decimal separator the producer used, and sorting it gives
        /// text order, e.g. "10" before "9".
        /// </summary>
        private string _valor;

        public string Valor
        {
            get { return _valor; }
            set { _valor = value; }
        }
        private string _nossoNumero;

        public string NossoNumero
        {
            get { return _nossoNumero; }
            set { _nossoNumero = value; }
        }
        private string _vencimento;

        public string Vencimento
        {
            get { return _vencimento; }
            set { _vencimento = value; }
        }
    }
}
