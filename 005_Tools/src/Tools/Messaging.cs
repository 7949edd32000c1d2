/*
 * Sends an SMS through a gateway object with a fixed username and password, then writes the
 * outcome to the database log.
 */
using System.Diagnostics;
using System.Security.Cryptography;

namespace Tools
{
    public sealed class Messaging
    {
        public Messaging()
        {
        }

        public static void SendSMS(string message, string phoneNumber, string senderName)
        {
            MollieSMS SMSgateway = new MollieSMS();

            SMSgateway.Username = "<SMS_USERNAME>";
            SMSgateway.Password = "<SMS_PASSWORD>";
            SMSgateway.Recipients = phoneNumber;
            SMSgateway.Message = message;
            SMSgateway.Originator = senderName;

            SMSgateway.Send();
            // Any result code other than 10 logs the send as information; a code of 10 logs the
            // gateway's result message as an error.
            if (SMSgateway.ResultCode != 10)
            {
                Logging.LogToEventLog("Sending SMS to " + phoneNumber, EventLogEntryType.Information); 
            }
            else
            {
                Logging.LogToEventLog(string.Format("Error occurred while sending SMS to {0}. Message is {1}", phoneNumber, SMSgateway.ResultMessage), EventLogEntryType.Error);               
            }
        }

    }
}
