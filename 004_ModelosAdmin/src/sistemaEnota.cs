/*
 * Row for a system entry: key codSistemaEnota, codSchema, versao text and comentarios.
 * SistemaConfiguracao points to it through its own codSistemaEnota.
 */
namespace ModelosAdmin
{
    public class sistemaEnota
    {
        private int _codSistemaEnota;

        public int codSistemaEnota
        {
            get { return _codSistemaEnota; }
            set { _codSistemaEnota = value; }
        }
        private int _codSchema;

        public int codSchema
        {
            get { return _codSchema; }
            set { _codSchema = value; }
        }
        /// <summary>
        /// versao is a string, so any comparison of versions is text order unless parsed, e.g. "10"
        /// before "9".
        /// </summary>
        private string _versao;

        public string versao
        {
            get { return _versao; }
            set { _versao = value; }
        }
        private string _comentarios;

        public string comentarios
        {
            get { return _comentarios; }
            set { _comentarios = value; }
        }
    }
}
