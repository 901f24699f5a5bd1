/*
 * Listens for incoming SMS broadcasts when the instance configuration enables SMS autofill. It
 * decodes each PDU in the intent and, for any message body containing the marker string checked
 * below, publishes a PassCodeArrivedMessage through the shared messenger. Subscribers get the
 * whole body, not an extracted code.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using LorviNo.Core.Configuration;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Services;

namespace LorviNo.Droid.Broadcast.Receivers
{
    /// <summary>
    /// Because of the BROADCAST_SMS permission, only senders holding that permission can deliver to
    /// this exported receiver.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = true, Permission = "android.permission.BROADCAST_SMS")]
    [IntentFilter(new[] { "android.provider.Telephony.SMS_RECEIVED" })]
    public class ReceiveSMSBroadcastReceiver: BroadcastReceiver
    {
        // Only messages whose body contains "LorviNo" are passed on, as a passcode message
        // carrying the full body.
        public override void OnReceive(Context context, Intent intent)
        {
            if (!InstanceConfig.Current.UsesSMSAutofill)
            {
                return;
            }
            
            var bundle = intent.Extras;

            if (bundle == null)
            {
                return;
            }
            
            // All decoding sits in one try, so any exception ends the broadcast silently,
            // including any later PDUs. Examples are a missing pdus extra or a null message body.
            try
            {
                // format tells CreateFromPdu whether the PDUs are 3GPP or 3GPP2 encoded.
                var format = bundle.GetString("format");
                
                // One broadcast can carry several PDUs, such as the parts of a long message. Each
                // body is checked on its own, so a marker split across two parts is not matched.
                Java.Lang.Object[] pdusObj = (Java.Lang.Object[])bundle.Get("pdus");
                SmsMessage[] msgs = new SmsMessage[pdusObj.Length];

                for (int i = 0; i < msgs.Length; i++)
                {
                    msgs[i] = SmsMessage.CreateFromPdu((byte[])pdusObj[i],format);
                    string messageBody = msgs[i].MessageBody;

                    if (messageBody.Contains("LorviNo"))
                    {
                        ServicesLocation.Messenger.Publish(new PassCodeArrivedMessage(this, messageBody));
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
