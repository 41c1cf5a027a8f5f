/*
 * Packs a list of integers into bytes at a fixed width of bitSize bits each, most significant bit
 * first, and unpacks them again. Mask, filled once by the static constructor, supplies the low-bit
 * masks both directions use. Pack fills each output byte from as many values as fit, taking pieces
 * through ExtractBits, and Unpack rebuilds each value from one or more bytes through WalkCode.
 * Only the low bitSize bits of a value are stored.
 */
using System;
using System.Collections.Generic;




namespace Util
{
    public class ListPacker
    {
        /// <summary>
        /// cap to 32 bits.
        /// </summary>
        private static UInt32[] Mask;

        static ListPacker()
        {
            Mask = new UInt32[33];

            UInt32 value = 1;
            for (int bits = 0; bits <= 32; bits++)
            {
                // Mask[n] is 2^n - 1, e.g. Mask[3] = 7; at n = 32, value has wrapped to 0 in
                // unchecked arithmetic, so 0 - 1 gives all ones.
                Mask[bits] = value - 1; ;
                value *= 2;
            }
        }


        /// <summary>
        /// bitSize must be 1 to 32 to keep Mask lookups in range. Example: {5, 3} at 3 bits is 6
        /// bits in one byte, 101 011 00 = 172.
        /// </summary>
        public static byte[] Pack(IList<int> list, int bitSize)
        {
            int count = list.Count;
            int totalBits = count * bitSize;

            int resultLen = totalBits / 8;
            if (totalBits % 8 != 0)
            {
                resultLen++;
            }


            byte[] result = new byte[resultLen];


            int elementPos = 0;
            int bitPosInput = 0;

            for (int bytePos = 0; bytePos < resultLen; bytePos++)
            {
                byte tempValue = 0;

                int bitPosOutput = 0;

                do
                {
                    byte encodedValue =
                        (byte)ExtractBits(list[elementPos],
                        bitSize, ref elementPos, ref bitPosInput, ref bitPosOutput);

                    // Pieces never overlap within the byte, so adding them acts as a bitwise OR.
                    tempValue += encodedValue;

                } while (elementPos != count && bitPosOutput != 0);

                result[bytePos] = tempValue;
            }


            return result;
        }

        /// <summary>
        /// Every whole bitSize slot is decoded, padding included: three 3-bit values take 2 bytes
        /// and come back as 16 / 3 = 5 values, the last two zero, so the caller must keep the
        /// original count.
        /// </summary>
        public static int[] Unpack(IList<byte> code, int bitSize)
        {
            int codeLen = code.Count;
            int count = codeLen * 8 / bitSize;
            int[] result = new int[count];

            int bytePos = 0;
            int bitPos = 0;

            for (int resultPos = 0; resultPos < count; resultPos++)
            {
                int bitRead = 0;
                int decoded = 0;

                do
                {
                    decoded += WalkCode(bitSize, code[bytePos], ref bitRead, ref bytePos, ref bitPos);
                } while (bitRead < bitSize);

                result[resultPos] = decoded;
            }



            return result;
        }




        /// <summary>
        /// toRead and needRead are the bits still wanted and the bits left in this byte, each minus
        /// one; the value ends exactly at this byte's end, ends inside it, or continues into the
        /// next byte, with the taken bits shifted up to leave room.
        /// </summary>
        private static int WalkCode(int bitSize, byte code, ref int bitRead, ref int bytePos, ref int bitPos)
        {
            int toRead = bitSize - 1 - bitRead;

            int mask = (int)ListPacker.Mask[toRead + 1];

            int needRead = 7 - bitPos;		// remaining bits to read in this byte
            if (toRead == needRead)
            {
                bytePos++;
                bitPos = 0;
                bitRead = bitSize;

                return code & mask;
            }

            if (toRead < needRead)
            {	// need fewer bits than we have in this byte
                bitPos += toRead + 1;
                bitRead += toRead + 1;
                return (code >> (needRead - toRead)) & mask;
            }

            bytePos++;
            bitPos = 0;
            bitRead += needRead + 1;

            return (code << (toRead - needRead)) & mask;
        }



        /// <summary>
        /// Returns the next piece of data that fits the current output byte, already shifted into
        /// place, and advances both bit positions; a value split across bytes yields its high bits
        /// first.
        /// </summary>
        private static int ExtractBits(int data, int bitSize,
            ref int elementPos, ref int bitPosInput, ref int bitPosOutput)
        {

            int value = (int)(data & ListPacker.Mask[bitSize - bitPosInput]);

            int remainingInputBitSize = bitSize - bitPosInput;
            int remainingOutputBitSize = 8 - bitPosOutput;

            if (remainingInputBitSize <= remainingOutputBitSize)
            {
                elementPos++;
                bitPosInput = 0;
                bitPosOutput += remainingInputBitSize;
                if (bitPosOutput == 8)
                {
                    bitPosOutput = 0;
                }

                return value << (remainingOutputBitSize - remainingInputBitSize);
            }

            bitPosInput += remainingOutputBitSize;
            bitPosOutput = 0;

            return value >> (remainingInputBitSize - remainingOutputBitSize);
        }

    }

}
