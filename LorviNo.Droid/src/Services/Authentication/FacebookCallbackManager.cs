using System;
using Android.Content;

namespace LorviNo.Droid.Services.Authentication
{
    /// <summary>
    /// Receives the answer of the Facebook login screen, which the login screen passes on from
    /// its activity result.
    /// </summary>
    public class FacebookCallbackManager
    {
        private readonly Action<int, int, Intent> _onResult;

        public FacebookCallbackManager(Action<int, int, Intent> onResult)
        {
            _onResult = onResult;
        }

        public bool OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            _onResult?.Invoke(requestCode, resultCode, data);
            return true;
        }
    }
}
