/*
 * Holds the library version as a const, which referencing assemblies embed at compile time.
 */
namespace sDocsLIB
{
    public class Versao
    {
        public const int Numero = 63;
    }
}
