using System.Security.Cryptography;
using System.Text;

namespace CocktailApp.Common.Extensions
{
    public static class HashUtil
    {
        // SHA-256 des octets UTF-8 de la chaîne, en hexadécimal minuscule ("" pour null)
        public static string SHA256HexString(this string value)
        {
            // Null hashes as the empty string. The result is always 64 characters.
            return System.Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(value ?? string.Empty)));
        }
    }
}
