/*
 * Places a stamp on a page of a DocumentSW, with an untyped rectangle and a reason.
 */
namespace sDocsMDL
{
    public class SignatureStampSW
    {
        public object Rectangle { get; set; }
        public int Page { get; set; }
        public DocumentSW Document { get; set; }
        public string Reason { get; set; }
    }
}
