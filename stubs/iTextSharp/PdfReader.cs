// Sostituto di iTextSharp 5 (iTextSharp.text.pdf.PdfReader), che NuGet non serve:
// solo quello che ITextSharpPdfExtractor usa; apre il PDF con PdfPig.
using System;
using UglyToad.PdfPig;

namespace iTextSharp.text.pdf
{
    public class PdfReader : IDisposable
    {
        private readonly PdfDocument mDocument;

        /// <summary>
        /// Un file che non e' un PDF fa fallire PdfDocument.Open.
        /// </summary>
        public PdfReader(string filename)
        {
            mDocument = PdfDocument.Open(filename);
        }

        public int NumberOfPages
        {
            get { return mDocument.NumberOfPages; }
        }

        internal PdfDocument Document
        {
            get { return mDocument; }
        }

        public void Dispose()
        {
            mDocument.Dispose();
        }
    }
}
