/*
 * Builds inputs for the signing tests and reads their results: a minimal PDF of any page count, a
 * framed PNG, the output of the pdfsig command for a PDF, the OIDs of the signed attributes in its
 * last signature, and the count of signatures pdfsig calls valid. AssinaturasValidas relies on
 * Pdfsig, so that count needs pdfsig on the path.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Backend.Tests
{
    /// <summary>Documents for the signing tests, and pdfsig's verdict on a signed PDF.</summary>
    public static class Documentos
    {
        /// <summary>A plain PDF (classic xref table) with one line of text on each page.</summary>
        public static byte[] Pdf(int paginas = 1)
        {
            // Objects are numbered from 1 in list order: catalog 1, page tree 2, font 3, then page
            // i at 4 + 2i with its content at 5 + 2i; with two pages the kids are 4 and 6 and the
            // contents 5 and 7.
            List<string> objetos = new List<string>
            {
                "<</Type/Catalog/Pages 2 0 R>>",
                "<</Type/Pages/Count " + paginas + "/Kids[" + string.Join(" ", Enumerable.Range(0, paginas).Select(i => (4 + 2 * i) + " 0 R")) + "]>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica>>",
            };
            for (int i = 0; i < paginas; i++)
            {
                string texto = "BT /F1 18 Tf 72 720 Td (Contrato de teste, pagina " + (i + 1) + ") Tj ET";
                objetos.Add("<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 3 0 R>>>>/Contents " + (5 + 2 * i) + " 0 R>>");
                // The text is all ASCII, so its char count is the stream's byte length.
                objetos.Add("<</Length " + texto.Length + ">>\nstream\n" + texto + "\nendstream");
            }
            StringBuilder pdf = new StringBuilder("%PDF-1.7\n");
            List<int> posicoes = new List<int>();
            for (int i = 0; i < objetos.Count; i++)
            {
                // Each offset is taken before its object is written; since every character is
                // ASCII, the builder's length equals the byte offset.
                posicoes.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 is the free head of the list, so Size is one more than the object count.
            pdf.Append("xref\n0 ").Append(objetos.Count + 1).Append("\n0000000000 65535 f\r\n");
            foreach (int p in posicoes)
                pdf.Append(p.ToString("0000000000")).Append(" 00000 n\r\n");
            pdf.Append("trailer\n<</Size ").Append(objetos.Count + 1).Append("/Root 1 0 R>>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>A PNG image: a frame on a light background.</summary>
        public static byte[] Png(int largura, int altura)
        {
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(largura, altura))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(System.Drawing.Color.LightYellow);
                // Width and height shrink by five so the one-pixel frame drawn from 2,2 stays
                // inside the image.
                g.DrawRectangle(System.Drawing.Pens.DarkGreen, 2, 2, largura - 5, altura - 5);
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>pdfsig's report on the PDF (poppler): one block per signature.</summary>
        public static string Pdfsig(byte[] pdf)
        {
            string arquivo = Path.GetTempFileName();
            File.WriteAllBytes(arquivo, pdf);
            Process p = Process.Start(new ProcessStartInfo("pdfsig", "\"" + arquivo + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string saida = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            File.Delete(arquivo);
            return saida;
        }

        /// <summary>The OIDs of the signed attributes of the PDF's last signature.</summary>
        public static string[] OidsAssinados(byte[] pdf)
        {
            // Each byte maps to one char, so string indexes equal byte offsets.
            string texto = new string(pdf.Select(b => (char)b).ToArray());
            // The last /Contents entry holds the last signature's hex-encoded CMS, up to the
            // closing angle bracket.
            int i = texto.LastIndexOf("/Contents <", System.StringComparison.Ordinal) + "/Contents <".Length;
            byte[] cms = Org.BouncyCastle.Utilities.Encoders.Hex.Decode(texto.Substring(i, texto.IndexOf('>', i) - i));
            // Single throws unless the CMS holds exactly one signer.
            Org.BouncyCastle.Cms.SignerInformation signer = new Org.BouncyCastle.Cms.CmsSignedData(cms).GetSignerInfos().GetSigners().Cast<Org.BouncyCastle.Cms.SignerInformation>().Single();
            return signer.SignedAttributes.ToDictionary().Keys.Cast<object>().Select(k => k.ToString()).ToArray();
        }

        /// <summary>How many signatures pdfsig finds valid.</summary>
        public static int AssinaturasValidas(byte[] pdf)
        {
            string relatorio = Pdfsig(pdf);
            return relatorio.Split('\n').Count(l => l.Contains("Signature Validation: Signature is Valid."));
        }
    }
}
