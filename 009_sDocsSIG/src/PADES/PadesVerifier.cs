/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace sDocsSIG.PADES
{
    class PadesVerifier
    {
        public PadesVerifier()
        {

        }
    }
}
