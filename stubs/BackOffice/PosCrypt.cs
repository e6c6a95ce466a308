// The AES the POS's Gfunc.Encrypt/Decrypt apply to a member's stored-value balance (t_rm_vip_info.
// residual_amt, in 1/10000 yuan) in item.db; the key and vector are the POS source's as written.
using System.Security.Cryptography;
using System.Text;

namespace BackOffice;

public static class PosCrypt
{
    static byte[] Bytes(string s, int n)
    {
        var b = new byte[n];
        Array.Copy(Encoding.UTF8.GetBytes(s.PadRight(n, ' ')), b, n);
        return b;
    }

    public static string Encrypt(string plain)
    {
        if (plain == null) return null;
        using var aes = Aes.Create();
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.PKCS7;
        using var enc = aes.CreateEncryptor(Bytes("AES_KEY_PLACEHOLDER", 32), Bytes("AES_IV_PLACEHOLDER", 16));
        byte[] p = Encoding.UTF8.GetBytes(plain);
        return Convert.ToBase64String(enc.TransformFinalBlock(p, 0, p.Length));
    }
}
