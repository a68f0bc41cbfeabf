/*
 * Holds one audit entry for a contract plan: log codes for the user and the plan, product and
 * billing as text, the user's name, the operation with its timestamp, and two amounts. Properties
 * only pass values to private fields; none is parsed or checked.
 */
using System;

namespace ModelosAdmin
{
    public class contratoplanoAuditoria
    {
        private int _codLogUsuario;
        public int codLogUsuario
        {
            get { return _codLogUsuario; }
            set { _codLogUsuario = value; }
        }

        private int _codLogContratoPlano;
        public int codLogContratoPlano
        {
            get { return _codLogContratoPlano; }
            set { _codLogContratoPlano = value; }
        }

        private string _Produto;
        public string Produto
        {
            get { return _Produto; }
            set { _Produto = value; }
        }

        private string _Cobranca;
        public string Cobranca
        {
            get { return _Cobranca; }
            set { _Cobranca = value; }
        }

        private string _usuarioNome;
        public string UsuarioNome
        {
            get { return _usuarioNome; }
            set { _usuarioNome = value; }
        }

        private string _operacao;
        public string Operacao
        {
            get { return _operacao; }
            set { _operacao = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _dtoperacao;
        public DateTime DataOperacao
        {
            get { return _dtoperacao; }
            set { _dtoperacao = value; }
        }

        /// <summary>
        /// Valor and ValorExcedente are strings, so no numeric format, rounding or culture is
        /// applied here; a caller comparing or summing them must parse them first.
        /// </summary>
        private string _Valor;
        public string Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }

        private string _ValorExcedente;
        public string ValorExcedente
        {
            get { return _ValorExcedente; }
            set { _ValorExcedente = value; }
        }
    }
}
