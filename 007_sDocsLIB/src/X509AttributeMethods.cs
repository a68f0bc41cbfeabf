/*
 * Declares getCAByDocAutorizado, which takes a CertificadoAtributoSW list and two document
 * strings. As written, it returns null for any input.
 */
using System;
using System.Collections.Generic;
using GarnetixPCA.Modelos.MSW;

namespace sDocsLIB
{
    public class X509AttributeMethods
    {
        public static CertificadoAtributoSW getCAByDocAutorizado(List<CertificadoAtributoSW> listaPCA, string documentoAutorizador, string docAutorizado)
        {
            try
            {                
                return null;
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }
    }
}
