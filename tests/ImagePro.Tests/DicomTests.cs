using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using ImagePro;
using Xunit;

// J05 (.dcm with F3) and the DICOM import both go through GlobalVar.DICOMtoJPG_with_path.
public class DicomTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "dicomtests_" + Guid.NewGuid().ToString("N"));

    public DicomTests() { Directory.CreateDirectory(dir); }
    public void Dispose() { Directory.Delete(dir, true); }

    private static void Element(List<byte> b, bool explicitVR, ushort group, ushort element, string vr, byte[] value)
    {
        b.AddRange(BitConverter.GetBytes(group));
        b.AddRange(BitConverter.GetBytes(element));
        if (!explicitVR)
            b.AddRange(BitConverter.GetBytes((uint)value.Length));
        else if (vr == "OB" || vr == "OW")
        {
            b.AddRange(Encoding.ASCII.GetBytes(vr + "\0\0"));
            b.AddRange(BitConverter.GetBytes((uint)value.Length));
        }
        else
        {
            b.AddRange(Encoding.ASCII.GetBytes(vr));
            b.AddRange(BitConverter.GetBytes((ushort)value.Length));
        }
        b.AddRange(value);
    }

    private static byte[] Text(string s) => Encoding.ASCII.GetBytes(s.Length % 2 == 1 ? s + " " : s);

    // A 64x16 grey image of eight 8-pixel-wide bands (whole JPEG blocks), band k holding bands[k].
    private string WriteDicom(string name, bool explicitVR, int bits, int[] bands, string center, string width)
    {
        var b = new List<byte>(new byte[128]);
        b.AddRange(Encoding.ASCII.GetBytes("DICM"));
        Element(b, true, 0x0002, 0x0010, "UI", Text(explicitVR ? "1.2.840.10008.1.2.1" : "1.2.840.10008.1.2"));
        Element(b, explicitVR, 0x0028, 0x0002, "US", BitConverter.GetBytes((ushort)1));
        Element(b, explicitVR, 0x0028, 0x0004, "CS", Text("MONOCHROME2"));
        Element(b, explicitVR, 0x0028, 0x0010, "US", BitConverter.GetBytes((ushort)16));
        Element(b, explicitVR, 0x0028, 0x0011, "US", BitConverter.GetBytes((ushort)64));
        Element(b, explicitVR, 0x0028, 0x0100, "US", BitConverter.GetBytes((ushort)bits));
        Element(b, explicitVR, 0x0028, 0x0101, "US", BitConverter.GetBytes((ushort)(bits == 16 ? 12 : 8)));
        Element(b, explicitVR, 0x0028, 0x0103, "US", BitConverter.GetBytes((ushort)0));
        if (center != null)
        {
            Element(b, explicitVR, 0x0028, 0x1050, "DS", Text(center));
            Element(b, explicitVR, 0x0028, 0x1051, "DS", Text(width));
        }
        var pixels = new List<byte>();
        for (int y = 0; y < 16; y++)
            for (int x = 0; x < 64; x++)
            {
                if (bits == 16) pixels.AddRange(BitConverter.GetBytes((ushort)bands[x / 8]));
                else pixels.Add((byte)bands[x / 8]);
            }
        Element(b, explicitVR, 0x7FE0, 0x0010, bits == 16 ? "OW" : "OB", pixels.ToArray());
        string file = Path.Combine(dir, name);
        File.WriteAllBytes(file, b.ToArray());
        return file;
    }

    private void AssertBands(string jpg, int[] expected)
    {
        using (var bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(jpg))))
        {
            Assert.Equal(64, bmp.Width);
            Assert.Equal(16, bmp.Height);
            for (int k = 0; k < expected.Length; k++)
                Assert.InRange(bmp.GetPixel(k * 8 + 4, 8).R, expected[k] - 4, expected[k] + 4);
        }
    }

    [Fact]
    public void Sixteen_bit_explicit_VR_uses_the_window_of_the_file()
    {
        // Window centre 1000, width 1001: up to 499.5 is black, above 1499.5 white, linear between.
        string dcm = WriteDicom("scan16.dcm", true, 16, new[] { 0, 499, 750, 1000, 1250, 1499, 3000, 4095 }, "1000\\2000", "1001\\3000");
        Assert.True(GlobalVar.DICOMtoJPG_with_path(dcm, dir));
        AssertBands(Path.Combine(dir, "scan16.jpg"), new[] { 0, 0, 64, 128, 191, 255, 255, 255 });
    }

    [Fact]
    public void Eight_bit_implicit_VR_without_window_spans_the_pixel_range()
    {
        string out_dir = Path.Combine(dir, "out");
        Directory.CreateDirectory(out_dir);
        string dcm = WriteDicom("scan8.dcm", false, 8, new[] { 10, 60, 110, 160, 210, 210, 10, 110 }, null, null);
        Assert.True(GlobalVar.DICOMtoJPG_with_path(dcm, out_dir));
        AssertBands(Path.Combine(out_dir, "scan8.jpg"), new[] { 0, 64, 128, 191, 255, 255, 0, 128 });
    }

    [Fact]
    public void A_file_that_is_not_DICOM_is_refused()
    {
        string fake = Path.Combine(dir, "fake.dcm");
        File.WriteAllText(fake, "not a DICOM file");
        Assert.False(GlobalVar.DICOMtoJPG_with_path(fake, dir));
        Assert.False(File.Exists(Path.Combine(dir, "fake.jpg")));
    }
}
