/*
 * A user belonging to a client (codCliente), with a role, a certificate thumbprint, a base64
 * signature string, a validity date and an administrador flag.
 */
using System;

namespace ModelosAdmin
{
    public class usuariosCliente
    {
        private int _codUsuariosCliente;

        public int codUsuariosCliente
        {
            get { return _codUsuariosCliente; }
            set { _codUsuariosCliente = value; }
        }

        private int _codCliente;

        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }
        private string _nome;

        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        private string _funcao;

        public string funcao
        {
            get { return _funcao; }
            set { _funcao = value; }
        }

        private string _thumbprint;

        public string thumbprint
        {
            get { return _thumbprint; }
            set { _thumbprint = value; }
        }

        /// <summary>
        /// Kept as the base64 text itself; decoding to bytes is left to whoever reads it.
        /// </summary>
        private string _assinaturaBase64;

        public string assinaturaBase64
        {
            get { return _assinaturaBase64; }
            set { _assinaturaBase64 = value; }
        }

        /// <summary>
        /// DateTime, so an unset validity is DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DataValidade;

        public DateTime DataValidade
        {
            get { return _DataValidade; }
            set { _DataValidade = value; }
        }

        /// <summary>
        /// Defaults to false, so a user is not an administrator unless set explicitly.
        /// </summary>
        private bool _administrador;

        public bool administrador
        {
            get { return _administrador; }
            set { _administrador = value; }
        }
        
    }
}
