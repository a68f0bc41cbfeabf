/*
 * Links a CPF/CNPJ and a platform id to a Firebase device token.
 */
namespace sDocsMDL
{
    public class UserFirebaseNotificationSW
    {
        public string CpfCnpj { get; set; }
        public int IdPlatform { get; set; }
        public string TokenDeviceFirebase { get; set; }
    }
}
