/*
 * Pairs an array of thumbprint strings with one host name.
 */
namespace sDocsMDL
{
    public class NotifyList
    {
        public string[] Thumbprints { get; set; }
        public string Hostname { get; set; }
    }
}
