/*
 * Plain mutable settings object with backing-field properties and no logic. It holds
 * codSistemaEnota, restore file path and name, ContratoModelo and ContratoGerado text, the
 * diacobranca window, diavencimentoboleto, aliquotaissqn and three e-mail strings. It has no
 * serialization attributes and checks no values, so callers must validate ranges and formats.
 */
namespace ModelosAdmin
{
    public class SistemaConfiguracao
    {
        private int _codSistemaConfiguracao;

        public int codSistemaConfiguracao
        {
            get { return _codSistemaConfiguracao; }
            set { _codSistemaConfiguracao = value; }
        }

        private int _codSistemaEnota;

        public int codSistemaEnota
        {
            get { return _codSistemaEnota; }
            set { _codSistemaEnota = value; }
        }

        /// <summary>
        /// The path and the file name are kept in separate strings, and this class never combines
        /// them.
        /// </summary>
        private string _CaminhoARQRestore;
        public string CaminhoARQRestore
        {
            get { return _CaminhoARQRestore; }
            set { _CaminhoARQRestore = value; }
        }
        private string _NomeArqRestore;
        public string NomeArqRestore
        {
            get { return _NomeArqRestore; }
            set { _NomeArqRestore = value; }
        }
        private string _ContratoModelo;
        public string ContratoModelo
        {
            get { return _ContratoModelo; }
            set { _ContratoModelo = value; }
        }
        private string _ContratoGerado;
        public string ContratoGerado
        {
            get { return _ContratoGerado; }
            set { _ContratoGerado = value; }
        }
        /// <summary>
        /// diacobrancainicio and diacobrancafinal are independent ints. Nothing here keeps inicio
        /// at or below final, or either of them inside a month, so a reader must check both.
        /// </summary>
        private int _diacobrancainicio;

        public int diacobrancainicio
        {
            get { return _diacobrancainicio; }
            set { _diacobrancainicio = value; }
        }
        private int _diacobrancafinal;

        public int diacobrancafinal
        {
            get { return _diacobrancafinal; }
            set { _diacobrancafinal = value; }
        }
        /// <summary>
        /// An int field starts at 0, so a day that was never set reaches callers as 0.
        /// </summary>
        private int _diavencimentoboleto;

        public int diavencimentoboleto
        {
            get { return _diavencimentoboleto; }
            set { _diavencimentoboleto = value; }
        }
        /// <summary>
        /// aliquotaissqn is a double and reads 0.0 when never set.
        /// </summary>
        private double _aliquotaissqn;

        public double aliquotaissqn
        {
            get { return _aliquotaissqn; }
            set { _aliquotaissqn = value; }
        }
        #region EmailEnvio
        /// <summary>
        /// emailenvio and emailcopia sit in the EmailEnvio region and emailrelatorio sits outside
        /// it. All three are plain strings, null until assigned, and none has a format check.
        /// </summary>
        private string _emailenvio;

        public string emailenvio
        {
            get { return _emailenvio; }
            set { _emailenvio = value; }
        }
        private string _emailcopia;

        public string emailcopia
        {
            get { return _emailcopia; }
            set { _emailcopia = value; }
        }
        #endregion
        private string _emailrelatorio;

        public string emailrelatorio
        {
            get { return _emailrelatorio; }
            set { _emailrelatorio = value; }
        }

    }
}
