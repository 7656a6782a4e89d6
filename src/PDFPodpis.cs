/*
 * Signs a PDF file with iTextSharp. PDFPodpis reads the input file and creates a signature stamper
 * that writes to the output file. It optionally sets encryption, copies the document info from
 * MetaData, and sets the key, the chain, and the reason, contact and location shown with the
 * signature. MetaData, PDFSignatureAP and PDFEncryption only carry these settings; their defaults
 * are a fixed reason text and 128-bit encryption that permits printing only.
 */
using System.IO;
using iTextSharp.text.pdf;

namespace Poslani
{
    /// <summary>
    /// Informace dokumentu (PdfReader.Info), které se přenesou do podepsaného souboru
    /// </summary>
    public class MetaData
    {
        public System.util.INullValueDictionary<string, string> Info;
    }

    /// <summary>
    /// Údaje zobrazené u podpisu
    /// </summary>
    public class PDFSignatureAP
    {
        public string Duvod = "Elektronický podpis dokumentu";
        public string Kontakt = "";
        public string Misto = "";
    }

    /// <summary>
    /// Nastavení šifrování podepsaného souboru
    /// </summary>
    public class PDFEncryption
    {
        public bool Sila128 = true;
        public string UzivatelskeHeslo = null;
        public string VlastnickeHeslo = null;
        /// <summary>
        /// Holds the PdfWriter permission bits; the default allows printing and nothing else.
        /// </summary>
        public int Opravneni = PdfWriter.AllowPrinting;
    }

    /// <summary>
    /// Podpis souboru PDF
    /// </summary>
    public class PDFPodpis
    {
        private string Vstup;
        private string Vystup;
        private Cert Certifikat;
        private MetaData Metadata;

        public PDFPodpis(string vstup, string vystup, Cert certifikat, MetaData metadata)
        {
            Vstup = vstup;
            Vystup = vystup;
            Certifikat = certifikat;
            Metadata = metadata;
        }

        /// <summary>
        /// Přečte vstup a podepsaný soubor zapíše do výstupu; šifruje jen na požádání
        /// </summary>
        public void Podepis(PDFSignatureAP Vzhled, bool Sifrovat, PDFEncryption Sifrovani)
        {
            PdfReader reader = new PdfReader(Vstup);
            using (FileStream fs = new FileStream(Vystup, FileMode.Create, FileAccess.Write))
            {
                // The '\0' version argument keeps the PDF version of the input.
                PdfStamper st = PdfStamper.CreateSignature(reader, fs, '\0');
                if (Sifrovat)
                {
                    // Sifrovani is read only when Sifrovat is true, and it must be non-null in
                    // that case.
                    st.SetEncryption(Sifrovani.Sila128, Sifrovani.UzivatelskeHeslo, Sifrovani.VlastnickeHeslo, Sifrovani.Opravneni);
                }
                // Metadata is read unconditionally, so it must not be null.
                st.MoreInfo = Metadata.Info;
                PdfSignatureAppearance sap = st.SignatureAppearance;
                // WincerSigned selects the Windows certificate signature filter; no CRLs are
                // passed.
                sap.SetCrypto(Certifikat.Klic, Certifikat.Retezec, null, PdfSignatureAppearance.WincerSigned);
                sap.Reason = Vzhled.Duvod;
                sap.Contact = Vzhled.Kontakt;
                sap.Location = Vzhled.Misto;
                // Closing the stamper writes the signed document. This happens inside the using
                // block, so fs is still open; the reader is closed only afterwards.
                st.Close();
            }
            reader.Close();
        }
    }
}
