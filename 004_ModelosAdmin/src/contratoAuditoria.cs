/*
 * Holds one audit entry for a contract: log codes for the user and the contract, the contract
 * number, situation and billing as text, an AdesaoPaga flag, the user's name, and the operation
 * with its timestamp. All properties are plain pass-throughs, so every value is whatever the
 * caller set.
 */
using System;

namespace ModelosAdmin
{
    public class contratoAuditoria
    {
        private int _codLogUsuario;
        public int codLogUsuario
        {
            get { return _codLogUsuario; }
            set { _codLogUsuario = value; }
        }

        private int _codLogContrato;
        public int codLogContrato
        {
            get { return _codLogContrato; }
            set { _codLogContrato = value; }
        }

        private string _numero;
        public string Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        /// <summary>
        /// Situacao and Cobranca are strings, not the contratoSituacao or cobrancaSituacao enums,
        /// so any text fits.
        /// </summary>
        private string _Situacao;
        public string Situacao
        {
            get { return _Situacao; }
            set { _Situacao = value; }
        }

        private string _Cobranca;
        public string Cobranca
        {
            get { return _Cobranca; }
            set { _Cobranca = value; }
        }

        /// <summary>
        /// False by default.
        /// </summary>
        private bool _AdesaoPaga;
        public bool AdesaoPaga
        {
            get { return _AdesaoPaga; }
            set { _AdesaoPaga = value; }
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
    }
}
