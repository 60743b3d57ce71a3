// Stand-in for ZXing.Net.Mobile.Forms' ZXingBarcodeImageView and the Android Platform.Init (assembly
// ZXing.Net.Mobile.Forms), which the tree cannot get here. An Image whose Source is BarcodeValue encoded by
// ZXing.Net in BarcodeFormat, as a 32-bit BMP of the size BarcodeOptions give when the image is loaded.
using System;
using System.IO;
using ZXing.Common;
using ZXing.Rendering;
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty = BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Regenerate());
        public static readonly BindableProperty BarcodeValueProperty = BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), null, propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Regenerate());
        public static readonly BindableProperty BarcodeOptionsProperty = BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), null, defaultValueCreator: b => new EncodingOptions(), propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Regenerate());

        public BarcodeFormat BarcodeFormat { get => (BarcodeFormat)GetValue(BarcodeFormatProperty); set => SetValue(BarcodeFormatProperty, value); }
        public string BarcodeValue { get => (string)GetValue(BarcodeValueProperty); set => SetValue(BarcodeValueProperty, value); }
        public EncodingOptions BarcodeOptions { get => (EncodingOptions)GetValue(BarcodeOptionsProperty); set => SetValue(BarcodeOptionsProperty, value); }

        // The image is encoded when it is loaded, so options set after the value still count.
        private void Regenerate()
        {
            string lc_Value = BarcodeValue;
            BarcodeFormat lc_Format = BarcodeFormat;
            Source = string.IsNullOrEmpty(lc_Value) ? null : ImageSource.FromStream(() => Encode(lc_Value, lc_Format, BarcodeOptions));
        }

        private static Stream Encode(string u_Value, BarcodeFormat u_Format, EncodingOptions u_Options)
        {
            BarcodeWriterPixelData lc_Writer = new BarcodeWriterPixelData { Format = u_Format, Options = u_Options ?? new EncodingOptions() };
            PixelData lc_Pixels = lc_Writer.Write(u_Value);
            return new MemoryStream(ToBmp(lc_Pixels.Width, lc_Pixels.Height, lc_Pixels.Pixels));
        }

        // 32-bit top-down BMP of BGRA pixels.
        private static byte[] ToBmp(int u_Width, int u_Height, byte[] u_Bgra)
        {
            const int CONST_HeaderSize = 14 + 40;
            byte[] lc_Bmp = new byte[CONST_HeaderSize + u_Bgra.Length];
            lc_Bmp[0] = (byte)'B';
            lc_Bmp[1] = (byte)'M';
            BitConverter.GetBytes(lc_Bmp.Length).CopyTo(lc_Bmp, 2);
            BitConverter.GetBytes(CONST_HeaderSize).CopyTo(lc_Bmp, 10);
            BitConverter.GetBytes(40).CopyTo(lc_Bmp, 14);
            BitConverter.GetBytes(u_Width).CopyTo(lc_Bmp, 18);
            BitConverter.GetBytes(-u_Height).CopyTo(lc_Bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(lc_Bmp, 26);
            BitConverter.GetBytes((short)32).CopyTo(lc_Bmp, 28);
            BitConverter.GetBytes(u_Bgra.Length).CopyTo(lc_Bmp, 34);
            u_Bgra.CopyTo(lc_Bmp, CONST_HeaderSize);
            return lc_Bmp;
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        /// <summary>Called by the Android head at start; the stand-in view needs no platform renderer.</summary>
        public static void Init()
        {
        }
    }
}
