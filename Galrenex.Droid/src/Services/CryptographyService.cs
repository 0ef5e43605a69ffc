using Galrenex.Services;
using System.Security.Cryptography;
using System.Text;

namespace Galrenex.Droid.Services
{
    public class CryptographyService : ICryptographyService
    {
        public CryptographyService()
        {
        }

        public string GetMD5(string password)
        {

            MD5 md5Hasher = MD5CryptoServiceProvider.Create();
            // A null password throws here, and characters outside ASCII are encoded as '?' before
            // hashing.
            byte[] data = md5Hasher.ComputeHash(Encoding.ASCII.GetBytes(password));
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" keeps leading zeros, so 0x0A gives "0a" and the 16 hash bytes always give
                // 32 lowercase hex characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
    }
}
