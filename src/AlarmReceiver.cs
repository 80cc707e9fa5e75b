/*
 * Declares a broadcast receiver registered through the BroadcastReceiver attribute; its OnReceive
 * takes no action on the context or intent.
 */
using Android.App;
using Android.Content;

namespace RalriRa
{
    [BroadcastReceiver]
    public class AlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
