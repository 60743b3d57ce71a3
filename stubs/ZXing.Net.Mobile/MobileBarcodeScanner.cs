// Stand-in for ZXing.Net.Mobile's MobileBarcodeScanner and MobileBarcodeScanningOptions (assembly
// ZXing.Net.Mobile), which the tree cannot get here. The scanner stands for the camera, a device: Scan returns
// the next code the host (or a test) has put in front of it with PresentCode, when its format is one the
// options allow, and null (the user cancelled) when there is none.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        /// <summary>Formats the scanner reads; empty or null reads every format.</summary>
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
        public bool? TryHarder { get; set; }
    }

    public class MobileBarcodeScanner
    {
        private static readonly ConcurrentQueue<Result> lc_PresentedCodes = new ConcurrentQueue<Result>();

        public string CancelButtonText { get; set; }

        /// <summary>Puts a code in front of the camera: the next Scan reads it.</summary>
        public static void PresentCode(string u_Text, BarcodeFormat u_Format = BarcodeFormat.QR_CODE)
        {
            lc_PresentedCodes.Enqueue(new Result(u_Text, Encoding.UTF8.GetBytes(u_Text ?? string.Empty), new ResultPoint[0], u_Format));
        }

        /// <summary>Focuses the camera; the stand-in camera is always in focus.</summary>
        public void AutoFocus()
        {
        }

        public Task<Result> Scan(MobileBarcodeScanningOptions u_Options)
        {
            if (!lc_PresentedCodes.TryDequeue(out Result lc_Code))
                return Task.FromResult<Result>(null);
            List<BarcodeFormat> lc_Formats = u_Options?.PossibleFormats;
            // A code of a format the options leave out is not read, and the user cancels.
            if (lc_Formats != null && lc_Formats.Count > 0 && !lc_Formats.Contains(lc_Code.BarcodeFormat))
                return Task.FromResult<Result>(null);
            return Task.FromResult(lc_Code);
        }
    }
}
