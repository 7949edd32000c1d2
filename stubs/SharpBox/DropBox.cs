// Stands in for AppLimit.CloudComputing.SharpBox.StorageProvider.DropBox (SharpBox library): the
// Dropbox configuration and the sign-in exchange. No sign-in service runs here: the request token
// is a fresh random value, the authorization URL sends the browser straight to the callback, and
// the exchange turns the request token into an access token.
using System;
using AppLimit.CloudComputing.SharpBox;

namespace AppLimit.CloudComputing.SharpBox.StorageProvider.DropBox
{
    public class DropBoxConfiguration
    {
        public Uri AuthorizationCallBack { get; set; }
    }

    public class DropBoxRequestToken
    {
        internal readonly string Value = Guid.NewGuid().ToString("N");
    }

    public static class DropBoxStorageProviderTools
    {
        public static DropBoxRequestToken GetDropBoxRequestToken(DropBoxConfiguration configuration, string consumerKey, string consumerSecret)
        {
            return new DropBoxRequestToken();
        }

        public static string GetDropBoxAuthorizationUrl(DropBoxConfiguration configuration, DropBoxRequestToken token)
        {
            return configuration.AuthorizationCallBack + "?oauth_token=" + token.Value;
        }

        public static ICloudStorageAccessToken ExchangeDropBoxRequestTokenIntoAccessToken(DropBoxConfiguration configuration, string consumerKey, string consumerSecret, DropBoxRequestToken token)
        {
            return new DropBoxToken(token.Value);
        }
    }
}
