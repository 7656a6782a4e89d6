/*
 * Converts a .NET X509Certificate2 that has a private key into the BouncyCastle certificate chain
 * and private key that iTextSharp signing needs. The constructor builds the chain with X509Chain,
 * converts each chain element in order, and then extracts the private half of the key pair.
 */
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace Poslani
{
    /// <summary>
    /// Certifikát s privátním klíčem v podobě, kterou potřebuje podpis PDF (iTextSharp)
    /// </summary>
    public class Cert
    {
        public Org.BouncyCastle.X509.X509Certificate[] Retezec;
        public AsymmetricKeyParameter Klic;

        public Cert(X509Certificate2 Certifikat)
        {
            X509Chain ch = new X509Chain();
            ch.Build(Certifikat);
            // Retezec has one entry per chain element, in chain order, so the signer's own
            // certificate comes first.
            Retezec = new Org.BouncyCastle.X509.X509Certificate[ch.ChainElements.Count];
            for (int i = 0; i < Retezec.Length; i++)
            {
                Retezec[i] = DotNetUtilities.FromX509Certificate(ch.ChainElements[i].Certificate);
            }
            Klic = DotNetUtilities.GetKeyPair(Certifikat.PrivateKey).Private;
        }
    }
}
