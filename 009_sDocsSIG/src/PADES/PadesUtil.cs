/*
 * Prepares iTextSharp signature appearances for PAdES signatures whose crypto dictionary declares
 * a detached CAdES signature, and renders the bitmap used as a custom visible stamp. The three
 * preparation methods follow one pattern. Each opens a signing stamper on the reader and output
 * stream, in incremental append mode when signatures already exist, then picks a field name,
 * configures the appearance and attaches a PdfSignature dictionary copied from it. Nothing is
 * signed here; the caller continues with the returned appearance. DrawText, DrawTextWithImage and
 * FindBestFitFont serve the custom stamp, and VerifyTimestampToken inspects an already signed
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Org.BouncyCastle.X509;
using System.Web;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;

using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using Org.BouncyCastle.Bcpg.Sig;
using Org.BouncyCastle.X509.Store;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace sDocsSIG.PADES
{
    public static class PadesUtil
    {
        public static PdfSignatureAppearance StampPDF(PdfReader pdfReader, Stream signedPdf, X509Certificate certificateBC)
        {
            PdfStamper stamper = null;
            string assinatura = null;
            // A field name is the GetCpfCnpjByCertificate value, a slash and a three-digit
            // counter. The first signature in a document gets /001.
            if (pdfReader.AcroFields.GetSignatureNames().Count < 1)
            {
                assinatura = sDocsLIB.Util.GetCpfCnpjByCertificate(new X509Certificate2(certificateBC.GetEncoded())) + "/001";
                // '\0' keeps the source PDF version. Without append mode the file is rewritten,
                // which is allowed only because no earlier signature exists to invalidate.
                stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0');
            }
            else
            {
                // Tries /001, /002 and onward until a name is unused. With existing fields X/001
                // and X/002, the loop ends at X/003.
                int totalAssinaturas = 1;
                List<string> assinaturasUsadas = pdfReader.AcroFields.GetSignatureNames();
                do
                {
                    assinatura = sDocsLIB.Util.GetCpfCnpjByCertificate(new X509Certificate2(certificateBC.GetEncoded())) + "/" + totalAssinaturas.ToString().PadLeft(3, '0');
                    totalAssinaturas++;

                } while (assinaturasUsadas.Contains(assinatura));

                // Append mode (last argument true) writes an incremental update and leaves earlier
                // revisions byte-for-byte intact, so existing signatures stay valid. The null temp
                // file keeps the work in memory.
                stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0', null, true);
            }

            PdfSignatureAppearance signatureAppearance = stamper.SignatureAppearance;
            signatureAppearance.SignatureCreator = "Garnetix rendaTo";
            signatureAppearance.SignatureGraphic = iTextSharp.text.Image.GetInstance(Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAADAAAAAwCAYAAABXAvmHAAAABHNCSVQICAgIfAhkiAAAAAlwSFlzAAAN1wAADdcBQiibeAAAABl0RVh0U29mdHdhcmUAd3d3Lmlua3NjYXBlLm9yZ5vuPBoAAAasSURBVGiB7ZpfaBvJHcc/s6vVKkojeS2tdD7FsWVyxpId8ti4ibm4GNqA00IIhZSSHD3MtbQP5eCeem2emj4E7iH0KDhcIaZc4OKG/jGkhdQULJ/1klDjKPjSoqaiic+S7TRK4sj27k4fVpuq5dprpHVyhfxgkNDOzvy+85v5/v6MhJSS/2dRnrcCrcoLAM9bthuAqLdtk8A2jCkAFdAaxreALcAGfGUNPwEIXIsGgAhgALvqzx4A94AqLhgHn4D4AUABgoDe8Jm8cOHCdxcXF78M0NfX99tTp079BFgGNoDNhk+nlclbBaAAYcAEYjdv3kz39vauTk5Ofi2Xy73m+ZiVlZXXdF3fOH78+Ae3bt2KZbPZvwCrQAVYpwUQokVHFgI6ZmZmvnTlypXvl8vl3aqq2gCJREI1TROASqVCuVy2AWzbVhOJxN+OHDnyo6Ghod8BS0CtWQVaYSGBu13iU1NTb5fL5d2apmHbthqPx9V0Ok00GiUajZJOp4nH46pt26qmaZTL5d1TU1NvA/H6GE0zVStbSAH0hYWFrGVZqUwmw65d7pnVdR3DMAiFQgDUajVUVaWrqwuABw8ecPfu3dTCwkJ23759f62PZT9LAB5V6r29vUvpdNrSdT0ghEDXdUzTrCYSifc7OjryAEtLSweCweDXK5VKZGNjg0gkgq7rVm9v7xKuBVSaZKZmz0AAlyb3XLx4caxarb4uhAgoikJ7e/v9gwcPfieZTM7jUieAsby8vH92dvbdtbW1qOM4SCmtSCTy3okTJ84DpXpf62kVafYMaIAxPj7+5vT09BuWZQWklDiOQzKZnKgrX8KlzWWglEwm55PJ5ERdeSzLCkxPT78xPj7+Zn0xtGYUaQaAoO6sisXiiGmaCCHwAKRSqVlgDZcerXpbB9ZSqdSsB0AIgWmaFIvFEVzHF6CJw9zSIe7s7JSKojxRHkAIscUn72UphNjy+gF0dnbiOI6kBTZs5kWJu6oPs9lsrq2tjUYQ+Xx+EIjiOrhAvYWBaD6fH/QsoCgKbW1tZLPZHPCwPuZTH8hmkW8BleHh4XdSqdSElNLyAORyubFSqfQK8DKuhzaBl0ul0iu5XG7MAyCltFKp1MTw8PA7uB55qxlFmmUhgRv3JDY2NvrPnz//G8dxAo7jUCwW2dzcvH/gwIGfDQ4OzgLMzc0dzOfz3wwGg9Genh4URUFRFGtsbOyorusFoIwbFz0zGgWXu2M3btwYzeVy721tbWHbNrVajcXFRTY3N/+lczAYpK+vj1AohKqqaJrGoUOHXh8YGJjCjYuacmSthBIOsDkwMPCRaZp3PMXC4TCZTAbDMNA0DU3TMAyDTCZDOBxGVVVCoRCmad4ZGBj4iBYj0lZYSOIGYct79+49VyqVvmdZVoeiKHa1WkXXddW23UVVVZVYLGZHIhEcx1EDgcDSnj17zuH6iBot5AatRqMKsBNIAi8tLi729/T0fDw3N3f89u3b33j8+DEAO3bsoLu7++eDg4OTxWLxpb6+vgLwcR3AI55jOO2B2AG0AZ/DDbGTV69e/fb6+voXAMLh8IcjIyM/5Z8r/hD4O/CYFhMaPwAIXJ7vBqKVSiW6c+dOwuHwRmOn9fV1/dGjR5imeR+4D9zG9dAtKeBXThwAIidPnvx9rVYL9ff3/+H06dM/xF1lgLazZ8/+oFAoHA6FQrWJiYkv+jW3XwAEoNZqtRBAoVA4fObMmbeGhoZ+BTAzM/PVQqFwGKDeR8WncouvZZX+/n4URWFlZYXr168fvXbt2lEAIQSpVIp4PE5jLOSH+ApAVVUAYrEYtm1z756bDhiGQSwWQwjxpI9f4isAjxCEECQSCbykXgjxJOT2W7YFgCdCiP/4zC/xFYDf+/t/kW21wLOQFxZolEYLKIryhHFs2942cL4D8KjSMAwMw7CllKyurqrVahXLeuqqyaeK71tI0zRM05TJZDK/f//+Cdu2A/Pz899SVbV/dXXVdxC+AggEAsRiMbq7u98fHR19Fzf6FJlM5o+XL19+S0r5lbW1NT+n9PWKKRCLxUin0x+Mjo6eA/4M3Km3Px07duzHXV1dv25vbwc/F65eIWilCSllm5Ty1cnJyV9IKT8vpTSllFr9mah/T0gpD1y6dOmXUspX6++IVuf3Kx+IAL24sX1jnVM29PHqqV31327hXjl9JvIBC7ec6N2F/XuRyiuGecXeXTRRyP0k8cMC4C6Ejlth+G8VNs8SQdw7spZB+AWgMTn5tAG9vp+ZW0p4OmV8DZhe/NXgecs/ALfhIwiBk//kAAAAAElFTkSuQmCC"));
            // The 500×36-point box spans x 35–535 on the last page and moves 40 points down for
            // each existing signature. With two signatures already present it spans y 641–677. The
            // count is read before this field is added, so it counts earlier signatures only.
            signatureAppearance.SetVisibleSignature(
                        new iTextSharp.text.Rectangle(35, 721 + pdfReader.AcroFields.GetSignatureNames().Count * 40 * -1, 535, 757 + pdfReader.AcroFields.GetSignatureNames().Count * 40 * -1)
                        , pdfReader.NumberOfPages, assinatura);
            // Shows the embedded graphic on the left with the generated certificate description
            // beside it.
            signatureAppearance.SignatureRenderingMode = PdfSignatureAppearance.RenderingMode.GRAPHIC_AND_DESCRIPTION;
            signatureAppearance.Certificate = certificateBC;

            // Declares the ETSI extension in the catalog, which readers expect with the
            // ETSI.CAdES.detached subfilter set below.
            signatureAppearance.AddDeveloperExtension(PdfDeveloperExtension.ESIC_1_7_EXTENSIONLEVEL2);

            // This dictionary replaces the one iText would build. It therefore repeats reason,
            // location, creator, contact and date from the appearance so they appear in the
            // signature.
            PdfSignature dic = new PdfSignature(PdfName.ADOBE_PPKLITE, PdfName.ETSI_CADES_DETACHED);
            dic.Reason = signatureAppearance.Reason;
            dic.Location = signatureAppearance.Location;
            dic.SignatureCreator = signatureAppearance.SignatureCreator;
            dic.Contact = signatureAppearance.Contact;
            dic.Date = new PdfDate(signatureAppearance.SignDate);
            signatureAppearance.CryptoDictionary = dic;
            return signatureAppearance;

        }

        /// <summary>
        /// Uses the same stamper setup as StampPDF but sets no rectangle, page or field name, so
        /// the signature has no visible widget.
        /// </summary>
        public static PdfSignatureAppearance NoStampPDF(PdfReader pdfReader, Stream signedPdf, X509Certificate certificateBC)
        {
            PdfStamper stamper = null;
            if (pdfReader.AcroFields.GetSignatureNames().Count < 1)
            {
                stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0');
            }
            else
            {
                stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0', null, true);
            }

            PdfSignatureAppearance signatureAppearance = stamper.SignatureAppearance;
            signatureAppearance.SignatureCreator = "Garnetix rendaTo";
            signatureAppearance.Certificate = certificateBC;

            signatureAppearance.AddDeveloperExtension(PdfDeveloperExtension.ESIC_1_7_EXTENSIONLEVEL2);

            PdfSignature dic = new PdfSignature(PdfName.ADOBE_PPKLITE, PdfName.ETSI_CADES_DETACHED);
            dic.Reason = signatureAppearance.Reason;
            dic.Location = signatureAppearance.Location;
            dic.SignatureCreator = signatureAppearance.SignatureCreator;
            dic.Contact = signatureAppearance.Contact;
            dic.Date = new PdfDate(signatureAppearance.SignDate);
            signatureAppearance.CryptoDictionary = dic;
            return signatureAppearance;

        }

        /// <summary>
        /// rect and Page place the field in PDF points, while divWidth_in_PDF and divHeight_in_PDF
        /// size the rendered bitmap in pixels. The text is drawn into that bitmap, which becomes
        /// the whole appearance.
        /// </summary>
        public static PdfSignatureAppearance CustomImageStampPDF(PdfReader pdfReader, Stream signedPdf, X509Certificate certificateBC, iTextSharp.text.Rectangle rect, int Page, float divWidth_in_PDF, float divHeight_in_PDF, string reason = null, string str64Image = null, string textoCertificadoAtributo = null)
        {
            string textoAssinatura;

            PdfStamper stamper = null;
            string assinatura = null;
            if (pdfReader.AcroFields.GetSignatureNames().Count < 1)
            {
                assinatura = sDocsLIB.Util.GetCpfCnpjByCertificate(new X509Certificate2(certificateBC.GetEncoded())) + "/001";
                stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0');
            }
            else
            {
                int totalAssinaturas = 1;
                List<string> assinaturasUsadas = pdfReader.AcroFields.GetSignatureNames();
                do
                {
                    assinatura = sDocsLIB.Util.GetCpfCnpjByCertificate(new X509Certificate2(certificateBC.GetEncoded())) + "/" + totalAssinaturas.ToString().PadLeft(3, '0');
                    totalAssinaturas++;

                } while (assinaturasUsadas.Contains(assinatura));

                stamper = PdfStamper.CreateSignature(pdfReader, signedPdf, '\0', null, true);
            }

            PdfSignatureAppearance signatureAppearance = stamper.SignatureAppearance;
            signatureAppearance.SignatureCreator = "Garnetix rendaTo";
          


            System.Drawing.Image image = null;

            // A blank reason, or the literal "empty", drops the reason block. Otherwise
            // "linebreak;" markers become newlines. Template slots: {0} holder name, {1} the
            // GetCpfCnpjByCertificate value, {2} signing date with UTC offset, {3} reason, {4}
            // optional attribute text.
            if (String.IsNullOrWhiteSpace(reason) || reason.Trim() == "empty")
            {
                reason = null;
                textoAssinatura = "{0}:{1}\n{4}ACT-Garnetix: {2}";
            }
            else
            {
                reason = reason.Replace("linebreak;", "\n");

                textoAssinatura = "{3}\n\n{0}:{1}\n{4}ACT-Garnetix: {2}";
            }



            // Non-blank attribute text gets its own line before the date line. Otherwise {4} is
            // empty and the date follows the identification line directly.
            if (!String.IsNullOrWhiteSpace(textoCertificadoAtributo))
            {
                textoCertificadoAtributo += "\n";
            }
            else
            {
                textoCertificadoAtributo = "";
            }

            // With a base64 background image the text is drawn over that image. Otherwise it goes
            // on a transparent canvas, so the page shows through.
            if (!String.IsNullOrWhiteSpace(str64Image))
            {
                image = DrawTextWithImage(String.Format(textoAssinatura,
                sDocsLIB.Util.GetHolderName(new X509Certificate2(certificateBC.GetEncoded())),
                sDocsLIB.Util.GetCpfCnpjByCertificate(new X509Certificate2(certificateBC.GetEncoded())),
                signatureAppearance.SignDate.ToString("dd/MM/yyyy HH:mm:ss zzz"), reason, textoCertificadoAtributo),
                     divWidth_in_PDF, divHeight_in_PDF, str64Image);
            }
            else
            {

                image = DrawText(String.Format(textoAssinatura,
                  sDocsLIB.Util.GetHolderName(new X509Certificate2(certificateBC.GetEncoded())),

                sDocsLIB.Util.GetCpfCnpjByCertificate(new X509Certificate2(certificateBC.GetEncoded())),
                signatureAppearance.SignDate.ToString("dd/MM/yyyy HH:mm:ss zzz"), reason, textoCertificadoAtributo), divWidth_in_PDF, divHeight_in_PDF, Color.Transparent);
            }


            // The bitmap reaches iText as PNG bytes, which keeps the transparency, and is disposed
            // once it has been encoded.
            MemoryStream temp = new MemoryStream();
            image.Save(temp, ImageFormat.Png);
            image.Dispose();

            signatureAppearance.SignatureGraphic = iTextSharp.text.Image.GetInstance(temp.ToArray());
            signatureAppearance.SetVisibleSignature(rect, Page, assinatura);
            // GRAPHIC mode shows only the bitmap, so all visible text must already be drawn inside
            // it.
            signatureAppearance.SignatureRenderingMode = PdfSignatureAppearance.RenderingMode.GRAPHIC;
            signatureAppearance.Certificate = certificateBC;

            signatureAppearance.AddDeveloperExtension(PdfDeveloperExtension.ESIC_1_7_EXTENSIONLEVEL2);

            PdfSignature dic = new PdfSignature(PdfName.ADOBE_PPKLITE, PdfName.ETSI_CADES_DETACHED);
            dic.Reason = signatureAppearance.Reason;
            dic.Location = signatureAppearance.Location;
            dic.SignatureCreator = signatureAppearance.SignatureCreator;
            dic.Contact = signatureAppearance.Contact;
            dic.Date = new PdfDate(signatureAppearance.SignDate);
            signatureAppearance.CryptoDictionary = dic;
            return signatureAppearance;
        }

        /// <summary>
        /// Checks only the last name returned by GetSignatureNames. Returns true when that
        /// signature carries a timestamp token, and false when there are no signatures or the last
        /// one has none.
        /// </summary>
        public static bool VerifyTimestampToken(byte[] bufferFile)
        {
            var pdfReader = new PdfReader(bufferFile);
            List<string> names = pdfReader.AcroFields.GetSignatureNames();
            if (names != null && names.Count > 0)
            {
                PdfPKCS7 pk1 = pdfReader.AcroFields.VerifySignature(names.Last());
                if (pk1.TimeStampToken != null)
                {
                    return true;
                }
            }
            return false;
        }

        public static Image DrawText(String text, float width, float height, Color color)
        {
            //first, create a dummy bitmap just to get a graphics object
            Image img = new Bitmap(1, 1);
            Graphics drawing = Graphics.FromImage(img);

            //measure the string to see how big the image needs to be
            Font font = FindBestFitFont(drawing, text.Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)[0], new Size((int)width, (int)height));
            // The text is always drawn with a fixed 7-point sans-serif font.
            font = new Font(FontFamily.GenericSansSerif, 7F, FontStyle.Regular);

            //free up the dummy image and old graphics object
            img.Dispose();
            drawing.Dispose();

            // The real canvas is exactly width × height pixels and is cleared to the given color,
            // which is transparent when called from CustomImageStampPDF.
            img = new Bitmap((int)width, (int)height);
            drawing = Graphics.FromImage(img);

            //paint the background
            drawing.Clear(color);

            //create a brush for the text
            Brush textBrush = new SolidBrush(Color.Black);

            // Measuring with a width limit wraps long lines at the canvas width, so only the
            // height can exceed the box.
            SizeF textSize = drawing.MeasureString(text, font, (int)width);

            // Centers the measured block. For a 200×80 canvas and a 150×40 block the origin is
            // (25, 20). A block taller than the canvas gets a negative offset and is cut off at
            // top and bottom.
            int wCenter = Convert.ToInt32((width / 2) - (textSize.Width / 2));
            int hCenter = Convert.ToInt32((height / 2) - (textSize.Height / 2));

            drawing.TextRenderingHint = TextRenderingHint.AntiAlias;
            drawing.SmoothingMode = SmoothingMode.AntiAlias;
            drawing.InterpolationMode = InterpolationMode.HighQualityBicubic;
            drawing.PixelOffsetMode = PixelOffsetMode.HighQuality;
            drawing.CompositingQuality = CompositingQuality.HighQuality;
            drawing.CompositingMode = CompositingMode.SourceOver;
            RectangleF rectf = new RectangleF(new PointF(wCenter, hCenter), textSize);
            drawing.DrawString(text, font, textBrush, rectf);

            drawing.Save();

            textBrush.Dispose();
            drawing.Dispose();

            return img;
        }

        /// <summary>
        /// Grows a 1-point sans-serif font in 0.25-point steps until the unwrapped text reaches 90%
        /// of the width or 80% of the height; for a 200×80 box the limits are 180×64. The returned
        /// font is the first size that reaches a limit, not the last one that stayed under it.
        /// </summary>
        public static Font FindBestFitFont(Graphics drawing, string text, Size proposedSize)
        {
            float fontSize = 1F;
            Font testFont = new Font(FontFamily.GenericSansSerif, fontSize);
            SizeF size = drawing.MeasureString(text, testFont);
            proposedSize.Width -= (int)(proposedSize.Width * 0.1);
            proposedSize.Height -= (int)(proposedSize.Height * 0.2);
            while (size.Width < proposedSize.Width && size.Height < proposedSize.Height)
            {
                fontSize += 0.25F;
                testFont.Dispose();
                testFont = new Font(FontFamily.GenericSansSerif, fontSize);
                size = drawing.MeasureString(text, testFont);

                if (fontSize <= 0)
                    throw new Exception("O texto não pode ser exibido no tamanho informado.");
            }
            return testFont;
        }

        /// <summary>
        /// Builds the stamp on a copy of the decoded image scaled to width × height, so the image
        /// fills the whole stamp. It then centers the text over it as DrawText does.
        /// </summary>
        public static Image DrawTextWithImage(String text, float width, float height, string str64Image)
        {
            byte[] imgData = Convert.FromBase64String(str64Image);

            Font font = null;
            int wCenter = 0;
            int hCenter = 0;


            // Spaces and CRLF pairs are stripped before decoding. The stream and source image can
            // be disposed right away because Bitmap(Image, Size) draws an independent copy.
            byte[] b = Convert.FromBase64String(FixBase64ForImage(str64Image));
            MemoryStream ms = new MemoryStream(b);

            Image origem = Image.FromStream(ms);
            var img = new Bitmap(origem, new Size((int)width, (int)height));
            origem.Dispose();
            ms.Dispose();

            Graphics drawing = Graphics.FromImage(img);

            //measure the string to see how big the image needs to be
            if (!String.IsNullOrWhiteSpace(text))
                font = FindBestFitFont(drawing, text.Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)[0], new Size((int)width, (int)height));

            font = new Font(FontFamily.GenericSansSerif, 7F, FontStyle.Regular);

            drawing.Dispose();


            drawing = Graphics.FromImage(img);

            //create a brush for the text
            Brush textBrush = new SolidBrush(Color.Black);

            SizeF textSize = drawing.MeasureString(text, font, (int)width);

            // For blank text the offsets stay 0 and nothing is drawn, which leaves only the scaled
            // image.
            if (!String.IsNullOrWhiteSpace(text))
            {
                wCenter = Convert.ToInt32((width / 2) - (textSize.Width / 2));
                hCenter = Convert.ToInt32((height / 2) - (textSize.Height / 2));
            }


            drawing.TextRenderingHint = TextRenderingHint.AntiAlias;
            drawing.SmoothingMode = SmoothingMode.AntiAlias;
            drawing.InterpolationMode = InterpolationMode.HighQualityBicubic;
            drawing.PixelOffsetMode = PixelOffsetMode.HighQuality;
            drawing.CompositingQuality = CompositingQuality.HighQuality;
            drawing.CompositingMode = CompositingMode.SourceOver;

            if (!String.IsNullOrWhiteSpace(text))
            {
                RectangleF rectf = new RectangleF(new PointF(wCenter, hCenter), textSize);
                drawing.DrawString(text, font, textBrush, rectf);
            }

            drawing.Save();

            textBrush.Dispose();
            drawing.Dispose();

            return img;

        }

        /// <summary>
        /// Removes CRLF pairs and spaces, such as those in base64 copied from wrapped text. A lone
        /// \n and any tabs are kept.
        /// </summary>
        public static string FixBase64ForImage(string Image)
        {
            StringBuilder sbText = new StringBuilder(Image, Image.Length);
            sbText.Replace("\r\n", string.Empty);
            sbText.Replace(" ", string.Empty);
            return sbText.ToString();
        }

    }
}
