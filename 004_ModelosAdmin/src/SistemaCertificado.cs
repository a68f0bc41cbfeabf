/*
 * Holds a certificate record: an access-certificate code, the subject name and thumbprint as
 * strings, an active flag and a codSistemaEnota link. Each property only reads or writes its
 * private backing field, with no checks.
 */
namespace ModelosAdmin
{
    public class SistemaCertificado
    {
        private int _codCertificadoAcesso;
        public int codCertificadoAcesso
        {
            get { return _codCertificadoAcesso; }
            set { _codCertificadoAcesso = value; }
        }

        private string _subjectName;
        public string subjectName
        {
            get { return _subjectName; }
            set { _subjectName = value; }
        }

        private string _thumbPrint;
        public string thumbPrint
        {
            get { return _thumbPrint; }
            set { _thumbPrint = value; }
        }

        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        private bool _ativo;
        public bool ativo
        {
            get { return _ativo; }
            set { _ativo = value; }
        }

        private int _codSistemaEnota;
        public int codSistemaEnota
        {
            get { return _codSistemaEnota; }
            set { _codSistemaEnota = value; }
        }
    }
}
