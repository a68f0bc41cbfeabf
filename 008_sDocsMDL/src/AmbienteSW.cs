/*
 * Holds per-environment settings as plain properties with no logic: numeric ids, flags, an origin
 * URL, body CSS text, a logo both as a string and as Base64, and a company name.
 */
namespace sDocsMDL
{
    public class AmbienteSW
    {
        public int IdAmbiente { get; set; }
        public string UrlOrigem { get; set; }
        public bool IndMasculino { get; set; }
        public string Logo { get; set; }
        public bool IndCompraCreditos { get; set; }
        public bool IndGarnetix { get; set; }
        public string BodyCSS { get; set; }
        public string Empresa { get; set; }
        public int CodEmail { get; set; }
        public int CodTemplate { get; set; }
        public string LogoBase64 { get; set; }
    }
}
