using System;
using System.Security.Cryptography;
using System.Text;

namespace Renlaza.DRAMEVAN.Common.Util
{
    /// <summary>
    /// Cifrado de una sola vía de las contraseñas que se envían al gateway
    /// </summary>
    public static class DRAMEVANPassword
    {
        /// <summary>
        /// SHA-256 del texto en UTF-8, en Base64
        /// </summary>
        public static string EncryptedPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)));
            }
        }
    }
}
