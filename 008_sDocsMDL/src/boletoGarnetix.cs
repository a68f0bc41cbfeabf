/*
 * Holds the data for one boleto: Sacado name, document and address, product, protocol,
 * instructions, numbers, amount, due date and IP, plus an attribute-certificate code, an
 * InfoContrato, and Aplicacao and Vendedor strings. Nothing is validated or formatted here.
 */
using ModelosAdmin;
using System;

namespace sDocsMDL
{
    /// <summary>
    /// Classe utilizada para abstrair a criação do boleto para utilização no objeto em formato xml.
    /// Isto permite que o objeto gerado pela API seja tambem utilizado no objeto resultante do SOAP.
    /// Este objeto será transformado no XML ou no JSON que será enviado para uma empresa de cobrança.
    /// </summary>
    [Serializable]
    public class boletoGarnetix
    {
        /// <summary>
        /// Because the class is marked Serializable, formatters that walk fields store these
        /// private fields and the hidden fields behind the auto-properties, not the property names.
        /// </summary>
        private String _SacadoNome;
        private String _SacadoCPFCNPJ;
        private String _SacadoCep;
        private String _SacadoLogradouro;
        private String _SacadoNumero;
        private String _SacadoComplemento;
        private String _SacadoBairro;
        private String _SacadoCidade;
        private String _SacadoUf;
        private String _Produto;
        private String _Protocolo;
        private String _Instrucoes;
        private String _NossoNumero;
        /// <summary>
        /// Unset, Valor reads 0 and DataVencimento reads DateTime.MinValue.
        /// </summary>
        private double _Valor;
        private string _NumeroDocumento;
        private DateTime _DataVencimento;
        private string _IP;
        /// <summary>
        /// These four members are auto-properties, so they have no named fields above; infoContrato
        /// is a reference and stays null until set.
        /// </summary>
        public int codCertificadoAtributo { get; set; }
        public InfoContrato infoContrato { get; set; }
        public String Aplicacao { get; set; }
        public String Vendedor { get; set; }

        /// <summary>
        /// Each property below only reads or writes its field, so setting one has no side effects,
        /// and any string may be null or empty.
        /// </summary>
        public DateTime DataVencimento
        {
            get { return _DataVencimento; }
            set { _DataVencimento = value; }
        }
        public string NumeroDocumento
        {
            get { return _NumeroDocumento; }
            set { _NumeroDocumento = value; }
        }

        /// <summary>
        /// The Sacado group holds the name, CPF/CNPJ and address as separate strings; CEP, number
        /// and UF are text, so leading zeros and letters are kept as given.
        /// </summary>
        public String SacadoNome
        {
            get { return _SacadoNome; }
            set { _SacadoNome = value; }
        }
        public String SacadoCPFCNPJ
        {
            get { return _SacadoCPFCNPJ; }
            set { _SacadoCPFCNPJ = value; }
        }
        public String SacadoCep
        {
            get { return _SacadoCep; }
            set { _SacadoCep = value; }
        }
        public String SacadoLogradouro
        {
            get { return _SacadoLogradouro; }
            set { _SacadoLogradouro = value; }
        }
        public String SacadoNumero
        {
            get { return _SacadoNumero; }
            set { _SacadoNumero = value; }
        }
        public String SacadoComplemento
        {
            get { return _SacadoComplemento; }
            set { _SacadoComplemento = value; }
        }
        public String SacadoBairro
        {
            get { return _SacadoBairro; }
            set { _SacadoBairro = value; }
        }
        public String SacadoCidade
        {
            get { return _SacadoCidade; }
            set { _SacadoCidade = value; }
        }
        public String SacadoUf
        {
            get { return _SacadoUf; }
            set { _SacadoUf = value; }
        }
        public String Produto
        {
            get { return _Produto; }
            set { _Produto = value; }
        }
        public String Protocolo
        {
            get { return _Protocolo; }
            set { _Protocolo = value; }
        }
        public String Instrucoes
        {
            get { return _Instrucoes; }
            set { _Instrucoes = value; }
        }
        public String NossoNumero
        {
            get { return _NossoNumero; }
            set { _NossoNumero = value; }
        }
        public double Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
        /// <summary>
        /// IP is stored as text with no parsing, so any form is accepted as given.
        /// </summary>
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }
    }
}
