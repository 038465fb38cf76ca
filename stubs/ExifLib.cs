// Stands in for ExifLib (ExifReader), which no package registry here serves. It reads a JPEG file's EXIF
// block (APP1 "Exif", TIFF IFD0 and IFD1): tag values such as Orientation, and the embedded JPEG thumbnail.
// A file that is not a JPEG, or a JPEG without EXIF, throws ExifLibException as the callers expect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ExifLib
{
    public enum ExifTags : ushort
    {
        Orientation = 0x0112
    }

    public class ExifLibException : Exception
    {
        public ExifLibException(string message) : base(message) { }
    }

    public class ExifReader : IDisposable
    {
        private const ushort ThumbnailOffsetTag = 0x0201;
        private const ushort ThumbnailLengthTag = 0x0202;

        private byte[] tiff;          // the TIFF block inside APP1, offsets are relative to its start
        private bool littleEndian;
        private readonly Dictionary<ushort, int> ifd0 = new Dictionary<ushort, int>();   // tag -> entry position
        private readonly Dictionary<ushort, int> ifd1 = new Dictionary<ushort, int>();

        public ExifReader(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                tiff = ReadExifBlock(fs);
            }
            if (tiff.Length < 8 || !((tiff[0] == 'I' && tiff[1] == 'I') || (tiff[0] == 'M' && tiff[1] == 'M')))
                throw new ExifLibException("Invalid TIFF header in EXIF data");
            littleEndian = tiff[0] == 'I';
            if (U16(2) != 42)
                throw new ExifLibException("Invalid TIFF header in EXIF data");
            int next = ReadIfd((int)U32(4), ifd0);
            if (next > 0)
                ReadIfd(next, ifd1);
        }

        // Walks the JPEG markers up to the APP1 segment holding "Exif\0\0" and returns the TIFF block after it.
        private static byte[] ReadExifBlock(Stream s)
        {
            if (s.ReadByte() != 0xFF || s.ReadByte() != 0xD8)
                throw new ExifLibException("File is not a valid JPEG");
            while (true)
            {
                int b = s.ReadByte();
                while (b == 0xFF) b = s.ReadByte();   // marker fill bytes
                int marker = b;
                if (marker < 0 || marker == 0xD9 || marker == 0xDA)
                    throw new ExifLibException("Unable to locate EXIF content");
                int hi = s.ReadByte(), lo = s.ReadByte();
                if (lo < 0)
                    throw new ExifLibException("Unexpected end of JPEG file");
                int length = (hi << 8 | lo) - 2;
                byte[] data = new byte[Math.Max(length, 0)];
                if (s.Read(data, 0, data.Length) != data.Length)
                    throw new ExifLibException("Unexpected end of JPEG file");
                if (marker == 0xE1 && data.Length > 6 && Encoding.ASCII.GetString(data, 0, 6) == "Exif\0\0")
                {
                    byte[] block = new byte[data.Length - 6];
                    Array.Copy(data, 6, block, 0, block.Length);
                    return block;
                }
            }
        }

        private ushort U16(int pos)
        {
            CheckRange(pos, 2);
            return littleEndian ? (ushort)(tiff[pos] | tiff[pos + 1] << 8) : (ushort)(tiff[pos] << 8 | tiff[pos + 1]);
        }

        private uint U32(int pos)
        {
            CheckRange(pos, 4);
            return littleEndian
                ? (uint)(tiff[pos] | tiff[pos + 1] << 8 | tiff[pos + 2] << 16 | tiff[pos + 3] << 24)
                : (uint)(tiff[pos] << 24 | tiff[pos + 1] << 16 | tiff[pos + 2] << 8 | tiff[pos + 3]);
        }

        private void CheckRange(int pos, int count)
        {
            if (pos < 0 || pos + count > tiff.Length)
                throw new ExifLibException("EXIF offset out of range");
        }

        // Records each 12-byte entry's position by tag and returns the offset of the next IFD (0 for none).
        private int ReadIfd(int offset, Dictionary<ushort, int> entries)
        {
            int count = U16(offset);
            for (int i = 0; i < count; i++)
            {
                int entry = offset + 2 + i * 12;
                entries[U16(entry)] = entry;
            }
            return (int)U32(offset + 2 + count * 12);
        }

        // Reads an entry's first value: BYTE, ASCII, SHORT, LONG, RATIONAL, SLONG and SRATIONAL.
        private object EntryValue(int entry)
        {
            ushort type = U16(entry + 2);
            uint count = U32(entry + 4);
            int[] sizes = { 0, 1, 1, 2, 4, 8, 1, 1, 2, 4, 8 };
            if (type == 0 || type >= sizes.Length)
                return null;
            int dataPos = sizes[type] * count <= 4 ? entry + 8 : (int)U32(entry + 8);
            switch (type)
            {
                case 1: case 7: CheckRange(dataPos, 1); return tiff[dataPos];
                case 2: CheckRange(dataPos, (int)count); return Encoding.ASCII.GetString(tiff, dataPos, (int)count).TrimEnd('\0');
                case 3: return U16(dataPos);
                case 4: return U32(dataPos);
                case 9: return (int)U32(dataPos);
                case 5: return (double)U32(dataPos) / U32(dataPos + 4);
                case 10: return (double)(int)U32(dataPos) / (int)U32(dataPos + 4);
                default: return null;
            }
        }

        /// <summary>Reads a tag of IFD0. Returns false when the file does not have it.</summary>
        public bool GetTagValue<T>(ExifTags tag, out T result)
        {
            result = default(T);
            int entry;
            if (!ifd0.TryGetValue((ushort)tag, out entry))
                return false;
            object value = EntryValue(entry);
            if (value == null)
                return false;
            result = (T)Convert.ChangeType(value, typeof(T));
            return true;
        }

        /// <summary>The JPEG thumbnail stored in IFD1, or null when the file has none.</summary>
        public byte[] GetJpegThumbnailBytes()
        {
            int offsetEntry, lengthEntry;
            if (!ifd1.TryGetValue(ThumbnailOffsetTag, out offsetEntry) || !ifd1.TryGetValue(ThumbnailLengthTag, out lengthEntry))
                return null;
            int offset = Convert.ToInt32(EntryValue(offsetEntry));
            int length = Convert.ToInt32(EntryValue(lengthEntry));
            if (length <= 0)
                return null;
            CheckRange(offset, length);
            byte[] thumbnail = new byte[length];
            Array.Copy(tiff, offset, thumbnail, 0, length);
            return thumbnail;
        }

        public void Dispose()
        {
            tiff = null;
        }
    }
}
