/*
 * Two converters turn server paths into absolute URLs under ApiConfiguration.ApiUrl. The first
 * handles avatar paths of any shape; the second handles only a few known relative prefixes and
 * passes everything else through.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Networking.Configuration;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters
{
    public class AvatarUrlToFullServerUrlConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing avatar gives an empty string, so the image binding gets no URL.
            if (value == null)
            {
                return string.Empty;
            }

            // If url is full, just return it
            if (value.Contains("http"))
            {
                return value;
            }
            // A leading '/' is removed and the path is resolved against ApiUrl.
            return ApiConfiguration.ApiUrl + "/" + value.TrimStart('/');
        }
    }

    public class ServerUrlToStringConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Workaround for relative server api paths

            if (string.IsNullOrEmpty(value))
                return value;

            // These paths come without a leading slash, so one is inserted: "agentPhotos/1.jpg"
            // becomes ApiUrl + "/agentPhotos/1.jpg".
            if (value.StartsWith("agentPhotos"))
                return ApiConfiguration.ApiUrl + "/" + value;

            // These prefixes already carry a slash and are appended as is.
            if (value.StartsWith("/chat") || value.StartsWith("/images"))
                return ApiConfiguration.ApiUrl + value;

            if (!value.StartsWith("/api/"))
                return value;

            return ApiConfiguration.ApiUrl + value;
        }
    }
}
