/*
 * Splits a raw ISO 8583 message into strings: a four-character ASCII MTI, then a binary bitmap,
 * then each field whose bit is set. Fields are read in ascending order with one running offset, so
 * each field's start depends on the lengths of all earlier present fields. FieldLength gives each
 * field either its fixed length or how many ASCII length digits come before its value.
 */
using System;
using System.Text;

namespace EvtetecISO
{
    public class Iso8583
    {
        // Length of each field of ISO 8583 (1987): fixed length, or -2 for LLVAR and -3 for LLLVAR
        private static readonly int[] FieldLength =
        {
            0, 16, -2, 6, 12, 12, 12, 10, 8, 8, 8, 6, 6, 4, 4, 4, 4, 4, 4, 3, 3, 3, 3, 3, 3, 2, 2, 1, 9, 9, 9, 9,
            -2, -2, -2, -2, -3, 12, 6, 2, 3, 8, 15, 40, -2, -2, -3, -3, -3, 3, 3, 3, 16, 16, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, 16,
            1, 1, 2, 3, 3, 3, 4, 4, 6, 10, 10, 10, 10, 10, 10, 10, 10, 12, 12, 12, 12, 16, 16, 16, 16, 42, 1, 2, 5, 7, 42, 16,
            17, 25, -2, -2, -2, -2, -2, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, -3, 16
        };

        /// <summary>
        /// Index 0: MTI, 1: bitmap in hex, n: the value of field n (null where absent). Truncated data throws.
        /// </summary>
        public string[] Parse(byte[] data)
        {
            var fields = new string[129];
            fields[0] = Encoding.ASCII.GetString(data, 0, 4);

            // A set top bit in the first bitmap byte means a secondary bitmap follows, so 16 bytes
            // cover fields up to 128; otherwise 8 bytes cover fields up to 64.
            var bitmapLength = (data[4] & 0x80) != 0 ? 16 : 8;
            var bitmap = new byte[bitmapLength];
            Array.Copy(data, 4, bitmap, 0, bitmapLength);
            fields[1] = BitConverter.ToString(bitmap).Replace("-", "");

            var offset = 4 + bitmapLength;
            // Starts at 2 because bit 1 only flags the secondary bitmap, which is already read.
            for (var field = 2; field <= bitmapLength * 8; field++)
            {
                // Bits run most significant first: field 3 tests byte 0 with mask 0x80 >> 2 =
                // 0x20.
                if ((bitmap[(field - 1) / 8] & (0x80 >> ((field - 1) % 8))) == 0)
                    continue;

                var length = FieldLength[field];
                if (length < 0)
                {
                    var lengthDigits = -length;
                    // For a field with -2, the digits "16" give a 16-character value read right
                    // after them.
                    length = int.Parse(Encoding.ASCII.GetString(data, offset, lengthDigits));
                    offset += lengthDigits;
                }

                fields[field] = Encoding.ASCII.GetString(data, offset, length);
                offset += length;
            }

            return fields;
        }
    }
}
