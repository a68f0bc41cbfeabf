/*
 * Describes a PDF as a page count, one string per page and one PageSize width and height per page.
 */
using System;
using System.Collections.Generic;

namespace sDocsMDL
{
    public class ArquivoPDF
    {
        public int NumPages { get; set; }
        public List<String> Pages { get; set; }
        public List<PageSize> PagesSize { get; set; }
    }

    public class PageSize
    {
        public float Width { get; set; }
        public float Height { get; set; }
    }
}
