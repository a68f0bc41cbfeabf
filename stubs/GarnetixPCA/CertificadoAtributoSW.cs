// Stand-in for the PCA models assembly (GarnetixPCA.Modelos), which is not to be had: only the
// type that sDocsLIB.X509AttributeMethods names, as a list element; nothing reads its members.
namespace GarnetixPCA.Modelos.MSW
{
    public class CertificadoAtributoSW
    {
    }
}
