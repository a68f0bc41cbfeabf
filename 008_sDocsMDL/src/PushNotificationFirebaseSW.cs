/*
 * Models a Firebase push message: a device and registration token, a Notification with title,
 * subtitle and body, delivery Options, and a PayLoad carrying its push type.
 */
namespace sDocsMDL
{
    public class PushNotificationFirebaseSW
    {
        public string device { get; set; }
        public string resgistrationToken { get; set; }
        public Notification notification { get; set; }
        public Options options { get; set; }
        public PayLoad payload { get; set; }
    }

    public class Notification
    {
        public string title { get; set; }
        public string subtitle { get; set; }
        public string body { get; set; }
    }

    public class Options
    {
        public string priority { get; set; }
        public int timeToLive { get; set; }
    }

    public class PayLoad
    {
        public string pushType { get; set; }
    }

    /// <summary>
    /// Extends PayLoad with a request id, so it can stand wherever a PayLoad is expected.
    /// </summary>
    public class PayLoadCreatedRequest : PayLoad
    {
        public string idReq { get; set; }
    }
}
