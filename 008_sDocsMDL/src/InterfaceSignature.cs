/*
 * Shapes a signature view: the nested InterfaceDocument and InterfaceRequisicao classes hold
 * document and request fields, and DtAssinatura is nullable, so it stays null until a date is set.
 */
using System;

namespace sDocsMDL
{
    public class InterfaceSignature
    {
        public InterfaceDocument Documento { get; set; }
        public InterfaceRequisicao Requisicao { get; set; }
        public DateTime? DtAssinatura { get; set; }

        public class InterfaceDocument
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public string Workspace { get; set; }
        }
        public class InterfaceRequisicao
        {
            public int Id { get; set; }
            public string Titulo { get; set; }
            public string Descricao { get; set; }
            public string NomeRequerente { get; set; }
            /// <summary>
            /// Unlike DtAssinatura this date is not nullable, so an unset value reads as
            /// DateTime.MinValue.
            /// </summary>
            public DateTime DtRequisicao { get; set; }
        }
    }
}
