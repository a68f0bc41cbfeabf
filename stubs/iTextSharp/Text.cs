// Stand-in for iTextSharp 5 (not served): iTextSharp.text, only the members the project calls.
using System;

namespace iTextSharp.text
{
    /// <summary>A rectangle in PDF points, by its lower-left and upper-right corners.</summary>
    public class Rectangle
    {
        public Rectangle(float llx, float lly, float urx, float ury)
        {
            Left = Math.Min(llx, urx);
            Bottom = Math.Min(lly, ury);
            Right = Math.Max(llx, urx);
            Top = Math.Max(lly, ury);
        }

        public float Left { get; private set; }
        public float Bottom { get; private set; }
        public float Right { get; private set; }
        public float Top { get; private set; }
        public float Width { get { return Right - Left; } }
        public float Height { get { return Top - Bottom; } }
    }

    /// <summary>An image given by its encoded bytes (PNG, JPEG, ...), decoded when written.</summary>
    public class Image
    {
        internal byte[] Dados { get; private set; }

        public static Image GetInstance(byte[] imgb)
        {
            return new Image { Dados = imgb };
        }
    }
}
