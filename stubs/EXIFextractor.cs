// Stand-in for the Goheer.EXIF EXIF reader, written for oblaria: the constructor and the
// enumeration of System.Web.UI.Pair (tag name, value text) that GetOrientationFromExif uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.UI;

namespace Goheer.EXIF
{
    /// <summary>
    /// Reads the EXIF/TIFF tags of an image file through System.Drawing's PropertyItems and
    /// enumerates them as Pair(First = tag name, Second = value as text). Numbers are written in
    /// invariant decimal (Orientation gives "1" to "8"), rationals as "n/d", text without its
    /// trailing NUL. Tags with no name here are named "0x" plus their id in hex.
    /// </summary>
    public class EXIFextractor : IEnumerable
    {
        private static readonly Dictionary<int, string> tagNames = new Dictionary<int, string>
        {
            { 0x010E, "ImageDescription" },
            { 0x010F, "Make" },
            { 0x0110, "Model" },
            { 0x0112, "Orientation" },
            { 0x011A, "XResolution" },
            { 0x011B, "YResolution" },
            { 0x0128, "ResolutionUnit" },
            { 0x0131, "Software" },
            { 0x0132, "DateTime" },
            { 0x013B, "Artist" },
            { 0x8298, "Copyright" },
            { 0x829A, "ExposureTime" },
            { 0x829D, "FNumber" },
            { 0x8822, "ExposureProgram" },
            { 0x8827, "ISOSpeedRatings" },
            { 0x9003, "DateTimeOriginal" },
            { 0x9004, "DateTimeDigitized" },
            { 0x9201, "ShutterSpeedValue" },
            { 0x9202, "ApertureValue" },
            { 0x9204, "ExposureBiasValue" },
            { 0x9207, "MeteringMode" },
            { 0x9209, "Flash" },
            { 0x920A, "FocalLength" },
            { 0xA001, "ColorSpace" },
            { 0xA002, "PixelXDimension" },
            { 0xA003, "PixelYDimension" },
        };

        private readonly List<Pair> tags = new List<Pair>();

        /// <summary>
        /// Reads the tags of file at once. The two other arguments are separators of the original
        /// library's text output; the enumeration does not use them.
        /// </summary>
        public EXIFextractor(string file, string separator, string separator2)
        {
            bool bigEndian;
            using (FileStream stream = File.OpenRead(file))
            {
                bigEndian = IsExifBigEndian(stream);
            }
            // libgdiplus reads the EXIF block only when it opens the file itself (not from a
            // stream), and MONO_IOMAP does not reach it, so it gets the path with slashes.
            if (Path.DirectorySeparatorChar == '/')
            {
                file = file.Replace('\\', '/');
            }
            using (Image image = Image.FromFile(file))
            {
                foreach (PropertyItem item in image.PropertyItems)
                {
                    string name;
                    if (!tagNames.TryGetValue(item.Id, out name))
                    {
                        name = "0x" + item.Id.ToString("X4");
                    }
                    tags.Add(new Pair(name, ValueText(item, bigEndian)));
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return tags.GetEnumerator();
        }

        /// <summary>
        /// libgdiplus hands the EXIF values of a JPEG over in the byte order of the file's TIFF
        /// header ("II" little, "MM" big endian), so that order is read from the APP1 segment.
        /// </summary>
        private static bool IsExifBigEndian(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            if (stream.Length < 4 || reader.ReadByte() != 0xFF || reader.ReadByte() != 0xD8)
            {
                return false;
            }
            while (stream.Position + 4 <= stream.Length)
            {
                if (reader.ReadByte() != 0xFF)
                {
                    return false;
                }
                int marker = reader.ReadByte();
                if (marker == 0xD9 || marker == 0xDA)
                {
                    return false;
                }
                int length = (reader.ReadByte() << 8) | reader.ReadByte();
                long next = stream.Position + length - 2;
                if (marker == 0xE1 && length >= 10)
                {
                    byte[] head = reader.ReadBytes(8);
                    if (Encoding.ASCII.GetString(head, 0, 4) == "Exif")
                    {
                        return head[6] == (byte)'M' && head[7] == (byte)'M';
                    }
                }
                stream.Position = next;
            }
            return false;
        }

        /// <summary>
        /// Property item types: 1 byte, 2 ASCII, 3 short, 4 long, 5 rational, 7 undefined,
        /// 9 signed long, 10 signed rational. Several values are separated by a space.
        /// </summary>
        private static string ValueText(PropertyItem item, bool bigEndian)
        {
            byte[] v = item.Value ?? new byte[0];
            if (bigEndian && BitConverter.IsLittleEndian)
            {
                v = (byte[])v.Clone();
                int size = item.Type == 3 ? 2 : (item.Type == 4 || item.Type == 5 || item.Type == 9 || item.Type == 10) ? 4 : 1;
                for (int i = 0; i + size <= v.Length; i += size)
                {
                    Array.Reverse(v, i, size);
                }
            }
            List<string> parts = new List<string>();
            switch (item.Type)
            {
                case 2:
                    return Encoding.ASCII.GetString(v).TrimEnd('\0');
                case 3:
                    for (int i = 0; i + 1 < v.Length; i += 2)
                    {
                        parts.Add(BitConverter.ToUInt16(v, i).ToString(CultureInfo.InvariantCulture));
                    }
                    break;
                case 4:
                    for (int i = 0; i + 3 < v.Length; i += 4)
                    {
                        parts.Add(BitConverter.ToUInt32(v, i).ToString(CultureInfo.InvariantCulture));
                    }
                    break;
                case 9:
                    for (int i = 0; i + 3 < v.Length; i += 4)
                    {
                        parts.Add(BitConverter.ToInt32(v, i).ToString(CultureInfo.InvariantCulture));
                    }
                    break;
                case 5:
                    for (int i = 0; i + 7 < v.Length; i += 8)
                    {
                        parts.Add(BitConverter.ToUInt32(v, i).ToString(CultureInfo.InvariantCulture) + "/" +
                            BitConverter.ToUInt32(v, i + 4).ToString(CultureInfo.InvariantCulture));
                    }
                    break;
                case 10:
                    for (int i = 0; i + 7 < v.Length; i += 8)
                    {
                        parts.Add(BitConverter.ToInt32(v, i).ToString(CultureInfo.InvariantCulture) + "/" +
                            BitConverter.ToInt32(v, i + 4).ToString(CultureInfo.InvariantCulture));
                    }
                    break;
                default:
                    foreach (byte b in v)
                    {
                        parts.Add(b.ToString(CultureInfo.InvariantCulture));
                    }
                    break;
            }
            return string.Join(" ", parts.ToArray());
        }
    }
}
