/*
 * Normalizes a thumbprint by removing spaces, trimming edge whitespace and upper-casing, so " ab
 * cd " becomes "ABCD". Null or blank input is returned unchanged.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace sDocsLIB
{
    public static class X509
    {
        public static string formatarThumbprint (string thumbprint)
        {
            if (!String.IsNullOrWhiteSpace(thumbprint))
            {
                thumbprint = thumbprint.Replace(" ", "");
                thumbprint = thumbprint.Trim();
                thumbprint = thumbprint.ToUpper();
            }
            return thumbprint;
        }
    }
}
