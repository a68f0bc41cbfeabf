/*
 * Holds a file title, a description and a local-storage flag.
 */
namespace sDocsMDL
{
    public class PosicionamentoAssing
    {
        public bool ArmazenamentoLocal { get; set; }
        public string TituloArquivo { get; set; }
        public string Descricao { get; set; }
    }
}
