/*
 * Report row per client contract: Indice, codCliente, CNPJ, Razao_Social, Numero_Contrato and
 * Data_Inclusao, followed by counts for NFe, CTe, NFSe, MDFe and NFCe. All counts and the date are
 * strings, so the producer formats them and nothing here sums or validates them.
 */
namespace ModelosAdmin
{
    public class relatorioContrato1
    {
        /// <summary>
        /// Indice is an int set by the list builder; nothing here keeps it unique or ordered.
        /// </summary>
        private int _Indice;

        public int Indice
        {
            get { return _Indice; }
            set { _Indice = value; }
        }

        private int _codCliente;

        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }

        private string _CNPJ;

        public string CNPJ
        {
            get { return _CNPJ; }
            set { _CNPJ = value; }
        }

        private string _Razao_Social;

        public string Razao_Social
        {
            get { return _Razao_Social; }
            set { _Razao_Social = value; }
        }

        private string _Numero_Contrato;

        public string Numero_Contrato
        {
            get { return _Numero_Contrato; }
            set { _Numero_Contrato = value; }
        }

        /// <summary>
        /// Data_Inclusao is text, unlike the DateTime DtInclusao in the rating classes.
        /// </summary>
        private string _Data_Inclusao;

        public string Data_Inclusao
        {
            get { return _Data_Inclusao; }
            set { _Data_Inclusao = value; }
        }

        /// <summary>
        /// Each public count name drops the Emissao part of its field name (Qtde_NFe over
        /// _Qtde_EmissaoNFe), so bind or map by the property names.
        /// </summary>
        private string _Qtde_EmissaoNFe;

        public string Qtde_NFe
        {
            get { return _Qtde_EmissaoNFe; }
            set { _Qtde_EmissaoNFe = value; }
        }

        private string _Qtde_EmissaoCTe;

        public string Qtde_CTe
        {
            get { return _Qtde_EmissaoCTe; }
            set { _Qtde_EmissaoCTe = value; }
        }

        private string _Qtde_EmissaoNFSe;

        public string Qtde_NFSe
        {
            get { return _Qtde_EmissaoNFSe; }
            set { _Qtde_EmissaoNFSe = value; }
        }

        private string _Qtde_EmissaoMDFe;

        public string Qtde_MDFe
        {
            get { return _Qtde_EmissaoMDFe; }
            set { _Qtde_EmissaoMDFe = value; }
        }

        private string _Qtde_EmissaoNFCe;

        public string Qtde_NFCe
        {
            get { return _Qtde_EmissaoNFCe; }
            set { _Qtde_EmissaoNFCe = value; }
        }
    }
}
