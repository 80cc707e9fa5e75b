/*
 * A service that only this app can start; OnBind returns null, so it cannot be bound.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace RalriRa
{
    [Service(Exported = false)]
    public class RegistrationIntentService : Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}
