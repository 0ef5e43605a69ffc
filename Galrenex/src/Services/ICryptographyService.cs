/*
 * Declares one operation turning a password string into an MD5 string.
 */
namespace Galrenex.Services
{
    public interface ICryptographyService
    {
        string GetMD5(string password);
    }
}
