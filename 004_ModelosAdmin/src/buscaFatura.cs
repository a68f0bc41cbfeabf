/*
 * Invoice search parameters: a recipient code, a date range, an Ambiente value and String_Conexao,
 * all carried together in one object.
 */
namespace ModelosAdmin
{
    public class buscaFatura
    {
        private int _codigoDestinatarioNFe;

        public int CodDestinatarioNFe
        {
            get { return _codigoDestinatarioNFe; }
            set { _codigoDestinatarioNFe = value; }
        }

        /// <summary>
        /// DataInicio and DataFinal are strings, so neither their format nor their order is checked
        /// here; the consumer parses them.
        /// </summary>
        private string _dtInicio;
        public string DataInicio
        {
            get { return _dtInicio; }
            set { _dtInicio = value; }
        }

        private string _dtFinal;
        public string DataFinal
        {
            get { return _dtFinal; }
            set { _dtFinal = value; }
        }

        private string _ambiente;
        public string Ambiente
        {
            get { return _ambiente; }
            set { _ambiente = value; }
        }

        /// <summary>
        /// String_Conexao travels with the search object, so anything that logs or serializes a
        /// buscaFatura also carries it.
        /// </summary>
        private string _String_Conexao;

        public string String_Conexao
        {
            get { return _String_Conexao; }
            set { _String_Conexao = value; }
        }

    }
}
