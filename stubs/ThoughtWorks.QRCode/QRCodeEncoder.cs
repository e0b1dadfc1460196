// Stand-in for the ThoughtWorks.QRCode library's encoder (ThoughtWorks.QRCode.Codec.QRCodeEncoder),
// which no package registry serves. It keeps the members the payment code uses and hands the
// encoding and drawing to the QRCoder package.
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }
        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; } = 4;
        /// <summary>Symbol version 1-40; 0 picks the smallest that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>Black-on-white QR code of the text, without quiet zone.</summary>
        public Bitmap Encode(string content)
        {
            QRCodeGenerator.ECCLevel ecc = QRCodeErrorCorrect == ERROR_CORRECTION.L ? QRCodeGenerator.ECCLevel.L : QRCodeErrorCorrect == ERROR_CORRECTION.Q ? QRCodeGenerator.ECCLevel.Q
                : QRCodeErrorCorrect == ERROR_CORRECTION.H ? QRCodeGenerator.ECCLevel.H : QRCodeGenerator.ECCLevel.M;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, ecc, QRCodeEncodeMode == ENCODE_MODE.BYTE, false, QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
                return code.GetGraphic(QRCodeScale, Color.Black, Color.White, false);
        }
    }
}
