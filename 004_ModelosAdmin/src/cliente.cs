/*
 * Client registration record exchanged through DataContract serialization. [DataMember] sits on
 * both the private fields and the public properties, so each field-backed value appears in the
 * contract twice: once under the field name (_nome) and once under the property name
 * (razaoSocial). The auto-properties inscricaoMunicipal, SimplesNacional, InscricaoEstadual and UF
 * appear only under their property names. Renaming a field or a property therefore changes the
 * serialized form that readers of this contract expect.
 */
using System;
using System.Runtime.Serialization;

namespace ModelosAdmin
{
    /// <summary>
    /// [Serializable] lets formatters such as BinaryFormatter write all fields, while
    /// [DataContract] makes DataContractSerializer write only members marked [DataMember].
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class cliente
    {
        [DataMember]
        private int _codCliente;
        [DataMember]
        private string _cnpj;
        [DataMember]
        private string _nome;
        [DataMember]
        private string _endereco;
        [DataMember]
        private string _bairro;
        [DataMember]
        private string _cep;
        [DataMember]
        private string _telefone;
        [DataMember]
        private string _nomeResponsavel;
        [DataMember]
        private string _Observacao;
        [DataMember]
        private bool _ExibirLogoInteiro;
        [DataMember]
        private string _eMail;
        [DataMember]
        private string _eMailAlternativo;
        [DataMember]
        private string _cpfResponsavel;
        [DataMember]
        private string _MunicipioIBGE;
        [DataMember]
        private string _CNAE;
        [DataMember]
        private string _NomeFantasia;
        [DataMember]
        private byte[] _logotipo;
        [DataMember]
        private string _DtInclusao;
        [DataMember]
        private int _ambienteEmissao;
        [DataMember]
        private int _ambienteEmissaoServico;
        [DataMember]
        private int _codSefaz;
        [DataMember]
        private int _codSefazCTe;
        [DataMember]
        private int _ambienteEmissaoCTe;

        [DataMember]
        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }

        [DataMember]
        public string cnpj
        {
            get { return _cnpj; }
            set { _cnpj = value; }
        }

        /// <summary>
        /// razaoSocial reads and writes the field _nome, so the contract carries the same text as
        /// both _nome and razaoSocial.
        /// </summary>
        [DataMember]
        public string razaoSocial
        {
            get { return _nome; }
            set { _nome = value; }
        }

        [DataMember]
        public string endereco
        {
            get { return _endereco; }
            set { _endereco = value; }
        }

        [DataMember]
        public string bairro
        {
            get { return _bairro; }
            set { _bairro = value; }
        }

        [DataMember]
        public string cep
        {
            get { return _cep; }
            set { _cep = value; }
        }

        [DataMember]
        public string telefone
        {
            get { return _telefone; }
            set { _telefone = value; }
        }

        [DataMember]
        public string nomeResponsavel
        {
            get { return _nomeResponsavel; }
            set { _nomeResponsavel = value; }
        }

        [DataMember]
        public string Observacao
        {
            get { return _Observacao; }
            set { _Observacao = value; }
        }

        [DataMember]
        public bool ExibirLogoInteiro
        {
            get { return _ExibirLogoInteiro; }
            set { _ExibirLogoInteiro = value; }
        }

        [DataMember]
        public string eMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }

        [DataMember]
        public string eMailAlternativo
        {
            get { return _eMailAlternativo; }
            set { _eMailAlternativo = value; }
        }

        [DataMember]
        public string cpfResponsavel
        {
            get { return _cpfResponsavel; }
            set { _cpfResponsavel = value; }
        }

        [DataMember]
        public string MunicipioIBGE
        {
            get { return _MunicipioIBGE; }
            set { _MunicipioIBGE = value; }
        }

        [DataMember]
        public string CNAE
        {
            get { return _CNAE; }
            set { _CNAE = value; }
        }

        [DataMember]
        public string NomeFantasia
        {
            get { return _NomeFantasia; }
            set { _NomeFantasia = value; }
        }

        [DataMember]
        public string inscricaoMunicipal
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the array reference passed in; the bytes are not copied, so a caller that later
        /// modifies its array changes this client's logo too.
        /// </summary>
        [DataMember]
        public byte[] logotipo 
        {
            get { return _logotipo; }
            set { _logotipo = value; }
        }

        /// <summary>
        /// DtInclusao is text, not DateTime, so its date format is whatever the writer put in.
        /// </summary>
        [DataMember]
        public string DtInclusao
        {
            get { return _DtInclusao; }
            set { _DtInclusao = value; }
        }

        /// <summary>
        /// ambienteEmissao, ambienteEmissaoServico and ambienteEmissaoCTe are separate ints with no
        /// range check here; unset values are 0.
        /// </summary>
        [DataMember]
        public int ambienteEmissao
        {
            get { return _ambienteEmissao; }
            set { _ambienteEmissao = value; }
        }

        [DataMember]
        public int ambienteEmissaoServico
        {
            get { return _ambienteEmissaoServico; }
            set { _ambienteEmissaoServico = value; }
        }


        /// <summary>
        /// codSefaz and codSefazCTe are stored independently, so a client can carry different
        /// values for the two; neither is checked against any sefaz entry here.
        /// </summary>
        [DataMember]
        public int codSefaz
        {
            get { return _codSefaz; }
            set { _codSefaz = value; }
        }

        [DataMember]
        public int codSefazCTe
        {
            get { return _codSefazCTe; }
            set { _codSefazCTe = value; }
        }

        [DataMember]
        public int ambienteEmissaoCTe
        {
            get { return _ambienteEmissaoCTe; }
            set { _ambienteEmissaoCTe = value; }
        }


        [DataMember]
        public bool SimplesNacional { get; set; }


        [DataMember]
        public string InscricaoEstadual { get; set; }

        /// <summary>
        /// UF is a string here, not an instance of the UF class in this namespace; nothing links it
        /// to UF.siglaUF or UF.codUF.
        /// </summary>
        [DataMember]
        public string UF { get; set; }
    }
}
