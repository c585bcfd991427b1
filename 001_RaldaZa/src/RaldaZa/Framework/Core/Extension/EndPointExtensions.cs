/*
 * Converts endpoints to and from "address:port" text, and splits semicolon-separated lists into
 * endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace RaldaZa.Framework.Core.Extension
{
    public static class EndPointExtensions
    {
        public static string ToAddress(this EndPoint endpoint)
        {
            // The cast throws InvalidCastException for any endpoint that is not an IPEndPoint.
            return ((IPEndPoint)endpoint).ToAddress();
        }

        public static string ToAddress(this IPEndPoint endpoint)
        {
            return $"{endpoint.Address}:{endpoint.Port}";
        }

        public static IPEndPoint ToEndPoint(this string address)
        {
            string[] items = address.Split(':');
            // Only text with exactly one colon is parsed, so IPv6 literals and strings without a
            // port return null. A non-numeric port makes int.Parse throw.
            if (items.Length == 2)
            {
                if (items[0] == "0.0.0.0")
                    return new IPEndPoint(IPAddress.Any, int.Parse(items[1]));
                return new IPEndPoint(IPAddress.Parse(items[0]), int.Parse(items[1]));
            }
            return null;
        }

        public static IEnumerable<IPEndPoint> ToEndPoints(this string addresses)
        {
            // Evaluated lazily. An empty or malformed segment, such as one after a trailing ';',
            // yields a null element.
            foreach (string address in addresses.Split(';'))
                yield return address.ToEndPoint();
        }
    }
}
