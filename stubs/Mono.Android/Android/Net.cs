// Stand-in for Mono.Android's Android.Net namespace: URIs parsed with System.Uri, and the
// connectivity manager, which reports the network as connected.
using System;
using Android.Runtime;

namespace Android.Net
{
    public abstract partial class Uri : Java.Lang.Object
    {
        public abstract string Scheme { get; }

        public abstract string Path { get; }

        public abstract string Host { get; }

        public abstract string LastPathSegment { get; }

        public abstract string Query { get; }

        public static Uri Parse(string uriString) => new ParsedUri(uriString);

        public static Uri FromFile(Java.IO.File file) => new ParsedUri("file://" + file.AbsolutePath);

        public static Uri WithAppendedPath(Uri baseUri, string pathSegment) => Parse(baseUri.ToString().TrimEnd('/') + "/" + pathSegment);

        public string GetQueryParameter(string key)
        {
            foreach (var part in (Query ?? "").Split('&'))
            {
                var pair = part.Split('=', 2);
                if (pair[0] == key)
                {
                    // Only percent-escapes are decoded here, so a '+' stays '+', while Android's
                    // GetQueryParameter turns it into a space.
                    return pair.Length > 1 ? System.Uri.UnescapeDataString(pair[1]) : "";
                }
            }
            return null;
        }

        private sealed class ParsedUri : Uri
        {
            private readonly string _text;
            private readonly System.Uri _uri;

            internal ParsedUri(string text)
            {
                _text = text;
                System.Uri.TryCreate(text, UriKind.Absolute, out _uri);
            }

            public override string Scheme => _uri?.Scheme;

            public override string Path => _uri == null ? _text : System.Uri.UnescapeDataString(_uri.AbsolutePath);

            public override string Host => _uri?.Host;

            public override string LastPathSegment => Path?.TrimEnd('/').Split('/') is { Length: > 0 } parts ? parts[parts.Length - 1] : null;

            public override string Query => _uri?.Query.TrimStart('?');

            public override string ToString() => _text;

            public override bool Equals(object obj) => obj is Uri other && other.ToString() == _text;

            public override int GetHashCode() => _text?.GetHashCode() ?? 0;
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// These facts are fixed here: always connected, always Wi-Fi, whatever the host's network
        /// is.
        /// </summary>
        public bool IsConnected => true;

        public bool IsConnectedOrConnecting => true;

        public ConnectivityType Type => ConnectivityType.Wifi;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo();
    }
}
