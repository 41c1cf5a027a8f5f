/*
 * Reads and writes self-describing array files in the netcdf classic layout: a big-endian XDR
 * header (magic word, record count, then dimension, attribute and variable arrays) followed by
 * fixed-size variable data and then records that grow along one unlimited dimension. Public calls
 * such as nccreate, ncopen, ncdimdef, ncvardef, ncattput, ncendef, ncvarput, ncvarget and ncclose
 * name an open file by an integer slot in the shared static table _cdfs, and report failure by
 * returning -1 after NCadvise records the reason in ncerr. Each handle owns an XDR stream whose
 * x_op selects encoding, decoding or freeing, so one xdr_* routine both writes and parses a
 * structure; below it a biobuf pages the file through an 8192-byte buffer. Definitions change only
 * in define mode: ncredef copies the header into a temporary file and swaps handles, and ncendef
 * lays out offsets, writes the header, copies or fills the data and renames the temporary file
 * back.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// All open-file state lives in static fields, so every instance shares the same table of
    /// handles; nearly every entry point is static and works only through cdfid numbers.
    /// </summary>
    public class AIACommon
    {
        #region constants

        /// <summary>
        /// Byte offset of the record-count word in the header; it directly follows the 4-byte magic
        /// word, so xdr_numrecs can seek straight to it and rewrite only the count.
        /// </summary>
        private const Int32 RECPOS = 4;
        /// <summary>
        /// Message table read by strerror; while it is null, strerror returns null for every code.
        /// </summary>
        private string[] sys_errlist;
        /// <summary>
        /// Directory separator NCtempname searches for, so a temporary name lands in the same
        /// directory as the file being redefined.
        /// </summary>
        private const char SEP = '\\';
        /// <summary>
        /// Chunk size NC_dcpy copies through when moving variable or record data from one file to
        /// another.
        /// </summary>
        private const Int32 NC_DCP_BUFSIZE = 8192;
        /// <summary>
        /// Bits of ncopts; NCadvise prints a message only when NC_VERBOSE is set.
        /// </summary>
        private const Int32 NC_FATAL = 1;
        private const Int32 NC_VERBOSE = 2;
        private const Int32 FILENAME_MAX = 255;
        private const Int32 NCMAGIC = 0x43444601;        /* 'C','D','F','\01' */
        /// <summary>
        /// Magic word of a link file; xdr_cdf recognises it only to reject it.
        /// </summary>
        private const Int32 NCLINKMAGIC = 0x43444E01;
        private const Boolean USE_ENUM = true;
        private const Int32 NC_OLD_FILLVALUES = 0;
        /// <summary>
        /// Fill values, one per external type, that NC_arrayfill and xdr_NC_fill write into data
        /// nobody has stored yet.
        /// </summary>
        private const Byte FILL_BYTE = 129;
        private const Byte FILL_CHAR = 0;
        private const Int16 FILL_SHORT = -32767;
        private const Int32 FILL_LONG = -2147483647;
        private const Single FILL_FLOAT = 9.96921e+36f;
        private const Double FILL_DOUBLE = 9.969209968386869e+36;
        /// <summary>
        /// Name of the per-variable attribute that overrides the default fill in xdr_NC_fill when
        /// it has the variable's type and exactly one value.
        /// </summary>
        private const String _FillValue = "_FillValue";

        /// <summary>
        /// Bit flags kept in NC.flags: NC_RDWR marks a writable handle, NC_CREAT a file made by
        /// nccreate, NC_INDEF define mode, NC_NDIRTY an unsaved record count, NC_HDIRTY an unsaved
        /// header, NC_HSYNC and NC_NSYNC ask for immediate header or count writes, and NC_NOFILL
        /// turns fill writing off.
        /// </summary>
        private const Int32 NC_RDWR = 1;
        private const Int32 NC_CREAT = 2;
        private const Int32 NC_EXCL = 4;
        private const Int32 NC_INDEF = 8;
        private const Int32 NC_NSYNC = 16;
        private const Int32 NC_HSYNC = 32;
        private const Int32 NC_NDIRTY = 64;
        private const Int32 NC_HDIRTY = 128;
        private const Int32 NC_NOFILL = 256;
        private const Int32 NC_LINK = 32768;
        /// <summary>
        /// NC_FILL and NC_NOFILL are also the two modes ncsetfill accepts and returns.
        /// </summary>
        private const Int32 NC_FILL = 0;
        /// <summary>
        /// Open modes for nccreate and ncopen, built from the flag bits above: NC_CLOBBER is 11 =
        /// NC_RDWR | NC_CREAT | NC_INDEF and NC_NOCLOBBER is 15, adding NC_EXCL; NC_WRITE equals
        /// NC_RDWR and NC_NOWRITE is zero. NCxdrfile_create switches on exactly these four
        /// low-nibble values.
        /// </summary>
        public const Int32 NC_NOWRITE = 0;
        private const Int32 NC_WRITE = 1;
        public const Int32 NC_CLOBBER = 11;
        private const Int32 NC_NOCLOBBER = 15;
        /// <summary>
        /// A dimension size of 0 marks the unlimited record dimension; IS_RECVAR tests a variable's
        /// first shape entry against it.
        /// </summary>
        public const Int32 NC_UNLIMITED = 0;
        /// <summary>
        /// Variable id that addresses the file's global attribute list instead of a variable's.
        /// </summary>
        public const Int32 NC_GLOBAL = -1;

        /// <summary>
        /// Capacity limits: open handles in _cdfs, dimensions per file, attributes per list,
        /// variables per file, name bytes, and dimensions per variable.
        /// </summary>
        private const Int32 MAX_NC_OPEN = 32;
        private const Int32 MAX_NC_DIMS = 32;
        private const Int32 MAX_NC_ATTRS = 512;
        private const Int32 MAX_NC_VARS = 512;
        private const Int32 MAX_NC_NAME = 128;
        private const Int32 MAX_VAR_DIMS = 32;

        /// <summary>
        /// Codes stored in ncerr by NCadvise; a failing call returns -1 and leaves its reason here.
        /// </summary>
        private const Int32 NC_NOERR = 0;
        private const Int32 NC_EBADID = 1;
        private const Int32 NC_ENFILE = 2;
        private const Int32 NC_EEXIST = 3;
        private const Int32 NC_EINVAL = 4;
        private const Int32 NC_EPERM = 5;
        private const Int32 NC_ENOTINDEFINE = 6;
        private const Int32 NC_EINDEFINE = 7;
        private const Int32 NC_EINVALCOORDS = 8;
        private const Int32 NC_EMAXDIMS = 9;
        private const Int32 NC_ENAMEINUSE = 10;
        private const Int32 NC_ENOTATT = 11;
        private const Int32 NC_EMAXATTS = 12;
        private const Int32 NC_EBADTYPE = 13;
        private const Int32 NC_EBADDIM = 14;
        private const Int32 NC_EUNLIMPOS = 15;
        private const Int32 NC_EMAXVARS = 16;
        private const Int32 NC_ENOTVAR = 17;
        private const Int32 NC_EGLOBAL = 18;
        private const Int32 NC_ENOTNC = 19;
        private const Int32 NC_ESTS = 20;
        private const Int32 NC_EMAXNAME = 21;
        private const Int32 NC_ENTOOL = 21;
        private const Int32 NC_EUNLIMIT = 22;
        private const Int32 NC_EXDR = 32;
        private const Int32 NC_SYSERR = -1;

        /// <summary>
        /// NCxdr_shortsb packs at most NC_NSHRTS_PER shorts of 2 bytes each into an NC_SHRT_BUFSIZ
        /// byte buffer, so 4096 * 2 = 8192 fills it exactly.
        /// </summary>
        private const Int32 NC_SHRT_BUFSIZ = 8192;
        private const Int32 NC_NSHRTS_PER = 4096;
        /// <summary>
        /// Every XDR item occupies a multiple of this many bytes; shorter data is padded with
        /// zeros.
        /// </summary>
        private const Int32 BYTES_PER_XDR_UNIT = 4;
        private const xdrproc_t NULL_xdrproc_t = null;
        private const Int32 XDR_FALSE = 0;
        private const Int32 XDR_TRUE = 1;
        /// <summary>
        /// All-ones size limit passed by xdr_wrapstring, so no string length is rejected, and
        /// handed to xdr_union's element routines.
        /// </summary>
        private const UInt32 LASTUNSIGNED = 0xFFFFFFFFu;

        /// <summary>
        /// Open flags in the POSIX style that new_biobuf translates to FileMode and FileAccess; the
        /// low two bits choose read-only, write-only or read-write.
        /// </summary>
        private const UInt16 _O_RDONLY = 0;
        private const UInt16 _O_WRONLY = 1;
        private const UInt16 _O_RDWR = 2;
        private const UInt16 _O_APPEND = 8;
        private const UInt16 _O_CREAT = 256;
        private const UInt16 _O_TRUNC = 512;
        private const UInt16 _O_EXCL = 1024;

        /// <summary>
        /// External sizes of a short and a long; byte and short positions are aligned down to
        /// NCLONGSIZE boundaries before access.
        /// </summary>
        const Int32 NCSHRTSIZE = 2;
        const Int32 NCLONGSIZE = 4;

        #endregion

        /// <summary>
        /// Number of _cdfs slots in use, counting gaps: one past the highest occupied slot, lowered
        /// only when the last slot is released. Ids outside 0 to _ncdf - 1 are invalid.
        /// </summary>
        private static Int32 _ncdf = 0;
        /// <summary>
        /// Open handles indexed by cdfid; a null entry is a free slot reused by NC_open and
        /// ncredef. During a redefinition the original handle sits in a second slot that the copy's
        /// redefid names.
        /// </summary>
        private static NC[] _cdfs = new NC[MAX_NC_OPEN];
        /// <summary>
        /// Three-letter counter advanced by NCtempname on each call; the trailing NUL stops its
        /// carry.
        /// </summary>
        private static char[] seed = new char[] { 'a', 'a', 'a', '\0' };
        /// <summary>
        /// Code of the last error recorded by NCadvise; success does not clear it.
        /// </summary>
        private static Int32 ncerr = 0;
        /// <summary>
        /// 3 is NC_FATAL | NC_VERBOSE, so errors are printed to Console.Error by default.
        /// </summary>
        private static Int32 ncopts = 3;
        /// <summary>
        /// Four zero bytes that xdr_opaque writes as padding when encoding.
        /// </summary>
        private static byte[] xdr_zero = new byte[4];
        /// <summary>
        /// Scratch buffer that xdr_opaque reads padding into when decoding; its contents are
        /// discarded.
        /// </summary>
        private static byte[] crud = new byte[4];

        #region xdr_d.c

        // In C#, use BitConverter, instead of a struct with overlapping field offsets.
        internal class xdr_d_union
        {
            /// <summary>
            /// Reinterprets the 8 stored bytes as a double in host byte order through BitConverter;
            /// setting it replaces the whole byte array.
            /// </summary>
            internal double dd
            {
                get { return System.BitConverter.ToDouble(_bb, 0); }
                set { _bb = BitConverter.GetBytes(value); }
            }

            /// <summary>
            /// Exposes single bytes: reading widens a byte to double and writing truncates the
            /// value to a byte.
            /// </summary>
            internal double this[int index]
            {
                get { return _bb[index]; }
                set { _bb[index] = (byte)value; }
            }

            private byte[] _bb = new byte[8];
        };
        internal xdr_d_union xdr_d_infs = new xdr_d_union();

        internal double XDR_D_INFINITY
        {
            get { return xdr_d_infinity; }
        }
        private double xdr_d_infinity = Double.MaxValue;

        #endregion

        #region xdr_f.c

        internal class xdr_f_union
        {
            /// <summary>
            /// Same byte view as xdr_d_union, for a 4-byte float.
            /// </summary>
            internal float ff
            {
                get { return BitConverter.ToSingle(_ff, 0); }
                set { _ff = BitConverter.GetBytes(value); }
            }


            internal float this[int index]
            {
                get { return _ff[index]; }
                set { _ff[index] = (byte)value; }
            }

            private byte[] _ff = new byte[4];
        };
        internal xdr_f_union xdr_f_infs = new xdr_f_union();

        internal float XDR_F_INFINITY
        {
            get { return xdr_f_infinity; }
        }
        private float xdr_f_infinity = Single.MaxValue;
        #endregion

        /// <summary>
        /// Pairs a discriminant value with the routine xdr_union calls when the transferred
        /// discriminant equals it; an entry whose proc is null ends the table.
        /// </summary>
        internal struct xdr_discrim
        {
            internal Int32 value { get; set; }
            internal XDRDiscrimProc proc { get; private set; }
            internal delegate bool XDRDiscrimProc(XDR xdr, ref object charp, uint u32Value);
        }

        /// <summary>
        /// Disposes the referenced object when it implements IDisposable and clears the caller's
        /// reference either way.
        /// </summary>
        private static void Free(ref object ptr)
        {
            IDisposable disposable = ptr as IDisposable;
            if (disposable != null)
                disposable.Dispose();
            ptr = null;
        }

        private static Int32 ARRAYLEN(object[] arr)
        {
            return arr.Length;
        }

        /// <summary>
        /// Smaller of two unsigned values; xdr_NCvdata uses it to size a leading partial word.
        /// </summary>
        private static UInt32 MIN(UInt32 mm, UInt32 nn)
        {
            return ((mm) <= (nn)) ? (mm) : (nn);
        }

        private static Int32 MAX(Int32 mm, Int32 nn)
        {
            return ((mm) >= (nn)) ? (mm) : (nn);
        }

        /// <summary>
        /// Element routine for xdr_vector and xdr_array: it receives the container by reference and
        /// the index of the element to move, and returns false to stop the loop.
        /// </summary>
        internal delegate bool xdrproc_t(XDR xdr, ref object caddrt, Int32 i32VectorIndex);

        /// <summary>
        /// Lets objects of other types report their external size to NC_xlen_array, which adds
        /// GetSize for each element it does not size itself.
        /// </summary>
        public interface ISizable
        {
            Int32 GetSize();
        }

        /// <summary>
        /// Rounds up to the next multiple of 4: 5 gives (5 + 3) / 4 * 4 = 8, and 8 stays 8.
        /// </summary>
        internal Int32 RNDUP(Int32 x)
        {
            return (x + BYTES_PER_XDR_UNIT - 1) / BYTES_PER_XDR_UNIT * BYTES_PER_XDR_UNIT;
        }

        #region xdr_float.c

        /// <summary>
        /// Reverses four bytes in place, turning 01 02 03 04 into 04 03 02 01.
        /// </summary>
        private static void EndianSwap32(byte[] buffer)
        {
            byte b = buffer[0];
            buffer[0] = buffer[3];
            buffer[3] = b;
            b = buffer[1];
            buffer[1] = buffer[2];
            buffer[2] = b;
        }
        /// <summary>
        /// Moves one 4-byte IEEE float in the direction set by xdrs.x_op; XDR_FREE has nothing to
        /// release and succeeds, and any other op fails.
        /// </summary>
        private static bool xdr_float(XDR xdrs, ref float fp)
        {
            byte[] buffer;
            switch (xdrs.x_op)
            {
                case xdr_op.XDR_ENCODE:
                    // Reversing BitConverter's bytes yields most-significant-first order on a
                    // little-endian host, which is the order the file holds.
                    buffer = BitConverter.GetBytes(fp);
                    EndianSwap32(buffer);
                    return XDR_PUTBYTES(xdrs, buffer, 4);

                case xdr_op.XDR_DECODE:
                    // XDR_GETLONG has already turned the big-endian word into a host integer, so
                    // its host bytes are the float's bytes and no second swap is needed.
                    Int32 o32 = 0;
                    Boolean isOk = XDR_GETLONG(xdrs, ref o32);
                    byte[] bb = BitConverter.GetBytes(o32);
                    fp = BitConverter.ToSingle(bb, 0);
                    return isOk;

                case xdr_op.XDR_FREE:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Moves one 8-byte double as two 4-byte words, high word first.
        /// </summary>
        private static bool xdr_double(XDR xdrs, ref double dp)
        {
            byte[] buffer, buf2;
            switch (xdrs.x_op)
            {
                case xdr_op.XDR_ENCODE:
                    // On a little-endian host bytes 4 to 7 hold the high half, so that half is
                    // swapped and written first, then the swapped low half; the file then holds
                    // all eight bytes most significant first.
                    byte[] bb = BitConverter.GetBytes(dp);  // these are two 4 byte numbers
                    buffer = new byte[4];   // front half
                    Array.Copy(bb, 4, buffer, 0, 4);
                    buf2 = new byte[4];     // back half
                    Array.Copy(bb, 0, buf2, 0, 4);
                    EndianSwap32(buffer);
                    bool retbuf = XDR_PUTBYTES(xdrs, buffer, 4);
                    EndianSwap32(buf2);
                    bool retbuf2 = XDR_PUTBYTES(xdrs, buf2, 4);
                    return retbuf && retbuf2;

                case xdr_op.XDR_DECODE:
                    // The first word read is the high half; each arrives in host order, so placing
                    // the second word in bytes 0 to 3 and the first in bytes 4 to 7 rebuilds the
                    // host double.
                    Int32 o32 = 0;
                    Boolean isOk = XDR_GETLONG(xdrs, ref o32);
                    Int32 o32_2 = 0;
                    Boolean isOk2 = XDR_GETLONG(xdrs, ref o32_2);
                    buffer = BitConverter.GetBytes(o32);
                    buf2 = BitConverter.GetBytes(o32_2);
                    bb = new byte[8];
                    Array.Copy(buf2, 0, bb, 0, 4);
                    Array.Copy(buffer, 0, bb, 4, 4);
                    dp = BitConverter.ToDouble(bb, 0);
                    return isOk && isOk2;

                case xdr_op.XDR_FREE:
                    return true;
            }
            return false;
        }

        #endregion

        #region xdrposix.c

        /// <summary>
        /// Page buffer over one FileStream: the file is handled in 8192-byte pages, with page
        /// naming the page held in base_, cnt its valid bytes, ptr the cursor, and isdirty set once
        /// it changes. rdbuf and wrbuf move whole pages between base_ and the file, and bioread and
        /// biowrite move caller bytes across page boundaries.
        /// </summary>
        internal class biobuf
        {
            internal System.IO.BinaryReader Reader { get; private set; }
            internal System.IO.BinaryWriter Writer { get; private set; }
            internal biobuf(System.IO.BinaryReader br, System.IO.BinaryWriter bw)
            {
                Reader = br;
                Writer = bw;
            }
            /// <summary>
            /// mode holds the _O_ flags the file was opened with; biowrite and wrbuf refuse to
            /// write without _O_WRONLY or _O_RDWR.
            /// </summary>
            internal Int32 mode;
            internal Int32 isdirty;
            internal UInt32 page;
            /// <summary>
            /// nread is the byte count of the last page read, and wrbuf seeks back before writing
            /// only when it is nonzero; nwrote is the count of the last page written, and rdbuf
            /// skips its seek when that equals a full page.
            /// </summary>
            internal Int32 nread;
            internal Int32 nwrote;
            internal Int32 cnt;
            internal Int32 ptr;
            internal const Int32 BIOBUFSIZ = 8 * 1024;
            internal Byte[] base_ = new Byte[BIOBUFSIZ];

            /// <summary>
            /// CNT is the cursor, REM the bytes still readable in the page and BREM the room left
            /// to write: with cnt 100 and ptr 40, REM is 60 and BREM is 8152.
            /// </summary>
            internal Int32 CNT() { return ptr; }
            internal Int32 REM() { return (cnt - CNT()); }
            internal Int32 BREM() { return (BIOBUFSIZ - CNT()); }
            /// <summary>
            /// Disposes the reader and the writer and clears both references; for read-write modes
            /// both wrap the same stream.
            /// </summary>
            internal void close()
            {
                if (Reader != null)
                {
                    Reader.Dispose();
                    Reader = null;
                }
                if (Writer != null)
                {
                    Writer.Dispose();
                    Writer = null;
                }
            }
        }

        /// <summary>
        /// Returns null when the file does not exist.
        /// </summary>
        private static System.IO.BinaryReader DoCreateFileReader(String strFileName)
        {
            System.IO.BinaryReader br;
            AIACommon.DoCreateFileReader(strFileName, out br);
            return br;
        }
        /// <summary>
        /// Opens an existing file for reading; false with a null reader means the file was not
        /// found.
        /// </summary>
        private static Boolean DoCreateFileReader(String strFileName, out System.IO.BinaryReader br)
        {
            br = null;
            if (!System.IO.File.Exists(strFileName))
                return false;
            System.IO.FileStream sr = new FileStream(strFileName, FileMode.Open);
            br = new System.IO.BinaryReader(sr);
            return true;
        }
        /// <summary>
        /// Creates or truncates the file and returns a writer over it.
        /// </summary>
        private static System.IO.BinaryWriter DoCreateFileWriter(String strFileName)
        {
            return new System.IO.BinaryWriter(new System.IO.FileStream(strFileName, FileMode.Create));
        }
        /// <summary>
        /// Opens path according to the POSIX-style fmode and wraps the stream in a fresh biobuf at
        /// page 0 with an empty buffer. fileShare applies only when an existing file is opened. Any
        /// exception prints the file name and returns null, which callers treat as failure.
        /// </summary>
        private static biobuf new_biobuf(String path, FileShare fileShare, Int32 fmode, Boolean bRead, Boolean bWrite)
        {
            FileStream fs = null;
            System.IO.BinaryReader bioReader = null;
            System.IO.BinaryWriter bioWriter = null;

            // _O_RDONLY, which is zero, is the only read-only mode; every other value opens for
            // reading and writing.
            FileAccess fileAccess;
            if (fmode == _O_RDONLY)
                fileAccess = FileAccess.Read;
            else
                fileAccess = FileAccess.ReadWrite;

            // Only the low two bits decide direction. For NC_CLOBBER the caller passes _O_RDWR |
            // _O_CREAT | _O_TRUNC = 2 + 256 + 512 = 770, and 770 & 3 = 2 gives a writer and a
            // reader on one stream; read-only fmode 0 gives a reader only.
            const Int32 READWRITE = (_O_WRONLY | _O_RDWR);
            Int32 pattern = fmode & READWRITE;

            try
            {
                if ((_O_CREAT & fmode) != 0)
                {
                    // With _O_EXCL, CreateNew throws when the file already exists, which is how
                    // NC_NOCLOBBER refuses to overwrite; without it File.Create truncates any
                    // existing file.
                    if ((_O_EXCL & fmode) != 0)
                        fs = new FileStream(path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
                    else
                        fs = File.Create(path);
                }
                else
                {
                    // Without _O_CREAT the file must already exist.
                    fs = File.Open(path, FileMode.Open, fileAccess, fileShare);
                }
                if ((_O_RDWR == pattern) || (_O_WRONLY == pattern))
                    bioWriter = new System.IO.BinaryWriter(fs);
                if ((_O_RDWR == pattern) || (_O_RDONLY == pattern))
                    bioReader = new System.IO.BinaryReader(fs);
            }
            catch
            {
                nc_serror("filename \"{0}\"", path);
                return null;
            }

            biobuf biop = new biobuf(bioReader, bioWriter);
            if (biop == null)
                return null;

            biop.mode = fmode;
            biop.isdirty = (Int32)0;
            biop.page = (UInt32)0;
            biop.nread = (Int32)0;
            biop.nwrote = (Int32)0;
            biop.cnt = (Int32)0;
            biop.ptr = (Int32)0;
            return (biop);
        }

        /// <summary>
        /// Moves to the following page: the current page is written first if dirty, then the next
        /// one is read. Returns the new page's valid byte count, 0 past end of file, or -1 on I/O
        /// failure.
        /// </summary>
        private static Int32 nextbuf(biobuf biop)
        {
            if (biop.isdirty != 0)
            {
                if (wrbuf(biop) < 0)
                    return (-1);
            }
            biop.page++;
            if (rdbuf(biop) < 0)
                return (-1);
            return (biop.cnt);
        }

        /// <summary>
        /// Copies nbytes from the file position into ptr, starting at its index 0, and returns the
        /// count copied. While the request exceeds what remains in the page, the remainder is taken
        /// and the next page loaded. Example: with ptr 8190 and cnt 8192 a 4-byte read takes 2
        /// bytes, loads the next page, takes 2 more and leaves the cursor at 2.
        /// </summary>
        internal static Int32 bioread(biobuf biop, byte[] ptr, Int32 nbytes)
        {
            Int32 tr = 0;
            Int32 avail;
            Int32 count = 0;
            if (nbytes == 0)
                return (0);
            while (nbytes > (avail = biop.REM()))
            {
                if (avail > 0)
                {
                    Array.Copy(biop.base_, biop.ptr, ptr, count, avail);
                    count += avail;
                    nbytes -= avail;
                    tr += avail;
                }
                // A page with no data ends the read early; the partial count tells the caller it
                // hit end of file.
                if (nextbuf(biop) <= 0)
                    return (tr);
            }
            Array.Copy(biop.base_, biop.ptr, ptr, count, nbytes);
            biop.ptr += nbytes;
            tr += nbytes;
            return (tr);
        }
        /// <summary>
        /// Copies nbytes from ptr into the page buffer, flushing and advancing pages as each fills,
        /// and returns the count stored, or -1 when the mode does not allow writing. Data reaches
        /// the file only when a page is flushed by nextbuf, a seek to another page, sync or
        /// destroy.
        /// </summary>
        internal static Int32 biowrite(biobuf biop, byte[] ptr, Int32 nbytes)
        {
            Int32 tr = 0;
            if (((biop.mode & _O_WRONLY) == 0) && ((biop.mode & _O_RDWR) == 0))
                return (-1);
            Int32 count = 0;
            Int32 avail;
            while (nbytes > (avail = biop.BREM()))
            {
                if (avail > 0)
                {
                    Array.Copy(ptr, count, biop.base_, biop.ptr, avail);
                    biop.isdirty = 1;
                    // A page filled to its end must be flushed in full, so its valid length
                    // becomes the whole page.
                    biop.cnt = 8192;
                    count += avail;
                    nbytes -= avail;
                    tr += avail;
                }
                // nextbuf also reads the following page, so bytes already in the file around the
                // written range are kept.
                if (nextbuf(biop) < 0)
                    return (tr);
            }
            Array.Copy(ptr, count, biop.base_, biop.ptr, nbytes);
            biop.isdirty = 1;
            biop.ptr += nbytes;
            Int32 cnt;
            // cnt only grows: writing inside existing data leaves it, writing past it extends the
            // valid length wrbuf will flush.
            if ((cnt = biop.CNT()) > biop.cnt)
                biop.cnt = cnt;
            tr += nbytes;
            return (tr);
        }


        /// <summary>
        /// Attaches a new biobuf to xdrs and sets its direction. The stream fields are filled
        /// before the null check, so a failed open leaves xdrs with operations but no buffer. A
        /// created or write-only file has nothing to read, so page 0 is not loaded; otherwise it
        /// is, and its count is returned, 0 for an empty file, which callers accept since only a
        /// negative value fails.
        /// </summary>
        private static Int32 xdrposix_create(String path, XDR xdrs, FileShare fileShare, Int32 fmode, Boolean bRead, Boolean bWrite, xdr_op op)
        {
            biobuf biop = new_biobuf(path, fileShare, fmode, bRead, bWrite);
            xdrs.x_op = op;
            xdrs.x_ops = new XDROpsImpl();
            xdrs.x_private = biop;
            xdrs.x_handy = 0;
            xdrs.x_base = 0;

            if (biop == null)
                return (-1);
            if (((biop.mode & _O_WRONLY) != 0) || ((biop.mode & _O_CREAT) != 0))
                return (0);
            return (rdbuf(biop));
        }

        /// <summary>
        /// Flushes a dirty page and rereads the current page from the file, so the buffer matches
        /// what is on disk. Clearing nwrote makes rdbuf seek to the page instead of trusting the
        /// stream position.
        /// </summary>
        private static Int32 xdrposix_sync(XDR xdrs)
        {
            biobuf biop = xdrs.x_private as biobuf;

            if (biop.isdirty != 0)
            {
                if (wrbuf(biop) < 0)
                    return (-1);
            }
            biop.nwrote = 0;
            if (rdbuf(biop) < 0)
                return (-1);
            return (biop.cnt);
        }

        /// <summary>
        /// Reads one 4-byte word and converts it from big-endian to host order; fewer than 4 bytes
        /// available returns false and leaves lp unchanged.
        /// </summary>
        internal static Boolean xdrposix_getlong(XDR xdrs, ref Int32 lp)
        {
            byte[] buffer = new byte[4];

            if (bioread(xdrs.x_private as biobuf, buffer, NCLONGSIZE) < NCLONGSIZE)
                return (false);

            lp = BitConverter.ToInt32(buffer, 0);
            lp = xdr_ntohl(lp);
            return (true);
        }

        /// <summary>
        /// Writes one word most significant byte first, converting from host order with xdr_htonl.
        /// </summary>
        internal static Boolean xdrposix_putlong(XDR xdrs, Int32 lp)
        {
            Byte[] bytes = BitConverter.GetBytes(lp);

            bytes = BitConverter.GetBytes(xdr_htonl(lp));
            if (biowrite(xdrs.x_private as biobuf, bytes, NCLONGSIZE) < NCLONGSIZE)
                return (false);

            return (true);
        }

        /// <summary>
        /// A zero length succeeds without touching the file; otherwise the whole length must be
        /// read.
        /// </summary>
        internal static Boolean xdrposix_getbytes(XDR xdrs, Byte[] addr, UInt32 len)
        {
            if ((0 != len) &&
                (bioread(xdrs.x_private as biobuf, addr, (Int32)len) !=
                  (Int32)len))
            {
                return (false);
            }
            return (true);
        }

        internal static Boolean xdrposix_putbytes(XDR xdrs, Byte[] addr, Int32 len)
        {
            if ((0 != len) &&
                (biowrite(xdrs.x_private as biobuf, addr, (Int32)len) !=
                 (Int32)len))
                return (false);

            return (true);
        }

        /// <summary>
        /// Absolute file offset of the cursor, 8192 per page plus the in-page position: page 2 with
        /// cursor 100 gives 16484.
        /// </summary>
        internal static UInt32 xdrposix_getpos(XDR xdrs)
        {
            biobuf biop = (xdrs.x_private as biobuf);

            return (8192 * biop.page + (UInt32)biop.CNT());
        }

        /// <summary>
        /// Loads biop.page into the buffer, zeroing it first so bytes beyond end of file read as 0,
        /// and puts the cursor at the page start. Returns the valid byte count, or -1 when the seek
        /// fails.
        /// </summary>
        private static Int32 rdbuf(biobuf biop)
        {
            Array.Clear(biop.base_, 0, biop.base_.Length);

            // A write-only file is never read back; the page starts empty.
            if ((biop.mode & _O_WRONLY) != 0)
            {
                biop.cnt = 0;
            }
            else
            {
                // Right after a full page has been written the stream already stands at the next
                // page, so sequential writing skips the seek; any other case seeks to the page
                // start.
                if (biop.nwrote != 8192)
                {
                    try
                    {
                        biop.Reader.BaseStream.Seek((long)biop.page * 8192L, SeekOrigin.Begin);
                    }
                    catch
                    {
                        return (-1);
                    }
                }
                biop.nread =
                biop.cnt = biop.Reader.Read(biop.base_, 0, 8192);
            }
            biop.ptr = 0;
            return (biop.cnt);
        }

        /// <summary>
        /// Writes the valid part of the current page to its place in the file and clears isdirty.
        /// Read-only modes and empty pages write nothing and set nwrote to 0. Returns the bytes
        /// written, or -1 when the seek fails.
        /// </summary>
        internal static Int32 wrbuf(biobuf biop)
        {
            if ((((biop.mode & _O_WRONLY) == 0) && ((biop.mode & _O_RDWR) == 0)) ||
                (biop.cnt == 0))
            {
                biop.nwrote = 0;
            }
            else
            {
                // A page that was read from the file left the stream past its end, so the writer
                // must seek back to the page start first.
                if (biop.nread != 0)
                {
                    try
                    {
                        biop.Writer.BaseStream.Seek(biop.page * 8192, System.IO.SeekOrigin.Begin);
                    }
                    catch
                    {
                        return (-1);
                    }
                }
                biop.Writer.Write(biop.base_, 0, biop.cnt);
                biop.nwrote = biop.cnt;
            }
            biop.isdirty = 0;
            return (biop.nwrote);
        }

        /// <summary>
        /// Moves the cursor to absolute offset pos, changing pages when needed: pos 20000 is page 2
        /// at in-page offset 3616. A dirty page is flushed before leaving it, and the new page is
        /// read so later partial writes keep the bytes around them.
        /// </summary>
        internal static Boolean xdrposix_setpos(XDR xdrs, Int32 pos)
        {
            biobuf biop = xdrs.x_private as biobuf;

            UInt32 newPage = (UInt32)pos / 8192;
            Int32 newBufOffset = pos % 8192;
            if (newPage != biop.page)
            {
                if (biop.isdirty != 0)
                {
                    if (wrbuf(biop) < 0)
                        return (false);
                }
                // Only a move to the very next page may rely on the stream position left by a
                // full-page write; any other jump makes rdbuf seek.
                if (newPage != biop.page + 1)
                    biop.nwrote = 0;
                biop.page = newPage;
                Int32 cnt = rdbuf(biop);
                if ((cnt < 0) ||
                    (((biop.mode & _O_RDONLY) != 0) && (cnt < newBufOffset)))
                    return (false);
            }
            // The cursor may end past cnt on a page not yet written; a later biowrite extends cnt
            // to cover it.
            biop.ptr = newBufOffset;
            return (true);
        }

        /// <summary>
        /// No direct buffer access is offered; callers get null.
        /// </summary>
        internal static Int32[] xdrposix_inline(XDR xdr, Int32 i32)
        {
            return null;
        }

        /// <summary>
        /// Flushes pending data and closes the file; the XDR object must not be used for I/O
        /// afterwards.
        /// </summary>
        internal static void xdrposix_destroy(XDR xdrs)
        {
            biobuf biop = xdrs.x_private as biobuf;

            if (biop.isdirty != 0)
                wrbuf(biop);

            biop.close();

            free_biobuf(ref biop);
        }
        /// <summary>
        /// Clears only the caller's reference.
        /// </summary>
        private static void free_biobuf(ref biobuf abuf)
        {
            if (abuf == null)
                return;

            abuf = null;
        }

        private static Int32 NCxdrfile_sync(XDR xdrs)
        {
            return xdrposix_sync(xdrs);
        }

        /// <summary>
        /// Opens path for an XDR stream by the open-mode low nibble and picks the direction from
        /// NC_CREAT. Example: nccreate with NC_CLOBBER (11) selects create-and-truncate, and 11
        /// &amp; NC_CREAT is nonzero, so the stream starts encoding; ncopen with NC_WRITE (1) opens
        /// read-write for decoding. Any other nibble, such as 3, fails with NC_EINVAL. Returns 0 or
        /// -1.
        /// </summary>
        private static Int32 NCxdrfile_create(XDR xdrs, String path, Int32 ncmode)
        {
            Int32 fmode;
            xdr_op op;
            Boolean bRead = false;
            Boolean bWrite = false;
            FileShare fileShare;

            switch (ncmode & 0x0F)
            {
                case NC_NOCLOBBER:
                    fileShare = FileShare.ReadWrite;
                    fmode = _O_RDWR | _O_CREAT | _O_EXCL;
                    bRead = true;
                    bWrite = true;
                    break;
                case NC_CLOBBER:
                    fileShare = FileShare.ReadWrite;
                    fmode = _O_RDWR | _O_CREAT | _O_TRUNC;
                    bRead = true;
                    bWrite = true;
                    break;
                case NC_WRITE:
                    fileShare = FileShare.ReadWrite;
                    fmode = _O_RDWR;
                    bRead = true;
                    bWrite = true;
                    break;
                case NC_NOWRITE:
                    fileShare = FileShare.Read;
                    fmode = _O_RDONLY;
                    bRead = true;
                    break;
                default:
                    NCadvise(NC_EINVAL, "Bad flag {0}", ncmode & 0x0F);
                    return -1;
            }

            if ((ncmode & NC_CREAT) != 0)
                op = xdr_op.XDR_ENCODE;
            else
                op = xdr_op.XDR_DECODE;

            if (xdrposix_create(path, xdrs, fileShare, fmode, bRead, bWrite, op) < 0)
                return -1;
            return 0;
        }

        // This used to be just 'xdr_UINT32', but given the lack of unsigned integers in
        // C#, we picked the int version of the call.
        private static Boolean XDR_GETLONG(XDR xdrs, ref Int32 longp)
        {
            // Forwards to the operation table that xdrposix_create installed; the other uppercase
            // wrappers below do the same and return its status, while most lowercase twins discard
            // it.
            return xdrs.x_ops.x_getlong(xdrs, out longp);
        }
        private void xdr_getlong(XDR xdrs, ref Int32 longp)
        {
            xdrs.x_ops.x_getlong(xdrs, out longp);
        }

        private static Boolean XDR_PUTLONG(XDR xdrs, Int32 longp)
        {
            return xdrs.x_ops.x_putlong(xdrs, longp);
        }
        private void xdr_putlong(XDR xdrs, Int32 longp)
        {
            xdrs.x_ops.x_putlong(xdrs, longp);
        }

        /// <summary>
        /// addr is passed on as a local copy, so the operation fills the caller's array in place
        /// but cannot replace it.
        /// </summary>
        private static Boolean XDR_GETBYTES(XDR xdrs, Byte[] addr, UInt32 len)
        {
            return xdrs.x_ops.x_getbytes(xdrs, ref addr, len);
        }
        private void xdr_getbytes(XDR xdrs, ref Byte[] addr, UInt32 len)
        {
            xdrs.x_ops.x_getbytes(xdrs, ref addr, len);
        }

        private static Boolean XDR_PUTBYTES(XDR xdrs, Byte[] addr, UInt32 len)
        {
            return xdrs.x_ops.x_putbytes(xdrs, addr, (Int32)len);
        }
        private void xdr_putbytes(XDR xdrs, Byte[] addr, UInt32 len)
        {
            xdrs.x_ops.x_putbytes(xdrs, addr, (Int32)len);
        }

        /// <summary>
        /// Queries the position of the stream, ignoring the result.
        /// </summary>
        /// <param name="xdrs">xdr object of interest.</param>
        private void XDR_GETPOS(XDR xdrs)
        {
            xdrs.x_ops.x_getpostn(xdrs);
        }
        private static UInt32 xdr_getpos(XDR xdrs)
        {
            return xdrs.x_ops.x_getpostn(xdrs);
        }

        private void XDR_SETPOS(XDR xdrs, Int32 pos)
        {
            xdrs.x_ops.x_setpostn(xdrs, pos);
        }
        private static Boolean xdr_setpos(XDR xdrs, Int32 pos)
        {
            return xdrs.x_ops.x_setpostn(xdrs, pos);
        }

        private void XDR_INLINE(XDR xdrs, Int32 len)
        {
            xdrs.x_ops.x_inline(xdrs, len);
        }
        private void xdr_inline(XDR xdrs, Int32 len)
        {
            xdrs.x_ops.x_inline(xdrs, len);
        }

        private void XDR_DESTROY(XDR xdrs)
        {
            // A stream that was never set up has no operation table and is left alone.
            if (xdrs.x_ops != null)
                xdrs.x_ops.x_destroy(xdrs);
        }
        private static void xdr_destroy(XDR xdrs)
        {
            if (xdrs.x_ops != null)
                xdrs.x_ops.x_destroy(xdrs);
        }

        /// <summary>
        /// Reads the big-endian word at i32BufIndex in buf and returns it in host order;
        /// i32BufIndex is left unchanged, unlike IXDR_PUT_LONG, so sequential readers must advance
        /// it themselves.
        /// </summary>
        private Int32 IXDR_GET_LONG(byte[] buf, ref Int32 i32BufIndex)
        {
            byte[] b = new byte[4];
            for (Int32 i32 = 0; i32 < 4; ++i32)
                b[i32] = buf[i32BufIndex + i32];
            return xdr_ntohl(BitConverter.ToInt32(b, 0));
        }

        /// <summary>
        /// Stores v big-endian at i32BufIndex and advances the index by 4.
        /// </summary>
        private void IXDR_PUT_LONG(byte[] buf, ref Int32 i32BufIndex, Int32 v)
        {
            byte[] b = BitConverter.GetBytes(xdr_htonl(v));
            for (Int32 i32 = 0; i32 < 4; ++i32)
                buf[i32BufIndex + i32] = b[i32];
            i32BufIndex += 4;
        }

        private Boolean IXDR_GET_BOOL(byte[] buf, ref Int32 i32BufIndex)
        {
            return IXDR_GET_LONG(buf, ref i32BufIndex) != 0;
        }

        private Int32 IXDR_GET_ENUM(byte[] buf, ref Int32 i32BufIndex, Type t)
        {
            return IXDR_GET_LONG(buf, ref i32BufIndex);
        }

        private UInt32 IXDR_GET_U_LONG(byte[] buf, ref Int32 i32BufIndex)
        {
            return (UInt32)IXDR_GET_LONG(buf, ref i32BufIndex);
        }

        /// <summary>
        /// Keeps only the low 16 bits of the word, so 0x00018000 becomes -32768.
        /// </summary>
        private Int16 IXDR_GET_SHORT(byte[] buf, ref Int32 i32BufIndex)
        {
            return (Int16)((Int16)IXDR_GET_LONG(buf, ref i32BufIndex));
        }

        /// <summary>
        /// The same low 16 bits read as unsigned: 0x00018000 becomes 32768.
        /// </summary>
        private UInt16 IXDR_GET_U_SHORT(byte[] buf, ref Int32 i32BufIndex)
        {
            return (UInt16)((Int16)IXDR_GET_LONG(buf, ref i32BufIndex));
        }

        private void IXDR_PUT_BOOL(byte[] buf, ref Int32 i32BufIndex, Boolean v)
        {
            IXDR_PUT_LONG(buf, ref i32BufIndex, (v ? 1 : 0));
        }

        private void IXDR_PUT_ENUM(byte[] buf, ref Int32 i32BufIndex, Int32 v)
        {
            IXDR_PUT_LONG(buf, ref i32BufIndex, v);
        }

        private void IXDR_PUT_U_LONG(byte[] buf, ref Int32 i32BufIndex, UInt32 v)
        {
            IXDR_PUT_LONG(buf, ref i32BufIndex, (Int32)v);
        }

        private void IXDR_PUT_SHORT(byte[] buf, ref Int32 i32BufIndex, Int16 v)
        {
            IXDR_PUT_LONG(buf, ref i32BufIndex, (Int32)v);
        }

        private void IXDR_PUT_U_SHORT(byte[] buf, ref Int32 i32BufIndex, UInt16 v)
        {
            IXDR_PUT_LONG(buf, ref i32BufIndex, (Int32)v);
        }


        /*
         * These are the "free" routines needed by the XDR implementation.
         */
        private void xdr_free(xdrproc_t proc, ref object objp)
        {
            // Runs proc in XDR_FREE mode on a stream with no file behind it, so the routine must
            // release objp without doing I/O.
            XDR x;

            x = new XDR();
            x.x_op = xdr_op.XDR_FREE;
            proc(x, ref objp, 0);
        }
        #endregion

        #region xdr.c

        /*
         * XDR nothing
         */
        private Boolean xdr_void()
        {
            return (true);
        }

        /*
         * XDR integers
         */
        private static Boolean xdr_int(XDR xdrs, ref Int32 ip)
        {
            // Integers, longs and enums all take one 4-byte word and share xdr_long.
            return xdr_long(xdrs, ref ip);
        }

        /*
         * XDR unsigned integers
         */
        private Boolean xdr_u_int(XDR xdrs, ref UInt32 up)
        {
            return xdr_u_long(xdrs, ref up);
        }

        /*
         * XDR long integers
         */
        private static Boolean xdr_long(XDR xdrs, ref Int32 lp)
        {
            // Encoding writes lp, decoding overwrites it, freeing has nothing to release, and an
            // unknown direction fails; most xdr_ routines below follow this shape.
            if (xdrs.x_op == xdr_op.XDR_ENCODE)
            {
                return (XDR_PUTLONG(xdrs, lp));
            }

            if (xdrs.x_op == xdr_op.XDR_DECODE)
            {
                return (XDR_GETLONG(xdrs, ref lp));
            }

            if (xdrs.x_op == xdr_op.XDR_FREE)
            {
                return (true);
            }

            return (false);
        }

        /*
         * XDR unsigned long integers
         */
        private static Boolean xdr_u_long(XDR xdrs, ref UInt32 ulp)
        {
            switch (xdrs.x_op)
            {
                case xdr_op.XDR_ENCODE:
                    return (XDR_PUTLONG(xdrs, (Int32)ulp));

                case xdr_op.XDR_DECODE:
                    // Decoding goes through a signed word and keeps its bits, so 0xFFFFFFFF on
                    // disk reads as 4294967295; ulp changes only when the read succeeds.
                    Int32 int32 = (Int32)ulp;
                    Boolean b = XDR_GETLONG(xdrs, ref int32);
                    if (b)
                        ulp = unchecked((UInt32)int32);
                    return b;

                case xdr_op.XDR_FREE:
                    return true;
            }
            return false;
        }

        /*
         * XDR short integers
         */
        private Boolean xdr_short(XDR xdrs, ref Int16 sp)
        {

            // A short takes a whole 4-byte word; decoding keeps the low 16 bits of what was read.
            switch (xdrs.x_op)
            {
                case xdr_op.XDR_ENCODE:
                    int i32 = sp;
                    return XDR_PUTLONG(xdrs, i32);
                case xdr_op.XDR_DECODE:
                    i32 = 0;
                    if (XDR_GETLONG(xdrs, ref i32) == false)
                        return (false);
                    sp = (Int16)i32;
                    return (true);

                case xdr_op.XDR_FREE:
                    return true;
            }
            return (false);
        }

        /*
         * XDR unsigned short integers
         *
         * The only paranoid precaution taken here is that on DECODE, it fetches
         * a long and returns the bottom 16 bits.
         */
        private Boolean xdr_u_short(XDR xdrs, ref UInt16 usp)
        {
            UInt32 ulp;

            xdr_op o = xdrs.x_op;
            switch (o)
            {
                case xdr_op.XDR_ENCODE:
                    ulp = usp;
                    return (XDR_PUTLONG(xdrs, (Int32)ulp));
                case xdr_op.XDR_DECODE:
                    Int32 int32 = 0;
                    if (XDR_GETLONG(xdrs, ref int32) == false)
                        return (false);
                    // The low 16 bits of the word become the value, so 0x00012345 decodes as
                    // 0x2345.
                    usp = (UInt16)int32;
                    return (true);
                case xdr_op.XDR_FREE:
                    return true;
            }
            return (false);
        }


        /*
         * XDR chars
         */
        private Boolean xdr_char(XDR xdrs, ref Byte cp)
        {
            // A byte travels in a full word; decoding keeps its low 8 bits.
            Int32 i32 = cp;
            if (xdr_int(xdrs, ref i32) == false)
                return (false);
            cp = (Byte)i32;  // i32 has no sign info.
            return (true);
        }


        /*
         * XDR unsigned chars
         */
        private Boolean xdr_u_char(XDR xdrs, ref Byte cp)
        {
            UInt32 u32 = cp;
            if (xdr_u_int(xdrs, ref u32) == false)
                return (false);
            cp = (Byte)u32;
            return (true);
        }


        /*
         * XDR booleans
         */
        private Boolean xdr_bool(XDR xdrs, ref Boolean bp)
        {
            Int32 lb;
            switch (xdrs.x_op)
            {

                case xdr_op.XDR_ENCODE:
                    lb = bp ? 1 : 0;
                    return (XDR_PUTLONG(xdrs, lb));

                case xdr_op.XDR_DECODE:
                    lb = 0;
                    if (XDR_GETLONG(xdrs, ref lb) == false)
                        return (false);
                    // Any nonzero word decodes as true; encoding writes 1 or 0.
                    bp = (lb == 0 ? 0 : 1) != 0;
                    return (true);

                case xdr_op.XDR_FREE:
                    return true;
            }
            return (false);
        }


        /*
         * XDR enumerations
         *
         // This moves 4 raw bytes, ignoring what they represent during the write or read.
         */
        private static Boolean xdr_enum(XDR xdrs, ref Int32 ep)
        {
            return xdr_long(xdrs, ref ep);
        }


        /*
         * XDR opaque data
         * Allows the specification of a fixed size sequence of opaque bytes.
         * cp points to the opaque object and cnt gives the byte length.
         */
        private static Boolean xdr_opaque(XDR xdrs, Byte[] cp, UInt32 cnt)
        {
            // Moves cnt bytes of cp followed by the zero padding that rounds the item up to 4
            // bytes: cnt 5 gives 5 % 4 = 1, so 3 padding bytes follow. cp must hold at least cnt
            // bytes, and on decode it must already be allocated. A zero count moves nothing.
            UInt32 rndup;

            /*
             * if no data we are done
             */
            if (cnt == 0)
                return true;

            /*
             * round byte count to full xdr units
             */
            rndup = cnt % BYTES_PER_XDR_UNIT;
            if (rndup > 0)
                rndup = BYTES_PER_XDR_UNIT - rndup;

            if (xdrs.x_op == xdr_op.XDR_DECODE)
            {

                if (!XDR_GETBYTES(xdrs, cp, cnt))
                {
                    return (false);
                }
                if (0 == rndup)
                    return (true);
                // Padding is read into crud and dropped.
                return (XDR_GETBYTES(xdrs, crud, rndup));
            }

            if (xdrs.x_op == xdr_op.XDR_ENCODE)
            {
                if (!XDR_PUTBYTES(xdrs, cp, cnt))
                {
                    return (false);
                }
                if (0 == rndup)
                    return (true);
                // Padding is written from xdr_zero, so it is always zero in the file.
                return (XDR_PUTBYTES(xdrs, xdr_zero, rndup));
            }

            if (xdrs.x_op == xdr_op.XDR_FREE)
                return true;

            return false;
        }


        /*
         * XDR variable length opaque byte arrays.
         */
        private Boolean xdr_bytes(XDR xdrs, ref Byte[] cpp, ref UInt32 sizep, UInt32 maxsize)
        {
            // Counted opaque data: a 4-byte length, then the bytes padded to 4. The length moves
            // first, so on decode sizep already holds the stored count when maxsize is checked,
            // and a longer count fails without reading the data.
            Byte[] sp = cpp;
            if (xdr_u_int(xdrs, ref sizep) == false)
            {
                return (false);
            }
            UInt32 nodesize = sizep;

            // The limit is skipped when freeing so that an oversized array can still be released.
            if ((nodesize > maxsize) && (xdrs.x_op != xdr_op.XDR_FREE))
                return (false);

            switch (xdrs.x_op)
            {
                case xdr_op.XDR_DECODE:
                    if (nodesize == 0)
                        return (true);
                    // A null buffer is allocated to exactly the decoded size; a supplied one must
                    // be at least that large.
                    if (sp == null)
                    {
                        cpp = new byte[nodesize];
                        sp = cpp;
                    }
                    if (sp == null)
                    {
                        Console.Error.WriteLine("xdr_bytes: out of memory");
                        return (false);
                    }
                    return (xdr_opaque(xdrs, sp, nodesize));

                case xdr_op.XDR_ENCODE:
                    return (xdr_opaque(xdrs, sp, nodesize));

                case xdr_op.XDR_FREE:
                    // Freeing only clears the caller's reference.
                    if (sp != null)
                    {
                        sp = null;
                        cpp = null;
                    }
                    return (true);
            }
            return (false);
        }


        /*
         * Implemented here due to commonality of the object.
         */
        private Boolean xdr_netobj(XDR xdrs, netobj np)
        {
            // This structure's bytes are limited to 1024.
            return (xdr_bytes(xdrs, ref np.n_bytes, ref np.n_len, 1024));
        }

        /*
         * XDR discriminated unions
         */
        private Boolean xdr_union(XDR xdrs, int dscmp, ref object unp, xdr_discrim[] choices, xdr_discrim.XDRDiscrimProc dfault)
        {
            // dscmp is a value parameter, so a decoded discriminant is used for matching but not
            // handed back to the caller.
            if (!xdr_enum(xdrs, ref dscmp))
            {
                return (false);
            }

            Int32 dsc = dscmp;

            // Scans the table up to its end or the first entry without a routine; an unmatched
            // discriminant uses dfault, and with no dfault the call fails.
            for (Int32 i = 0; i < choices.Length && choices[i].proc != null; i++)
            {
                if (choices[i].value == dsc)
                {
                    return (choices[i].proc(xdrs, ref unp, LASTUNSIGNED));
                }
            }
            return dfault != null && dfault(xdrs, ref unp, LASTUNSIGNED);
        }


        /*
         * XDR null terminated strings
         */
        private Boolean xdr_string(XDR xdrs, ref Byte[] cpp, UInt32 maxsize)
        {
            // Length word followed by the bytes padded to 4; on encode the length is the whole
            // array, including any trailing NUL it holds. On decode a missing array is allocated
            // one byte longer than the stored size and that last byte set to 0; a supplied array
            // must be at least size + 1 bytes.
            Byte[] sp = cpp;
            UInt32 size = 0;
            UInt32 nodesize;

            xdr_op o = xdrs.x_op;
            if (o != xdr_op.XDR_ENCODE)
            {
                if (o == xdr_op.XDR_FREE)
                {
                    if (sp == null)
                        return (true);
                    size = (UInt32)sp.Length;
                }
            }
            else
            {
                size = (UInt32)sp.Length;
            }

            if (xdr_u_int(xdrs, ref size) == false)
                return (false);
            // The limit applies in every direction, once the length has been read or taken from
            // the array.
            if (size > maxsize)
                return (false);
            nodesize = size + 1;

            switch (xdrs.x_op)
            {
                case xdr_op.XDR_DECODE:
                    if (nodesize == 0)
                        return (true);
                    if (sp == null)
                        cpp = sp = new byte[nodesize];
                    sp[size] = 0;
                    return (xdr_opaque(xdrs, sp, size));

                case xdr_op.XDR_ENCODE:
                    return (xdr_opaque(xdrs, sp, size));

                case xdr_op.XDR_FREE:
                    sp = null;
                    cpp = null;
                    return (true);
            }
            return (false);
        }


        /*
         * Wrapper for xdr_string that can be called directly from
         * routines like clnt_call
         */
        private Boolean xdr_wrapstring(XDR xdrs, ref Byte[] cpp)
        {
            // LASTUNSIGNED as limit accepts any length.
            if (xdr_string(xdrs, ref cpp, LASTUNSIGNED))
            {
                return (true);
            }
            return (false);
        }


        /*
         * xdr_vector():
         *
         * XDR a fixed length array. Unlike variable-length arrays,
         * the storage of fixed length arrays is static and unfreeable.
         */
        private Boolean xdr_vector(XDR xdrs, Byte[] victor, ref Int32 i32VictorIndex, UInt32 nelem, UInt32 elemsize, xdrproc_t xdr_elem)
        {
            // Calls xdr_elem once per element with the current index and advances it by elemsize,
            // so i32VictorIndex ends elemsize * nelem past its start; the routine may replace the
            // array, which is picked up after each call.
            for (UInt32 i = 0; i < nelem; i++)
            {
                object o = victor;
                if (xdr_elem(xdrs, ref o, i32VictorIndex) == false)
                    return false;
                victor = o as byte[];
                i32VictorIndex += (Int32)elemsize;
            }
            return (true);
        }


        /*
         * xdr_array():
         *
         * XDR a variable length array. Unlike fixed-length arrays,
         * the storage of variable-length arrays is dynamically allocated.
         */
        private Boolean xdr_array(XDR xdrs, ref Byte[] addrp, ref UInt32 sizep, UInt32 maxsize, UInt32 elsize, xdrproc_t elproc)
        {

            // Counted array: the element count moves first, then elproc runs once per element with
            // that element's byte offset i * elsize. A count above maxsize fails except when
            // freeing.
            UInt32 nodesize, i;

            Byte[] target = addrp;
            Boolean stat = true;

            /*
             * if this is a 'node' then pick up the size
             */
            if (xdr_u_int(xdrs, ref sizep) == false)
                return (false);

            nodesize = sizep;
            if ((nodesize > maxsize) && (xdrs.x_op != xdr_op.XDR_FREE))
                return (false);

            UInt32 c = nodesize * elsize;

            /*
             * if we are deserializing, we may need to allocate an array.
             * We also save time by checking for a null array if we are freeing.
             */
            if (target == null)
            {
                switch (xdrs.x_op)
                {

                    case xdr_op.XDR_DECODE:
                        if (nodesize == 0)
                            return true;
                        // Decoding into a null target allocates nodesize * elsize bytes, e.g. 3
                        // elements of 4 bytes give 12.
                        addrp = target = new byte[c];
                        if (target == null)
                        {
                            Console.Error.WriteLine("xdr_array: out of memory");
                            return false;
                        }
                        break;

                    case xdr_op.XDR_FREE:
                        return true;
                }
            }

            /*
             * now we xdr each element of the array
             */
            object obj = target;
            // The loop stops at the first element routine that fails, and that false is returned.
            for (i = 0; (i < nodesize) && stat; i++)
            {
                stat = elproc(xdrs, ref obj, (Int32)(i * elsize));
            }

            /*
             * the array may need freeing
             */
            if (xdrs.x_op == xdr_op.XDR_FREE)
            {
                // Freeing drops the caller's reference after every element was offered to elproc.
                addrp = null;
            }

            return (stat);
        }
        #endregion

        #region xdr_ntohs.c

        /// <summary>
        /// Reverses the byte order of a 32-bit value: 0x01020304 becomes 0x04030201. The swap is
        /// unconditional, which matches the file's big-endian order on a little-endian host, and it
        /// is its own inverse.
        /// </summary>
        public static Int32 xdr_ntohl(Int32 i_in)
        {
            Byte[] bytes = BitConverter.GetBytes(i_in);
            Byte b = bytes[3];
            bytes[3] = bytes[0];
            bytes[0] = b;
            b = bytes[2];
            bytes[2] = bytes[1];
            bytes[1] = b;
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Swapping twice restores the value, so host-to-network is the same call.
        /// </summary>
        public static Int32 xdr_htonl(Int32 i_in)
        {
            return xdr_ntohl(i_in);
        }

        /// <summary>
        /// 16-bit counterpart: 0x0102 becomes 0x0201.
        /// </summary>
        private static Int16 ntohs(Int16 i_in)
        {
            Byte[] bytes = BitConverter.GetBytes(i_in);
            Byte b = bytes[1];
            bytes[1] = bytes[0];
            bytes[0] = b;
            return BitConverter.ToInt16(bytes, 0);
        }

        private static Int16 htons(Int16 i_in)
        {
            return ntohs(i_in);
        }
        #endregion

        #region type sizes and fills

        /// <summary>
        /// Size of one element in the file. Header types are sized by asking their xlen routine
        /// about a null item, which each of the four answers with 4. Unspecified is 0; an unknown
        /// type records NC_EBADTYPE and returns -1.
        /// </summary>
        private static Int32 NC_xtypelen(nc_type type)
        {
            switch (type)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                    return 1;
                case nc_type.NC_SHORT:
                    return 2;
                case nc_type.NC_LONG:
                case nc_type.NC_FLOAT:
                    return 4;
                case nc_type.NC_DOUBLE:
                    return 8;
                case nc_type.NC_UNSPECIFIED:
                    return 0;
                case nc_type.NC_STRING:
                    return NC_xlen_string(null);
                case nc_type.NC_DIMENSION:
                    return NC_xlen_dim(null);
                case nc_type.NC_VARIABLE:
                    return NC_xlen_var(null);
                case nc_type.NC_ATTRIBUTE:
                    return NC_xlen_attr(null);
                default:
                    NCadvise(NC_EBADTYPE, "NC_xtypelen: Unknown type {0}", type);
                    return -1;
            }
        }

        /// <summary>
        /// Size of one element in memory; header types take their SizeOf members, and unknown types
        /// give 0 without recording an error.
        /// </summary>
        private static Int32 NC_typelen(nc_type type)
        {
            switch (type)
            {
                case nc_type.NC_BYTE:
                    return 1;
                case nc_type.NC_CHAR:
                    return 1;
                case nc_type.NC_SHORT:
                    return 2;
                case nc_type.NC_LONG:
                    return 4;
                case nc_type.NC_FLOAT:
                    return 4;
                case nc_type.NC_DOUBLE:
                    return 8;
                case nc_type.NC_STRING:
                    return NC_string.SizeOf;
                case nc_type.NC_DIMENSION:
                    return NC_dim.SizeOf;
                case nc_type.NC_VARIABLE:
                    return NC_var.SizeOf;
                case nc_type.NC_ATTRIBUTE:
                    return NC_attr.SizeOf;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Accepts only the six data types; anything else records NC_EBADTYPE and returns -1.
        /// </summary>
        private static Int32 nctypelen(nc_type type)
        {
            switch (type)
            {
                case nc_type.NC_BYTE:
                    return 1;
                case nc_type.NC_CHAR:
                    return 1;
                case nc_type.NC_SHORT:
                    return 2;
                case nc_type.NC_LONG:
                    return 4;
                case nc_type.NC_FLOAT:
                    return 4;
                case nc_type.NC_DOUBLE:
                    return 8;
                default:
                    NCadvise(NC_EBADTYPE, "Unknown type {0}", type);
                    return -1;
            }
        }

        /// <summary>
        /// Writes the type's fill value into the first len elements of genericArray, which must be
        /// an array of the matching .NET type. Header types ignore len and put a fresh object in
        /// every slot. Unknown types are treated as a byte array set to 0xFF. A mismatched array
        /// type makes the cast yield null and the first store throw.
        /// </summary>
        private static void NC_arrayfill(Object genericArray, Int32 len, nc_type type)
        {
            Int32 ix = 0;
            Int32 end = ix + len;
            switch (type)
            {
                case nc_type.NC_BYTE:
                    {
                        Byte[] bytes = genericArray as Byte[];
                        while (ix < end)
                            bytes[ix++] = FILL_BYTE;
                        return;
                    }
                case nc_type.NC_CHAR:
                    {
                        Byte[] chars = genericArray as Byte[];
                        while (ix < end)
                            chars[ix++] = FILL_CHAR;
                        return;
                    }
                case nc_type.NC_SHORT:
                    {
                        Int16[] shorts = genericArray as Int16[];
                        while (ix < end)
                            shorts[ix++] = FILL_SHORT;
                        return;
                    }
                case nc_type.NC_LONG:
                    {
                        Int32[] longs = genericArray as Int32[];
                        while (ix < end)
                            longs[ix++] = FILL_LONG;
                        return;
                    }
                case nc_type.NC_FLOAT:
                    {
                        Single[] floats = genericArray as Single[];
                        while (ix < end)
                            floats[ix++] = FILL_FLOAT;
                        return;
                    }
                case nc_type.NC_DOUBLE:
                    {
                        Double[] doubles = genericArray as Double[];
                        while (ix < end)
                            doubles[ix++] = FILL_DOUBLE;
                        return;
                    }
                case nc_type.NC_DIMENSION:
                    {
                        NC_dim[] dims = genericArray as NC_dim[];
                        for (Int32 i = 0; i < dims.Length; i++)
                            dims[i] = new NC_dim();
                        return;
                    }
                case nc_type.NC_ATTRIBUTE:
                    {
                        NC_attr[] attrs = genericArray as NC_attr[];
                        for (Int32 i = 0; i < attrs.Length; i++)
                            attrs[i] = new NC_attr();
                        return;
                    }
                case nc_type.NC_VARIABLE:
                    {
                        NC_var[] vars = genericArray as NC_var[];
                        for (Int32 i = 0; i < vars.Length; i++)
                            vars[i] = new NC_var();
                        return;
                    }
                default:
                    {
                        Byte[] bytes = genericArray as Byte[];
                        for (Int32 i = 0; i < end - ix; i++)
                            bytes[i] = 0xFF;
                        return;
                    }
            }
        }

        /// <summary>
        /// Allocates i32Count elements of the .NET type that stores nctype and copies in the
        /// leading elements of valuesForInitialization, at most i32Count; shorter initial data
        /// leaves the rest at default values. The initializer must be an array of the same element
        /// type, except for NC_CHAR, which takes a String. Unknown types return null.
        /// </summary>
        private static Object NewArrayOfNCType(nc_type nctype, Int32 i32Count, Object valuesForInitialization)
        {
            Object result;
            Int32 ix;
            switch (nctype)
            {
                case nc_type.NC_UNSPECIFIED:
                    {
                        Object[] objects = new Object[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Object[] init = valuesForInitialization as Object[];
                            for (ix = 0; ix < Math.Min(objects.Length, init.Length); ix++)
                                objects[ix] = init[ix];
                        }
                        result = objects;
                        break;
                    }
                case nc_type.NC_BYTE:
                    {
                        Byte[] bytes = new Byte[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Byte[] init = valuesForInitialization as Byte[];
                            for (ix = 0; ix < Math.Min(bytes.Length, init.Length); ix++)
                                bytes[ix] = init[ix];
                        }
                        result = bytes;
                        break;
                    }
                case nc_type.NC_CHAR:
                    {
                        Byte[] chars = new Byte[i32Count];
                        if (valuesForInitialization != null)
                        {
                            // Each character keeps its low 8 bits: count 4 with "ab" gives bytes
                            // 0x61 0x62 0 0.
                            String init = valuesForInitialization as String;
                            for (ix = 0; ix < Math.Min(chars.Length, init.Length); ix++)
                                chars[ix] = (Byte)init[ix];
                        }
                        result = chars;
                        break;
                    }
                case nc_type.NC_SHORT:
                    {
                        Int16[] shorts = new Int16[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Int16[] init = valuesForInitialization as Int16[];
                            for (ix = 0; ix < Math.Min(shorts.Length, init.Length); ix++)
                                shorts[ix] = init[ix];
                        }
                        result = shorts;
                        break;
                    }
                case nc_type.NC_LONG:
                    {
                        Int32[] longs = new Int32[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Int32[] init = valuesForInitialization as Int32[];
                            for (ix = 0; ix < Math.Min(longs.Length, init.Length); ix++)
                                longs[ix] = init[ix];
                        }
                        result = longs;
                        break;
                    }
                case nc_type.NC_FLOAT:
                    {
                        Single[] floats = new Single[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Single[] init = valuesForInitialization as Single[];
                            for (ix = 0; ix < Math.Min(floats.Length, init.Length); ix++)
                                floats[ix] = init[ix];
                        }
                        result = floats;
                        break;
                    }
                case nc_type.NC_DOUBLE:
                    {
                        Double[] doubles = new Double[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Double[] init = valuesForInitialization as Double[];
                            for (ix = 0; ix < Math.Min(doubles.Length, init.Length); ix++)
                                doubles[ix] = init[ix];
                        }
                        result = doubles;
                        break;
                    }
                case nc_type.NC_BITFIELD:
                    {
                        Int32[] bits = new Int32[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Int32[] init = valuesForInitialization as Int32[];
                            for (ix = 0; ix < Math.Min(bits.Length, init.Length); ix++)
                                bits[ix] = init[ix];
                        }
                        result = bits;
                        break;
                    }
                case nc_type.NC_STRING:
                    {
                        String[] strings = new String[i32Count];
                        if (valuesForInitialization != null)
                        {
                            String[] init = valuesForInitialization as String[];
                            for (ix = 0; ix < Math.Min(strings.Length, init.Length); ix++)
                                strings[ix] = init[ix];
                        }
                        result = new Int32[i32Count];
                        break;
                    }
                case nc_type.NC_IARRAY:
                    {
                        Object[] iarrays = new Object[i32Count];
                        if (valuesForInitialization != null)
                        {
                            Int32[][] init = valuesForInitialization as Int32[][];
                            for (ix = 0; ix < Math.Min(iarrays.Length, init.Length); ix++)
                                iarrays[ix] = init[ix];
                        }
                        else
                        {
                            // Without initial data each slot gets its own 10-element int array.
                            for (ix = 0; ix < iarrays.Length; ix++)
                                iarrays[ix] = new Int32[10];
                        }
                        result = iarrays;
                        break;
                    }
                case nc_type.NC_DIMENSION:
                    {
                        NC_dim[] dims = new NC_dim[i32Count];
                        if (valuesForInitialization != null)
                        {
                            NC_dim[] init = valuesForInitialization as NC_dim[];
                            for (ix = 0; ix < Math.Min(dims.Length, init.Length); ix++)
                                dims[ix] = init[ix];
                        }
                        result = dims;
                        break;
                    }
                case nc_type.NC_VARIABLE:
                    {
                        NC_var[] vars = new NC_var[i32Count];
                        if (valuesForInitialization != null)
                        {
                            NC_var[] init = valuesForInitialization as NC_var[];
                            for (ix = 0; ix < Math.Min(vars.Length, init.Length); ix++)
                                vars[ix] = init[ix];
                        }
                        result = vars;
                        break;
                    }
                case nc_type.NC_ATTRIBUTE:
                    {
                        NC_attr[] attrs = new NC_attr[i32Count];
                        if (valuesForInitialization != null)
                        {
                            NC_attr[] init = valuesForInitialization as NC_attr[];
                            for (ix = 0; ix < Math.Min(attrs.Length, init.Length); ix++)
                                attrs[ix] = init[ix];
                        }
                        result = attrs;
                        break;
                    }
                default:
                    result = null;
                    break;
            }
            return result;
        }

        #endregion

        #region attr.c

        /// <summary>
        /// Builds an attribute whose name is stored as bytes and whose values go through
        /// NC_new_array, so null values yield fill values. A name over MAX_NC_NAME bytes makes
        /// NC_new_string fail and null is returned.
        /// </summary>
        private static NC_attr NC_new_attr(String name, nc_type type, UInt16 count, Object values)
        {

            NC_attr attr = new NC_attr();
            attr.name = NC_new_string((uint)name.Length, name);
            if (attr.name == null)
            {
                nc_serror("NC_new_attr");
                return null;
            }
            attr.data = NC_new_array(type, count, values);
            return attr;
        }

        /// <summary>
        /// Drops the name and data and clears the caller's reference.
        /// </summary>
        private static void NC_free_attr(ref NC_attr attr)
        {
            if (attr == null)
                return;

            NC_free_string(ref attr.name);
            NC_free_array(ref attr.data);
            attr = null;
        }

        /// <summary>
        /// True for the six storable data types; header types and unknown values record
        /// NC_EBADTYPE.
        /// </summary>
        private static Boolean NCcktype(nc_type datatype)
        {
            switch (datatype)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                case nc_type.NC_SHORT:
                case nc_type.NC_LONG:
                case nc_type.NC_FLOAT:
                case nc_type.NC_DOUBLE:
                    return (true);
                default:
                    NCadvise(NC_EBADTYPE, "Unknown type {0}", datatype);
                    return (false);
            }
        }

        /* Get attribute array, works for cdfid, varid */
        private static NC_array NC_attrarray(Int32 cdfid, Int32 varid)
        {
            // NC_GLOBAL selects the file's own list, and any other id must name an existing
            // variable. A missing list is created with a zero-length NC_attr array rather than
            // null, so NC_incr_array can grow it later, and it is stored on the handle or variable
            // before being returned.
            NC_array ap;
            NC_var vp;
            NC handle = NC_check_id(cdfid);

            if (handle == null)
                return null;

            if (varid == NC_GLOBAL) /* Global */
            {
                if (handle.attrs == null)
                {
                    handle.attrs = new NC_array();
                    handle.attrs.values = new NC_attr[0];
                }
                ap = handle.attrs;
                // The global list is tagged as an attribute array on every call, including one
                // that was read from the header.
                ap.type = nc_type.NC_ATTRIBUTE;
            }
            else if (handle.vars != null && varid >= 0 && varid < handle.vars.count)
            {
                vp = (handle.vars.values as NC_var[])[varid];
                if (vp.attrs == null)
                {
                    vp.attrs = new NC_array();
                    vp.attrs.values = new NC_attr[0];
                    vp.attrs.type = nc_type.NC_ATTRIBUTE;
                }
                ap = vp.attrs;
            }
            else
            {
                NCadvise(NC_EINVAL, "{0} is not a valid variable id", varid);
                ap = null;
            }
            return ap;
        }

        /// <summary>
        /// Linear search by name, with trailing NUL bytes removed from each stored name before
        /// comparing. Returns the first match, or null when none matches or ap is null.
        /// </summary>
        private static NC_attr NC_findattr(NC_array ap, String name)
        {
            if (ap == null)
                return null;
            NC_attr[] attrs = ap.values as NC_attr[];

            /* Look thru list of attributes for object */
            for (Int32 attrid = 0; attrid < ap.count; attrid++)
            {
                String aName = FromByteArray(attrs[attrid].name.values);
                if (string.Compare(name, aName) == 0)
                {
                    return attrs[attrid];
                }
            }
            return null;
        }

        /* return NC_attr for given attribute */
        private static NC_attr NC_lookupattr(Int32 cdfid, Int32 varid, String name, Boolean verbose)
        {
            NC_array ap = NC_attrarray(cdfid, varid);
            if (ap == null)
                return null;
            NC_attr attr = NC_findattr(ap, name);
            // Quiet lookups, with verbose false, let callers test that a new name is free without
            // recording an error.
            if ((verbose == true) && (attr == null))
                NCadvise(NC_ENOTATT, "attribute \"{0}\" not found", name);
            return attr;
        }

        /*
        * Given stuff needed to change an attribute's values, see if possible
        * to do the job and do it or set up for it in ncsync()
        * Assumes caller has checked that attribute will fit
        */
        private static Int32 NC_aput(Int32 cdfid, NC_array ap, String name, nc_type datatype, UInt16 count, Object values)
        {
            // Stores an attribute in list ap and returns ap.count - 1, or -1. The handle must be
            // writable. Adding a new attribute needs define mode. An existing one is replaced
            // outright in define mode; outside it the values are overwritten in place, which works
            // only when the count does not grow, and the header is then written at once under
            // NC_HSYNC or marked dirty.
            NC_attr[] attrp = new NC_attr[1];
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;
            if ((handle.flags & NC_RDWR) == 0)
                return -1;

            if (ap == null)
            {
                // This path builds a one-attribute array in define mode and reports index 0.
                if (NC_indefine(cdfid, true) == false)
                    return -1;
                attrp[0] = NC_new_attr(name, datatype, count, values);
                if (attrp[0] == null)
                    return -1;
                ap = NC_new_array(nc_type.NC_ATTRIBUTE, 1, attrp);
                if (ap == null)
                    return -1;
                return ((Int32)ap.count - 1);
            }
            NC_attr attr = NC_findattr(ap, name);
            if (attr != null)
            {
                // The quiet test only chooses the path; no error is recorded when the file is in
                // data mode.
                if (NC_indefine(cdfid, false) == true)
                {
                    NC_attr old = attr;
                    attr = NC_new_attr(name, datatype, count, values);
                    if (attr == null)
                    {
                        attr = old;
                        return -1;
                    }
                    NC_attr[] existing = ap.values as NC_attr[];
                    // The new attribute takes the old one's slot, so attribute ids stay the same.
                    existing[Array.IndexOf(existing, old)] = attr;
                    NC_free_attr(ref old);
                    return ((Int32)ap.count - 1);
                }
                else
                {
                    // In data mode the header cannot grow, so only an equal or smaller count is
                    // accepted.
                    if (NC_re_array(attr.data, datatype, count, values) == null)
                    {
                        NCadvise(NC_ENOTINDEFINE,
                            "Can't increase size unless in define mode");
                        return -1;
                    }
                    if ((handle.flags & NC_HSYNC) != 0)
                    {
                        handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                        // With NC_HSYNC the whole header is rewritten now and both dirty flags
                        // cleared; otherwise NC_HDIRTY defers the write to ncsync, ncclose or
                        // ncabort.
                        if (xdr_cdf(handle.xdrs, ref handle) == false)
                            return -1;
                        handle.flags &= unchecked((UInt16)~(NC_HDIRTY | NC_NDIRTY));
                    }
                    else
                    {
                        handle.flags |= NC_HDIRTY;
                    }
                    return ((Int32)ap.count - 1);
                }
            }

            /* didn't find, add */
            if (ap.count >= MAX_NC_ATTRS)
            {
                NCadvise(NC_EMAXATTS, "maximum number of attributes {0} exceeded", ap.count);
                return -1;
            }
            if (NC_indefine(cdfid, true) == true)
            {
                attrp[0] = NC_new_attr(name, datatype, count, values);
                if (attrp[0] == null)
                    return -1;
                if (NC_incr_array(ap, attrp) == null)
                    return -1;
                return ((Int32)ap.count - 1);
            }
            return -1;
        }

        /// <summary>
        /// Writes an attribute on a variable, or on the file when varid is NC_GLOBAL, and returns
        /// its index or -1. count is narrowed to UInt16, so it must stay below 65536, and values
        /// must be the array type NewArrayOfNCType expects for datatype, or a String for NC_CHAR.
        /// </summary>
        public static Int32 ncattput(Int32 cdfid, Int32 varid, String name,
            nc_type datatype, Int32 count, Object values)
        {
            NC_array ap = NC_attrarray(cdfid, varid);
            if (ap == null)
                return -1;

            if (count < 0)
            {
                NCadvise(NC_EINVAL, "Invalid length %d", count);
                return -1;
            }
            if (NCcktype(datatype) == false)
                return -1;

            return (NC_aput(cdfid, ap, name, datatype, (UInt16)count,
                        values));
        }

        private int ncattname(int cdfid, int varid, int attnum, String name)
        {
            NC_array ap = NC_attrarray(cdfid, varid);
            if (ap == null)
                return -1;

            // Valid attribute numbers run from 0 to count - 1.
            if ((attnum < 0) || (attnum >= ap.count))
            {
                NCadvise(NC_ENOTATT, "%d is not a valid attribute id", attnum);
                return -1;
            }
            NC_attr[] attr = ap.values as NC_attr[];
            name = System.Text.Encoding.UTF8.GetString(attr[attnum].name.values);
            name = name.Substring(0, (Int32)attr[attnum].name.count);
            return attnum;
        }

        /* Given stuff needed to return info about an attribute, fill in the
        * appropriate pointers in the call to return info
        */
        public static Int32 ncattinq(Int32 cdfid, Int32 varid, String name,
            out nc_type datatypep, out Int32 countp)
        {
            // The outputs are set first, so a failed lookup leaves NC_UNSPECIFIED and 0. Success
            // returns 1, not an index.
            datatypep = nc_type.NC_UNSPECIFIED;
            countp = 0;
            NC_attr attr = NC_lookupattr(cdfid, varid, name, true);
            if (attr == null)
                return -1;
            datatypep = attr.data.type;
            countp = (Int32)attr.data.count;
            return 1;
        }

        /// <summary>
        /// Renames an attribute in a writable file. The old name must exist and the new one must be
        /// free. In define mode the name is replaced; in data mode NC_re_string overwrites it in
        /// place and refuses a longer name, after which the header is written now or marked dirty
        /// as in NC_aput. Returns 1 or -1.
        /// </summary>
        private static Int32 ncattrename(int cdfid, int varid, string name, string newname)
        {
            NC_string nnstr, old;

            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_RDWR) == 0)
                return -1;

            NC_attr attr = NC_lookupattr(cdfid, varid, name, true);
            if (attr == null)
                return -1;

            if (NC_lookupattr(cdfid, varid, newname, false) != null)
                return -1;

            old = attr.name;
            if (NC_indefine(cdfid, false))
            {
                nnstr = NC_new_string((UInt32)newname.Length, newname);
                if (nnstr == null)
                    return -1;
                attr.name = nnstr;
                NC_free_string(ref old);
            }
            else
            {
                nnstr = NC_re_string(old, (UInt32)newname.Length, newname);
                if (nnstr == null)
                    return -1;
                attr.name = nnstr;
                if ((handle.flags & NC_HSYNC) != 0)
                {
                    handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                    if (xdr_cdf(handle.xdrs, ref handle) == false)
                        return -1;
                    handle.flags &= unchecked((UInt16)~(NC_HDIRTY | NC_NDIRTY));
                }
                else
                {
                    handle.flags |= NC_HDIRTY;
                }
            }
            return 1;
        }

        /// <summary>
        /// Copies one attribute by name from variable invar of incdf to the variable or global list
        /// outname of outcdf; it goes through NC_aput, so the same define-mode rules as ncattput
        /// apply.
        /// </summary>
        private static Int32 ncattcopy(
            Int32 incdf, Int32 invar, String name, // input
            Int32 outcdf, Int32 outname // output
            )
        {
            NC_attr iattr;
            NC_array oap;

            iattr = NC_lookupattr(incdf, invar, name, true);
            if (iattr == null)
                return -1;

            oap = NC_attrarray(outcdf, outname);
            if (oap == null)
                return -1;

            return (NC_aput(outcdf, oap, name, iattr.data.type,
                        (UInt16)iattr.data.count, iattr.data.values));
        }

        /* Delete attr
        * Works for cdfid, varid
        */
        private static Int32 ncattdel(Int32 cdfid, Int32 varid, String name)
        {
            // Deletes the named attribute; only allowed in define mode. Later attributes shift
            // down one place, so their ids drop by one, and count shrinks while the array keeps
            // its length.
            Int32 iarray;
            UInt32 namelen;
            NC_attr reduced = null;

            if ((NC_indefine(cdfid, true)) == false)
                return -1;

            NC_array ap = NC_attrarray(cdfid, varid);
            if (ap == null)
                return -1;

            NC_attr[] attrs = ap.values as NC_attr[];

            /* Look thru list of attributes for object */
            namelen = (UInt32)name.Length;
            for (iarray = 0; iarray < ap.count; iarray++)
            {
                String aName = System.Text.Encoding.UTF8.GetString(attrs[iarray].name.values);
                if (namelen == attrs[iarray].name.count && string.Compare(name, aName) == 0)
                {
                    reduced = attrs[iarray];
                    break;
                }
            }
            // The loop ran off the end only when no name matched.
            if (iarray == ap.count)
            {
                /* not found */
                NCadvise(NC_ENOTATT, "attribute \"{0}\" not found", name);
                return -1;
            }
            iarray++;
            for (; iarray < ap.count; iarray++)
            {
                attrs[iarray - 1] = attrs[iarray];
            }
            ap.count--;
            NC_free_attr(ref reduced);
            return 1;
        }

        /*
        * ncattget
        * returns value(s) in given buffer
        */
        public static Int32 ncattget(Int32 cdfid, Int32 varid, String name,
            out Object value)
        {
            // Returns 1 and the attribute's values: text attributes come back as a String with
            // trailing NUL characters removed, every other type as an object array of boxed
            // elements.
            value = null;
            NC_attr attr = NC_lookupattr(cdfid, varid, name, true);
            if (attr == null)
                return -1;
            object[] byteArray;
            NC_copy_arrayvals(out byteArray, attr.data);
            if (nc_type.NC_CHAR == attr.data.type)
            {
                System.Text.StringBuilder textString = new System.Text.StringBuilder(byteArray.Length);
                for (int i = 0; i < byteArray.Length; i++)
                {
                    // Each stored byte becomes one character, so bytes above 127 map to the
                    // Latin-1 code points of the same value.
                    char c = (char)((Byte)byteArray[i]);
                    textString.Append(c);
                }
                String textStr = textString.ToString();
                textStr = textStr.TrimEnd(new char[] { (char)0 });
                value = textStr;
            }
            else
                value = byteArray;
            return (1);
        }

        /* xdr NC_attr */
        private static Boolean xdr_NC_attr(XDR xdrs, ref NC_attr app)
        {
            // An attribute is its name string followed by its value array. Decoding builds a new
            // NC_attr, replacing whatever app held.
            if (xdrs.x_op == xdr_op.XDR_FREE)
            {
                NC_free_attr(ref app);
                return true;
            }

            if (xdrs.x_op == xdr_op.XDR_DECODE)
                app = new NC_attr();

            /* do the name */
            if (xdr_NC_string(xdrs, ref app.name) == false)
            {
                return false;
            }
            /* get the values if any */
            return (xdr_NC_array(xdrs, ref app.data));
        }

        /// <summary>
        /// External size: the name plus the value array; a null attribute counts as one 4-byte
        /// word.
        /// </summary>
        private static Int32 NC_xlen_attr(NC_attr app)
        {
            if (app == null)
                return (4);

            return (NC_xlen_string(app.name) + NC_xlen_array(app.data));
        }

        #endregion

        #region array.c

        /// <summary>
        /// Creates an array of count elements of type. szof is the in-memory element size and len
        /// the external data size before padding, count * NC_xtypelen, so 3 shorts give 6. Without
        /// values the elements are fill values; with values they are copied. A count of 0 leaves
        /// values null.
        /// </summary>
        private static NC_array NC_new_array(nc_type type, UInt16 count, Object values)
        {
            NC_array array_ = new NC_array();
            array_.type = type;

            array_.szof = NC_typelen(type);
            array_.count = count;

            /* These always get filled in when the array is sync'ed */
            array_.len = count * NC_xtypelen(type);

            if (count != 0)
            {
                // This allocation serves the fill path; when values are given it is replaced by a
                // copying allocation.
                array_.values = NewArrayOfNCType(type, count, null);
                if (values == null)
                {
                    NC_arrayfill(array_.values, count, type);
                }
                else
                    array_.values = NewArrayOfNCType(type, count, values);
            }
            else
                array_.values = null;
            return (array_);
        }

        /// <summary>
        /// Reuses old for new contents of at most the same count, e.g. 3 values where 5 were
        /// stored; a larger count returns null and changes nothing. count, type and szof are
        /// updated in place.
        /// </summary>
        private static NC_array NC_re_array(NC_array old, nc_type type, UInt16 count, Object values)
        {
            Int32 tsz = NC_typelen(type);

            /* This is only for shrinking, at least for now */
            if (count > old.count)
                return (null);

            old.count = count;
            old.type = type;
            old.szof = tsz;

            if (count != 0)
            {
                if (values == null)
                {
                    NC_arrayfill(old.values, count, type);
                }
                else
                {
                    // Filled as NC_new_array does, so a text attribute given as a string works too.
                    old.values = NewArrayOfNCType(type, count, values);
                }
            }
            return (old);
        }

        // Finds out at runtime what the type of the array actually is when doing the assignment.
        private static void AssignGenericArrayValue(Object values, UInt32 index, Object oToAssign)
        {

            // Stores oToAssign at index in whatever typed array values holds, testing one array
            // type after another. Boxed values must match the element type exactly or the unboxing
            // throws. For dimension, variable and attribute arrays oToAssign must be a one-element
            // array of that type, as NC_incr_array's callers pass, and its element 0 is stored. An
            // unmatched array type stores nothing.
            Byte[] byteArray;
            Char[] charArray;
            Int16[] int16Array;
            Int32[] int32Array;
            Single[] singleArray;
            Double[] doubleArray;
            String[] stringArray;
            NC_dim[] dimArray;
            NC_var[] varArray;
            NC_attr[] attrArray;

            Int32[][] int32ArrayArray;
            Object[] objectArray;

            byteArray = values as Byte[];
            if (byteArray != null)
            {
                byteArray[index] = (Byte)oToAssign;
                return;
            }
            charArray = values as Char[];
            if (charArray != null)
            {
                charArray[index] = (Char)oToAssign;
                return;
            }
            int16Array = values as Int16[];
            if (int16Array != null)
            {
                int16Array[index] = (Int16)oToAssign;
                return;
            }
            int32Array = values as Int32[];
            if (int32Array != null)
            {
                int32Array[index] = (Int32)oToAssign;
                return;
            }
            singleArray = values as Single[];
            if (singleArray != null)
            {
                singleArray[index] = (Single)oToAssign;
                return;
            }
            doubleArray = values as Double[];
            if (doubleArray != null)
            {
                doubleArray[index] = (Double)oToAssign;
                return;
            }
            stringArray = values as String[];
            if (stringArray != null)
            {
                stringArray[index] = oToAssign as string;
                return;
            }
            dimArray = values as NC_dim[];
            if (dimArray != null)
            {
                dimArray[index] = (oToAssign as NC_dim[])[0];
                return;
            }
            varArray = values as NC_var[];
            if (varArray != null)
            {
                varArray[index] = (oToAssign as NC_var[])[0];
                return;
            }
            attrArray = values as NC_attr[];
            if (attrArray != null)
            {
                attrArray[index] = (oToAssign as NC_attr[])[0];
                return;
            }

            // Specific array types are tested before Object[], because through array covariance
            // any reference-type array such as String[] would also match Object[].
            int32ArrayArray = values as Int32[][];
            if (int32ArrayArray != null)
            {
                int32ArrayArray[index] = oToAssign as Int32[];
                return;
            }
            objectArray = values as Object[];
            if (objectArray != null)
            {
                objectArray[index] = oToAssign;
                return;
            }
        }

        /// <summary>
        /// Returns element index of values boxed as object, or null when values is none of the
        /// listed array types; unboxing the result needs the exact element type.
        /// </summary>
        private static object RetrieveGenericArrayValue(Object values, uint index)
        {
            Byte[] byteArray;
            Char[] charArray;
            Int16[] int16Array;
            Int32[] int32Array;
            Single[] singleArray;
            Double[] doubleArray;
            String[] stringArray;
            NC_dim[] dimArray;
            NC_var[] varArray;
            NC_attr[] attrArray;

            Int32[][] int32ArrayArray;
            Object[] objectArray;

            byteArray = values as Byte[];
            if (byteArray != null)
            {
                return byteArray[index];
            }
            charArray = values as Char[];
            if (charArray != null)
            {
                return charArray[index];
            }
            int16Array = values as Int16[];
            if (int16Array != null)
            {
                return int16Array[index];
            }
            int32Array = values as Int32[];
            if (int32Array != null)
            {
                return int32Array[index];
            }
            singleArray = values as Single[];
            if (singleArray != null)
            {
                return singleArray[index];
            }
            doubleArray = values as Double[];
            if (doubleArray != null)
            {
                return doubleArray[index];
            }
            stringArray = values as String[];
            if (stringArray != null)
            {
                return stringArray[index];
            }
            dimArray = values as NC_dim[];
            if (dimArray != null)
            {
                return dimArray[index];
            }
            varArray = values as NC_var[];
            if (varArray != null)
            {
                return varArray[index];
            }
            attrArray = values as NC_attr[];
            if (attrArray != null)
            {
                return attrArray[index];
            }

            int32ArrayArray = values as Int32[][];
            if (int32ArrayArray != null)
            {
                return int32ArrayArray[index];
            }
            objectArray = values as Object[];
            if (objectArray != null)
            {
                return objectArray[index];
            }
            return null;
        }

        /// <summary>
        /// Releases every element of a header-type array, counting count down to 0, then drops the
        /// values and clears the caller's reference. Data types need no per-element work; an
        /// unknown type is reported but still dropped.
        /// </summary>
        private static void NC_free_array(ref NC_array array_)
        {
            if (array_ == null)
                return;

            if (array_.values != null)
            {
                nc_type type = array_.type;
                switch (type)
                {
                    case nc_type.NC_STRING:
                        {
                            NC_string[] strings = array_.values as NC_string[];
                            while (0 < array_.count)
                            {
                                NC_free_string(ref strings[--array_.count]);
                            }
                            break;
                        }
                    case nc_type.NC_DIMENSION:
                        {
                            NC_dim[] dims = array_.values as NC_dim[];
                            while (0 < array_.count)
                                NC_free_dim(ref dims[--array_.count]);
                            break;
                        }
                    case nc_type.NC_VARIABLE:
                        {
                            NC_var[] vars = array_.values as NC_var[];
                            while (0 < array_.count)
                            {
                                NC_free_var(ref vars[--array_.count]);
                            }
                            break;
                        }
                    case nc_type.NC_ATTRIBUTE:
                        {
                            NC_attr[] attrs = array_.values as NC_attr[];
                            while (0 < array_.count)
                            {
                                NC_free_attr(ref attrs[--array_.count]);
                            }
                            break;
                        }
                    default:
                        NCadvise(NC_EBADTYPE, "Unknown type {0}", array_.type);
                        break;
                    case nc_type.NC_UNSPECIFIED:
                    case nc_type.NC_BYTE:
                    case nc_type.NC_CHAR:
                    case nc_type.NC_SHORT:
                    case nc_type.NC_LONG:
                    case nc_type.NC_FLOAT:
                    case nc_type.NC_DOUBLE:
                        /* do nothing */
                        break;
                }
                array_.values = null;
            }
            array_ = null;
        }

        /* How much space will the given NC_array take in external representation */
        private static Int32 NC_xlen_array(NC_array array_)
        {
            // External size of an array: 8 bytes for its type and count words plus the elements,
            // padded to 4. A null array is just those 8 bytes.
            UInt32 ii;

            Int32 len = 8;

            if (array_ != null)
            {
                Int32 nonSwappableBytes;
                switch (array_.type)
                {

                    case nc_type.NC_BYTE:
                    // Example: 5 chars give 8 + 5 = 13, padded to 16.
                    case nc_type.NC_CHAR:
                        /* NC_BYTEs and NC_CHARs must be rounded ... */
                        len += (Int32)(array_.count);
                        if ((nonSwappableBytes = len % BYTES_PER_XDR_UNIT) != 0)
                        {
                            len += BYTES_PER_XDR_UNIT - nonSwappableBytes;
                        }
                        return len;

                    case nc_type.NC_SHORT:
                        // Example: 3 shorts give 8 + 6 = 14, padded to 16, which is what
                        // xdr_shorts writes for an odd count.
                        len += (Int32)(array_.count * (UInt32)sizeof(Int16));
                        if ((nonSwappableBytes = len % BYTES_PER_XDR_UNIT) != 0)
                        {
                            len += BYTES_PER_XDR_UNIT - nonSwappableBytes;
                        }
                        return len;

                    case nc_type.NC_LONG:
                    case nc_type.NC_FLOAT:
                        len += (Int32)(array_.count * 4);
                        return len;

                    case nc_type.NC_DOUBLE:
                        len += (Int32)(array_.count * 8);
                        return len;

                    // Strings leave the switch with break, so after being summed here they also
                    // pass through the ISizable loop below.
                    case nc_type.NC_STRING:
                        NC_string[] strings = array_.values as NC_string[];
                        ii = 0;
                        while (ii < array_.count)
                        {
                            len += NC_xlen_string(strings[ii]);
                            ii++;
                        }
                        break;

                    case nc_type.NC_DIMENSION:
                        NC_dim[] dims = array_.values as NC_dim[];
                        ii = 0;
                        while (ii < array_.count)
                        {
                            len += NC_xlen_dim(dims[ii]);
                            ii++;
                        }
                        return len;

                    case nc_type.NC_VARIABLE:
                        NC_var[] vars = array_.values as NC_var[];
                        ii = 0;
                        while (ii < array_.count)
                        {
                            len += NC_xlen_var(vars[ii]);
                            ii++;
                        }
                        return len;
                    case nc_type.NC_ATTRIBUTE:
                        NC_attr[] attrs = array_.values as NC_attr[];
                        ii = 0;
                        while (ii < array_.count)
                        {
                            len += NC_xlen_attr(attrs[ii]);
                            ii++;
                        }
                        return len;
                }

                // Elements of other types are asked for their size, if they know it.
                ii = 0;
                while (ii < array_.count)
                {
                    ISizable o = RetrieveGenericArrayValue(array_.values, ii) as ISizable;
                    if ((null != o))
                        len += o.GetSize();
                    ++ii;
                }
            }
            return len;
        }


        /* Add value to end of given array, updates array.values */
        private static Object NC_incr_array(NC_array array_, Object tail)
        {

            // Appends tail as a new last element and returns the grown values, or null. The array
            // is resized to count + 1 and so copied; references to the old values array see no
            // change. A list whose values are null cannot grow, since ResizeGenericArray matches
            // no type, which is why NC_attrarray creates empty arrays instead of null.
            if (array_ == null)
            {
                NCadvise(NC_EINVAL, "increment: NULL array");
                return null;
            }
            ResizeGenericArray(ref array_.values,
                (Int32)((array_.count + 1)));
            if (array_.values == null)
            {
                nc_serror("extend_array");
                return (null);
            }
            // The new element goes at index count, one past the last old element.
            AssignGenericArrayValue(array_.values, (UInt32)array_.count, tail);
            array_.count++;
            return (array_.values);
        }

        /// <summary>
        /// Replaces values with a copy of length i32NewSize that keeps the leading elements; new
        /// slots get default values. A null or unlisted array is left as it is.
        /// </summary>
        private static void ResizeGenericArray(ref Object values, Int32 i32NewSize)
        {
            Byte[] byteArray;
            Char[] charArray;
            Int16[] int16Array;
            Int32[] int32Array;
            Single[] singleArray;
            Double[] doubleArray;
            String[] stringArray;
            NC_dim[] dimArray;
            NC_var[] varArray;
            NC_attr[] attrArray;

            Int32[][] int32ArrayArray;
            Object[] objectArray;

            byteArray = values as Byte[];
            if (byteArray != null)
            {
                Array.Resize(ref byteArray, i32NewSize);
                values = byteArray;
                return;
            }
            charArray = values as Char[];
            if (charArray != null)
            {
                Array.Resize(ref charArray, i32NewSize);
                values = charArray;
                return;
            }
            int16Array = values as Int16[];
            if (int16Array != null)
            {
                Array.Resize(ref int16Array, i32NewSize);
                values = int16Array;
                return;
            }
            int32Array = values as Int32[];
            if (int32Array != null)
            {
                Array.Resize(ref int32Array, i32NewSize);
                values = int32Array;
                return;
            }
            singleArray = values as Single[];
            if (singleArray != null)
            {
                Array.Resize(ref singleArray, i32NewSize);
                values = singleArray;
                return;
            }
            doubleArray = values as Double[];
            if (doubleArray != null)
            {
                Array.Resize(ref doubleArray, i32NewSize);
                values = doubleArray;
                return;
            }
            stringArray = values as String[];
            if (stringArray != null)
            {
                Array.Resize(ref stringArray, i32NewSize);
                values = stringArray;
                return;
            }
            dimArray = values as NC_dim[];
            if (dimArray != null)
            {
                Array.Resize(ref dimArray, i32NewSize);
                values = dimArray;
                return;
            }
            varArray = values as NC_var[];
            if (varArray != null)
            {
                Array.Resize(ref varArray, i32NewSize);
                values = varArray;
                return;
            }
            attrArray = values as NC_attr[];
            if (attrArray != null)
            {
                Array.Resize(ref attrArray, i32NewSize);
                values = attrArray;
                return;
            }

            int32ArrayArray = values as Int32[][];
            if (int32ArrayArray != null)
            {
                Array.Resize(ref int32ArrayArray, i32NewSize);
                values = int32ArrayArray;
                return;
            }
            objectArray = values as Object[];
            if (objectArray != null)
            {
                Array.Resize(ref objectArray, i32NewSize);
                values = objectArray;
                return;
            }
        }


        /// <summary>
        /// Boxes each of the count elements into a new object array.
        /// </summary>
        private static void NC_copy_arrayvals(out Object[] target, NC_array array_)
        {
            target = new object[array_.count];
            for (UInt32 i = 0; i < array_.count; i++)
            {
                target[i] = RetrieveGenericArrayValue(array_.values, i);
            }
        }

        /// <summary>
        /// Copies elements into target from i32StartIndex; the values must be boxed bytes or the
        /// unboxing throws.
        /// </summary>
        private static void NC_copy_arrayvals(Byte[] target, Int32 i32StartIndex, NC_array array_)
        {
            for (UInt32 i = 0; i < array_.count; i++)
            {
                Byte o = (Byte)RetrieveGenericArrayValue(array_.values, i);
                target[i + i32StartIndex] = (Byte)o;
            }
            return;
        }

        /// <summary>
        /// Moves an array as a type word, a count word and the elements. Encoding a null array
        /// writes NC_UNSPECIFIED with count 0. Decoding allocates a fresh array of fill values and
        /// reads each element over it, replacing app.
        /// </summary>
        private static Boolean xdr_NC_array(XDR xdrs, ref NC_array app)
        {
            UInt32 nelems = 0;
            nc_type type = nc_type.NC_UNSPECIFIED;
            Boolean tmp_bool;

            switch (xdrs.x_op)
            {
                case xdr_op.XDR_FREE:
                    NC_free_array(ref app);
                    return true;

                case xdr_op.XDR_ENCODE:
                    if (app == null)
                    {
                        app = NC_new_array(nc_type.NC_UNSPECIFIED, 0, null);
                        if (app == null)
                        {
                            NCadvise(NC_EXDR,
                                "xdr_NC_array:NC_new_array");
                            return false;
                        }
                    }
                    nelems = app.count;
                    type = app.type;
                    break;
            }

            // The type passes through an int so xdr_enum can read or write it.
            Int32 transit = (Int32)type;
            if (xdr_enum(xdrs, ref transit) == false)
            {
                NCadvise(NC_EXDR, "xdr_NC_array:xdr_enum");
                return false;
            }

            type = (nc_type)transit;

            if (xdr_u_long(xdrs, ref nelems) == false)
            {
                NCadvise(NC_EXDR, "xdr_NC_array:xdr_u_long");
                return false;
            }

            if (xdrs.x_op == xdr_op.XDR_DECODE)
            {
                // An untyped, empty array is what encoding wrote for a null array, so decoding
                // restores null.
                if (type == nc_type.NC_UNSPECIFIED)
                    if (nelems == 0)
                    {
                        app = null;
                        return (true);
                    }

                // NC_new_array takes a 16-bit count, so a larger stored count is refused instead
                // of wrapping.
                if (nelems > UInt16.MaxValue)
                {
                    NCadvise(NC_EXDR, "xdr_NC_array: invalid element count {0}", nelems);
                    return false;
                }

                app = NC_new_array(type, (UInt16)nelems, null);

                if (app == null)
                {
                    NCadvise(NC_EXDR,
                        "xdr_NC_array:NC_new_array  (second call)");
                    return false;
                }
            }

            object cvalue = app.values;
            Int32 valueOffsetForSequenceRead = 0;

            switch (type)
            {
                case nc_type.NC_UNSPECIFIED:
                    {
                        // Untyped data moves as raw padded bytes.
                        tmp_bool = xdr_opaque(xdrs, cvalue as Byte[], nelems);
                        if (tmp_bool == false)
                        {
                            NCadvise(NC_EXDR, "xdr_NC_array: func");
                        }
                        return (tmp_bool);
                    }

                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                    {
                        tmp_bool = xdr_opaque(xdrs, cvalue as Byte[], nelems);
                        if (tmp_bool == false)
                        {
                            NCadvise(NC_EXDR, "xdr_NC_array: func");
                        }
                        return (tmp_bool);
                    }

                // Shorts go through xdr_shorts, which packs two per 4-byte word.
                case nc_type.NC_SHORT:
                    tmp_bool = xdr_shorts(xdrs, cvalue as Int16[], nelems);
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: func");
                    }
                    return (tmp_bool);

                case nc_type.NC_LONG:
                    tmp_bool = true;
                    // nelems-- in the condition runs the body exactly nelems times, stopping early
                    // at the first failed element.
                    while (tmp_bool == true && (0 < nelems--))
                    {

                        // Each element is copied out, transferred and stored back, so one loop
                        // serves both encoding and decoding.
                        Int32 o = (cvalue as Int32[])[valueOffsetForSequenceRead];
                        tmp_bool = xdr_long(xdrs, ref o);
                        (cvalue as Int32[])[valueOffsetForSequenceRead] = o;
                        valueOffsetForSequenceRead++;
                    }
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: loop");
                    }
                    return (tmp_bool);

                case nc_type.NC_FLOAT:
                    tmp_bool = true;
                    while ((tmp_bool == true) && (0 < nelems--))
                    {

                        float o = (cvalue as float[])[valueOffsetForSequenceRead];
                        tmp_bool = xdr_float(xdrs, ref o);
                        (cvalue as float[])[valueOffsetForSequenceRead] = o;
                        valueOffsetForSequenceRead++;
                    }
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: loop");
                    }
                    return (tmp_bool);

                case nc_type.NC_DOUBLE:
                    tmp_bool = true;
                    while ((tmp_bool) && (0 < nelems--))
                    {

                        double o = (cvalue as double[])[valueOffsetForSequenceRead];
                        tmp_bool = xdr_double(xdrs, ref o);
                        (cvalue as double[])[valueOffsetForSequenceRead] = o;
                        valueOffsetForSequenceRead++;
                    }
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: loop");
                    }
                    return (tmp_bool);

                case nc_type.NC_STRING:
                    tmp_bool = true;
                    while (tmp_bool && 0 < nelems--)
                    {

                        NC_string o = (cvalue as NC_string[])[valueOffsetForSequenceRead];
                        tmp_bool = xdr_NC_string(xdrs, ref o);
                        (cvalue as NC_string[])[valueOffsetForSequenceRead] = o;
                        valueOffsetForSequenceRead++;
                    }
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: loop");
                    }
                    return (tmp_bool);
                // Header element routines create new objects on decode, and those are stored back
                // into the freshly made array.
                case nc_type.NC_DIMENSION:
                    tmp_bool = true;
                    while (tmp_bool && 0 < nelems--)
                    {
                        NC_dim o = (cvalue as NC_dim[])[valueOffsetForSequenceRead];
                        tmp_bool = xdr_NC_dim(xdrs, ref o);
                        (cvalue as NC_dim[])[valueOffsetForSequenceRead] = o;
                        valueOffsetForSequenceRead++;
                    }
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: loop");
                    }
                    return (tmp_bool);
                case nc_type.NC_VARIABLE:
                    tmp_bool = true;
                    while (tmp_bool && 0 < nelems--)
                    {

                        NC_var o = (cvalue as NC_var[])[valueOffsetForSequenceRead];
                        tmp_bool = xdr_NC_var(xdrs, ref o);
                        (cvalue as NC_var[])[valueOffsetForSequenceRead] = o;
                        valueOffsetForSequenceRead++;
                    }
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: loop");
                    }
                    return (tmp_bool);

                case nc_type.NC_ATTRIBUTE:
                    tmp_bool = true;
                    while (tmp_bool && 0 < nelems--)
                    {

                        NC_attr o = (cvalue as NC_attr[])[valueOffsetForSequenceRead];
                        tmp_bool = xdr_NC_attr(xdrs, ref o);
                        (cvalue as NC_attr[])[valueOffsetForSequenceRead] = o;
                        valueOffsetForSequenceRead++;
                    }
                    if (tmp_bool == false)
                    {
                        NCadvise(NC_EXDR, "xdr_NC_array: loop");
                    }
                    return (tmp_bool);
                default:
                    NCadvise(NC_EBADTYPE, "xdr_NC_array: unknown type 0x%x", (UInt32)type);
                    return false;
            }
        }

        #endregion

        #region iarray.c

        /// <summary>
        /// Creates an int list of count entries, copying the first count values when given; count 0
        /// gives null values.
        /// </summary>
        private static NC_iarray NC_new_iarray(UInt32 count, Int32[] values)
        {
            NC_iarray ret = new NC_iarray();
            ret.count = count;
            if (count != 0)
            {
                ret.values = new Int32[count];
                if (values != null)
                {
                    for (Int32 ix = 0; ix < count; ix++)
                        ret.values[ix] = values[ix];
                }
            }
            else
                ret.values = null;
            return ret;
        }

        private static void NC_free_iarray(ref NC_iarray iarray)
        {
            if (iarray == null)
                return;
            if (iarray.values != null)
                iarray.values = null;
            iarray = null;
        }

        /// <summary>
        /// An int list is a count word followed by one word per entry. Decoding replaces ipp with a
        /// new list sized by the count read; encoding writes ipp.count entries.
        /// </summary>
        private static Boolean xdr_NC_iarray(XDR xdrs, ref NC_iarray ipp)
        {
            Int32 ix;
            UInt32 count = 0;
            Boolean stat = true;

            switch (xdrs.x_op)
            {
                case xdr_op.XDR_FREE:
                    NC_free_iarray(ref ipp);
                    return true;

                case xdr_op.XDR_DECODE:
                    if (xdr_u_long(xdrs, ref count) == false)
                        return false;
                    ipp = NC_new_iarray(count, null);
                    if (ipp == null)
                        return false;
                    ix = 0;
                    // Stops at the first failed word, which may leave the list partly filled.
                    for (; (count != 0) & stat; count--)
                    {
                        stat = xdr_int(xdrs, ref ipp.values[ix]);
                        ix++;
                    }
                    return stat;

                case xdr_op.XDR_ENCODE:
                    count = ipp.count;
                    if (xdr_u_long(xdrs, ref count) == false)
                        return false;
                    ix = 0;
                    for (; (count != 0) & stat; count--)
                    {
                        stat = xdr_int(xdrs, ref ipp.values[ix]);
                        ix++;
                    }
                    return stat;
            }
            return false;
        }

        /// <summary>
        /// 4 bytes for the count plus 4 per entry: 2 entries give 12, and null gives 4.
        /// </summary>
        private static Int32 NC_xlen_iarray(NC_iarray iarray)
        {
            Int32 len = 4;
            if (iarray != null)
                len += (Int32)iarray.count * 4;
            return len;
        }

        #endregion

        #region dim.c

        /// <summary>
        /// Returns null when the name exceeds MAX_NC_NAME.
        /// </summary>
        private static NC_dim NC_new_dim(String name, Int32 size)
        {

            NC_dim dim = new NC_dim();
            dim.name = NC_new_string((UInt32)name.Length, name);
            if (dim.name == null)
            {
                nc_serror("NC_new_dim");
                return null;
            }
            dim.size = size;
            return dim;
        }

        private static void NC_free_dim(ref NC_dim dim)
        {
            if (dim == null)
                return;
            NC_free_string(ref dim.name);
            dim = null;
        }

        /// <summary>
        /// Defines a dimension in define mode and returns its id, its index in the dimension list.
        /// Size 0 is NC_UNLIMITED, the record dimension, and only one may exist; negative sizes,
        /// duplicate names and a 33rd dimension are rejected.
        /// </summary>
        public static Int32 ncdimdef(Int32 cdfid, String name, Int32 size)
        {

            NC_dim[] dims = new NC_dim[1];

            if (NC_indefine(cdfid, true) == false)
                return -1;

            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if (size < 0)
            {
                NCadvise(NC_EINVAL, "Invalid size {0}", size);
                return -1;
            }

            // The first dimension creates the list from a one-element array; later ones are
            // appended.
            if (handle.dims == null)
            {
                dims[0] = NC_new_dim(name, size);
                if (dims[0] == null)
                    return -1;
                handle.dims = NC_new_array(nc_type.NC_DIMENSION, 1, dims);
                if (handle.dims == null)
                    return -1;

            }
            else
            {
                if (handle.dims.count >= MAX_NC_DIMS)
                {
                    NCadvise(NC_EMAXDIMS, "maximum number of dimensions %d exceeded", handle.dims.count);
                    return -1;
                }

                /* The name should not be in use in this cdf, in any mode */
                Int32 dimid;
                Int32 namelen = name.Length;
                for (dimid = 0; dimid < handle.dims.count; dimid++)
                {
                    NC_dim other = (handle.dims.values as NC_dim[])[dimid];
                    String aName = FromByteArray(other.name.values);
                    if (namelen == other.name.count &&
                        string.Compare(name, aName) == 0)
                    {
                        NCadvise(NC_ENAMEINUSE, "dimension \"{0}\" in use with index {1}", other.name.values, dimid);
                        return -1;
                    }
                    // A second unlimited dimension is refused because records grow along only one.
                    if ((other.size == NC_UNLIMITED) && (size == NC_UNLIMITED))
                    {
                        NCadvise(NC_EUNLIMIT,
                            "NC_UNLIMITED size already in use: dimension \"{0}\" (index {1})",
                            other.name.values, dimid);
                        return -1;
                    }
                }
                dims[0] = NC_new_dim(name, size);
                if (dims[0] == null)
                    return -1;
                if (NC_incr_array(handle.dims, dims) == null)
                    return -1;
            }
            return (Int32)handle.dims.count - 1;
        }

        public static Int32 ncdimid(Int32 cdfid, String name)
        {
            /*
            * Returns the dimension id associated with the given name, given the
            * handle of the netcdf array, otherwise returns -1
            */
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if (handle.dims == null)
                return -1;

            Int32 dimid;
            // A match needs equal length and equal text; stored names are decoded with trailing
            // NULs removed.
            Int32 namelen = name.Length;
            for (dimid = 0; dimid < handle.dims.count; dimid++)
            {
                NC_dim other = (handle.dims.values as NC_dim[])[dimid];
                String aName = FromByteArray(other.name.values);
                if (namelen == other.name.count &&
                    string.Compare(name, aName) == 0)
                {
                    return dimid;
                }
            }
            NCadvise(NC_EBADDIM, "dim \"{0}\" not found", name);
            return -1;
        }

        /*
        * Catch all routine to get dim info out of a handle
        */
        public static Int32 ncdiminq(Int32 cdfid, Int32 dimid, String name, out Int32 sizep)
        {
            // The unlimited dimension reports the current record count as its size, so it grows as
            // records are written. Returns dimid or -1.
            sizep = 0;

            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;
            if (handle.dims == null)
                return -1;
            if (dimid >= handle.dims.count)
                return -1;

            NC_dim dim = (handle.dims.values as NC_dim[])[dimid];

            if (name != null)
            {
                System.Text.StringBuilder textString = new System.Text.StringBuilder((int)dim.name.count);
                for (int i = 0; i < (UInt32)dim.name.count; i++)
                {
                    textString.Append(dim.name.values[i]);
                }
                name = textString.ToString();
            }

            if (dim.size == NC_UNLIMITED)
                sizep = (Int32)handle.numrecs;
            else
                sizep = dim.size;

            return dimid;
        }

        /// <summary>
        /// Renames a dimension in a writable file. In define mode any new name fits; in data mode
        /// it is written over the old bytes, must not be longer, and the header is then written now
        /// under NC_HSYNC or marked dirty.
        /// </summary>
        private static Int32 ncdimrename(Int32 cdfid, Int32 dimid, String newname)
        {
            NC_string new_str;
            NC_dim dimp;
            Int32 idim;
            Int32 nameLen = newname.Length;

            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_RDWR) == 0)
                return -1;

            if (handle.dims == null)
                return -1;

            NC_dim[] dims = handle.dims.values as NC_dim[];
            /* ensure new name is not already in use */
            for (idim = 0; idim < handle.dims.count; idim++)
            {
                dimp = dims[idim];
                String aName = System.Text.Encoding.UTF8.GetString(dimp.name.values);
                if (nameLen == dimp.name.values.Length &&
                         string.Compare(newname, aName) == 0)
                {
                    NCadvise(NC_ENAMEINUSE, "dimension \"{0}\" in use with index {1}", dimp.name.values, idim);
                    return -1;
                }
            }
            dimp = dims[dimid];
            NC_string old_str = dimp.name;
            if (NC_indefine(cdfid, false))
            {
                new_str = NC_new_string((UInt32)newname.Length, newname);
                if (new_str == null)
                    return -1;
                dimp.name = new_str;
                NC_free_string(ref old_str);
            }
            else
            {
                new_str = NC_re_string(old_str, (UInt32)newname.Length, newname);
                if (new_str == null)
                    return -1;
                dimp.name = new_str;
                if ((handle.flags & NC_HSYNC) != 0)
                {
                    handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                    if (xdr_cdf(handle.xdrs, ref handle) == false)
                        return -1;
                    // ~(NC_HDIRTY | NC_NDIRTY) is -193, which fits an Int16, so the flags are
                    // cleared as a signed short and cast back.
                    Int16 flags = (Int16)handle.flags;
                    flags &= ~(NC_HDIRTY | NC_NDIRTY);
                    handle.flags = (UInt16)flags;
                }
                else
                {
                    handle.flags |= NC_HDIRTY;
                }
            }
            return dimid;
        }

        /// <summary>
        /// A dimension is its name string followed by its size word; decoding fills a new NC_dim.
        /// </summary>
        private static Boolean xdr_NC_dim(XDR xdrs, ref NC_dim dpp)
        {
            if (xdrs.x_op == xdr_op.XDR_FREE)
            {
                NC_free_dim(ref dpp);
                return true;
            }

            if (xdrs.x_op == xdr_op.XDR_DECODE)
                dpp = new NC_dim();

            if (xdr_NC_string(xdrs, ref dpp.name) == false)
                return false;

            return xdr_long(xdrs, ref dpp.size);
        }

        /// <summary>
        /// External size: one size word plus the name; a null dimension gives 4.
        /// </summary>
        private static Int32 NC_xlen_dim(NC_dim dpp)
        {
            Int32 len = 4;

            if (dpp != null)
            {
                len += NC_xlen_string(dpp.name);
            }
            return (len);
        }

        #endregion

        #region error.c

        /// <summary>
        /// Looks up a message in sys_errlist; negative codes, codes past its end and a null table
        /// give null.
        /// </summary>
        private string strerror(Int32 errnum)
        {
            if (errnum < 0)
                return (null);
            if (sys_errlist == null || errnum >= sys_errlist.Length)
                return null;
            return (sys_errlist[errnum]);
        }

        // We map this routine to Console.Error
        private static void nc_serror(params String[] args)
        {
            // Prints to Console.Error: one argument as it is, two or three as a format and its
            // arguments. Zero or more than three arguments print nothing.
            if (args.Length == 0)
                return;
            else if (1 == args.Length)
                Console.Error.WriteLine(args[0]);
            else if (2 == args.Length)
                Console.Error.WriteLine(String.Format(args[0], args[1]));
            else if (3 == args.Length)
                Console.Error.WriteLine(String.Format(args[0], args[1], args[2]));
        }

        /* Default error handler, uses global ncerr */
        private static void NCadvise(Int32 err, String fmt, params Object[] va_alist)
        {
            // ncerr is set on every call; the message is printed only when ncopts has NC_VERBOSE.
            // fmt uses .NET {0} placeholders.
            ncerr = err;
            if ((ncopts & NC_VERBOSE) != 0)
            {
                Console.Error.WriteLine(String.Format(fmt, va_alist));
            }
        }

        /* Given cdfid return a handle */
        private static object HNDLE(Int32 id)
        {
            // Returns the handle in slot id, or null for an id outside the used range or an empty
            // slot.
            if ((id < 0) || (id >= _ncdf))
                return (null);
            return _cdfs[id];
        }

        private static object STASH(Int32 id)
        {
            // For a handle under redefinition, returns the original handle kept in the slot its
            // redefid names; with redefid -1 the lookup gives null.
            if ((id < 0) || (id >= _ncdf))
                return null;
            return (HNDLE(_cdfs[id].redefid));
        }

        /*
        * Check that given cdfid is valid, if so return handle else NULL
        * and set ncerr
        */
        private static NC NC_check_id(Int32 cdfid)
        {
            // A cdfid is valid when it lies in 0 to _ncdf - 1 and its slot is occupied; otherwise
            // NC_EBADID is recorded and null returned.
            NC handle = ((cdfid < 0) || (cdfid >= _ncdf))
                ? null : _cdfs[cdfid];
            if (handle == null)
            {
                NCadvise(NC_EBADID, "{0} is not a valid cdfid", cdfid);
                return (null);
            }
            return handle;
        }

        /*
         * Test if a cdfid is in define mode
         * Set ncerr if cdfid is invalid
         * Calls with iserr==false are just to test if check is needed
         */
        private static Boolean NC_indefine(Int32 cdfid, Boolean iserr)
        {
            // Reads the NC_INDEF bit of the slot's flags; an out-of-range id counts as not in
            // define mode. With iserr the reason is also recorded, either a bad id or not in
            // define mode.
            var indefine = ((cdfid < 0) || (cdfid >= _ncdf))
                ? false : 0 != (_cdfs[cdfid].flags & NC_INDEF);

            if (!indefine && iserr)
                if ((cdfid < 0) || (cdfid >= _ncdf))
                    NCadvise(NC_EBADID, "{0} is not a valid cdfid", cdfid);
                else
                    NCadvise(NC_ENOTINDEFINE, "{0} Not in define mode", _cdfs[cdfid].path);

            return indefine;
        }

        #endregion

        #region cdf.c

        /// <summary>
        /// Releases the three header arrays but keeps the stream open.
        /// </summary>
        private static void NC_free_xcdf(NC handle)
        {
            if (handle == null)
                return;

            NC_free_array(ref handle.dims);
            NC_free_array(ref handle.attrs);
            NC_free_array(ref handle.vars);
        }

        /// <summary>
        /// Releases the header arrays and destroys the stream, which flushes pending data and
        /// closes the file, then clears the caller's reference.
        /// </summary>
        private static void NC_free_cdf(ref NC handle)
        {
            if (handle == null)
                return;

            NC_free_xcdf(handle);
            xdr_destroy(handle.xdrs);
            handle.xdrs = null;
            handle = null;
        }

        /// <summary>
        /// Opens or creates the file behind a new handle whose flags are the open mode. A create
        /// starts with no definitions and an encoding stream. An existing file is decoded: the
        /// header is read, then NC_computeshapes rebuilds each variable's shape, the record size
        /// and the record start. Any failure returns null.
        /// </summary>
        private static NC NC_new_cdf(String name, Int32 mode)
        {
            NC cdf = new NC();
            if (cdf == null)
            {
                nc_serror("NC_new_cdf");
                return null;
            }

            cdf.flags = (UInt16)mode;

            cdf.xdrs = new XDR();
            if (cdf.xdrs == null)
            {
                nc_serror("NC_new_cdf: xdrs");
                cdf = null;
                return null;
            }

            if (NCxdrfile_create(cdf.xdrs, name, mode) < 0)
            {
                cdf.xdrs = null;
                cdf = null;
                return null;
            }

            cdf.dims = null;
            cdf.attrs = null;
            cdf.vars = null;
            cdf.begin_rec = 0;
            cdf.recsize = 0;
            cdf.numrecs = 0;
            // -1 means the handle has no redefinition partner.
            cdf.redefid = -1;

            if (cdf.xdrs.x_op == xdr_op.XDR_DECODE) /* Not NC_CREAT */
            {
                if (!xdr_cdf(cdf.xdrs, ref cdf))
                {
                    NC_free_cdf(ref cdf);
                    return null;
                }
                if (NC_computeshapes(cdf) == -1)
                    return null;
            }

            return cdf;
        }

        /*
         * Duplicate a description structure.
         * Can only be called for 'old' extant on disk, eg, old in DATA mode.
         */
        private static NC NC_dup_cdf(String name, Int32 mode, NC old)
        {
            // Creates the handle for ncredef's temporary file. It takes old's flags plus NC_INDEF,
            // opens name with mode, and then decodes old's header from old's own stream into
            // itself, so it starts with the same dimensions, attributes and variables while the
            // data is still only in old's file.
            NC cdf = new NC();
            if (cdf == null)
            {
                nc_serror("NC_dup_cdf");
                return null;
            }

            // NC_CREAT stays clear for a file opened by ncopen, which NC_endef reads as copy the
            // data from the original.
            cdf.flags = (UInt16)(old.flags | NC_INDEF);

            cdf.xdrs = new XDR();
            if (cdf.xdrs == null)
            {
                nc_serror("NC_dup_cdf: xdrs");
                cdf = null;
                return null;
            }

            cdf.dims = null;
            cdf.attrs = null;
            cdf.vars = null;
            cdf.begin_rec = 0;
            cdf.recsize = 0;
            cdf.numrecs = 0;

            if (NCxdrfile_create(cdf.xdrs, name, mode) < 0)
            {
                cdf = null;
                return null;
            }

            // The header is decoded from the original file, not from the new empty one.
            old.xdrs.x_op = xdr_op.XDR_DECODE;
            if (!xdr_cdf(old.xdrs, ref cdf))
            {
                NC_free_cdf(ref cdf);
                return null;
            }
            if (NC_computeshapes(cdf) == -1)
                return null;

            return cdf;
        }

        /// <summary>
        /// Reports the counts of dimensions, variables and global attributes, and in xtendimp the
        /// index of the unlimited dimension, or -1 when there is none. Returns cdfid.
        /// </summary>
        private static Int32 ncinquire(Int32 cdfid, ref Int32 ndimsp, ref Int32 nvarsp, ref Int32 nattrsp, ref Int32 xtendimp)
        {
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            nvarsp = handle.vars != null ? (Int32)handle.vars.count : 0;
            nattrsp = handle.attrs != null ? (Int32)handle.attrs.count : 0;
            if (handle.dims != null)
            {
                ndimsp = (Int32)handle.dims.count;
                xtendimp = -1;
                NC_dim[] dims = handle.dims.values as NC_dim[];
                for (Int32 ii = 0; ii < handle.dims.count; ii++)
                {
                    if (dims[ii].size == NC_UNLIMITED)
                        xtendimp = ii;
                }
            }
            else
            {
                ndimsp = 0;
                xtendimp = -1;
            }

            return cdfid;
        }

        /// <summary>
        /// Moves the whole header from offset 0: magic word, record count, then the dimension,
        /// global attribute and variable arrays in that order. Decoding rejects a wrong magic word,
        /// and a link file with no error code. XDR_FREE only releases the arrays.
        /// </summary>
        private static Boolean xdr_cdf(XDR xdrs, ref NC handlep)
        {
            UInt32 magic = NCMAGIC;

            if (xdrs.x_op == xdr_op.XDR_FREE)
            {
                NC_free_xcdf(handlep);
                return true;
            }

            // The header always starts at offset 0; the seek is skipped when already there.
            if (xdr_getpos(xdrs) != 0)
            {
                if (!xdr_setpos(xdrs, 0))
                {
                    nc_serror("Can't set position to begin");
                    return false;
                }
            }

            /* magic number */
            if (!xdr_u_long(xdrs, ref magic))
            {
                if (xdrs.x_op == xdr_op.XDR_DECODE)
                    NCadvise(NC_ENOTNC, "Not a netcdf file (Can't read magic number)");
                else
                    nc_serror("xdr_cdf: xdr_u_long");
                return false;
            }

            // On encode magic always holds NCMAGIC, so only a decoded value needs checking.
            if (xdrs.x_op == xdr_op.XDR_DECODE && magic != NCMAGIC)
            {
                if (magic == NCLINKMAGIC)
                {
                    NCadvise(NC_NOERR, "link file not handled yet");
                    return false;
                }
                NCadvise(NC_ENOTNC, "Not a netcdf file");
                return false;
            }

            if (!xdr_numrecs(xdrs, handlep))
            {
                NCadvise(NC_EXDR, "xdr_numrecs");
                return false;
            }
            if (!xdr_NC_array(xdrs, ref handlep.dims))
            {
                NCadvise(NC_EXDR, "xdr_cdf:dims");
                return false;
            }
            if (!xdr_NC_array(xdrs, ref handlep.attrs))
            {
                NCadvise(NC_EXDR, "xdr_cdf:attrs");
                return false;
            }
            if (!xdr_NC_array(xdrs, ref handlep.vars))
            {
                NCadvise(NC_EXDR, "xdr_cdf:vars");
                return false;
            }
            return true;
        }

        /*
         * How much space will the xdr'd header take.
         */
        private static Int32 NC_xlen_cdf(NC cdf)
        {
            // Header size: 8 bytes for the magic and record-count words plus the three arrays;
            // NC_begins places the first variable right after it.
            Int32 len = 8;

            if (cdf == null)
                return 0;

            len += NC_xlen_array(cdf.dims);
            len += NC_xlen_array(cdf.attrs);
            len += NC_xlen_array(cdf.vars);

            return len;
        }

        /// <summary>
        /// Reads or writes the record count at RECPOS. In no-fill mode records are not written
        /// ahead, so on encode the count is also written once just past the last record, extending
        /// the file so the whole last record can be read back. Example: begin_rec 100, recsize 12
        /// and numrecs 3 put that word at 136.
        /// </summary>
        private static Boolean xdr_numrecs(XDR xdrs, NC handle)
        {
            if ((handle.flags & NC_NOFILL) != 0
                && xdrs.x_op == xdr_op.XDR_ENCODE
                && handle.begin_rec > 0)
            {
                /*
                 * we need to write something just beyond the last
                 * record so we can successfully read back the
                 * entire last record.
                 */
                if (!xdr_setpos(xdrs, (Int32)(handle.begin_rec + handle.numrecs * handle.recsize)))
                {
                    nc_serror("Can't set position to EOF");
                    return false;
                }
                if (!xdr_u_long(xdrs, ref handle.numrecs))
                    return false;
            }

            if (!xdr_setpos(xdrs, RECPOS))
            {
                nc_serror("Can't set position to RECPOS");
                return false;
            }
            return xdr_u_long(xdrs, ref handle.numrecs);
        }

        #endregion

        #region file.c

        /// <summary>
        /// Puts a new handle in the first free slot, appending a slot when none is free, up to
        /// MAX_NC_OPEN. When creating with NC_CLOBBER fails, the file is deleted. Returns the slot
        /// as cdfid, or -1.
        /// </summary>
        private static Int32 NC_open(String path, Int32 mode)
        {
            NC handle;
            Int32 cdfid;

            /* find first available id */
            for (cdfid = 0; cdfid < _ncdf; cdfid++)
                if (_cdfs[cdfid] == null)
                    break;

            if (cdfid == _ncdf && _ncdf >= MAX_NC_OPEN)
            {
                NCadvise(NC_ENFILE, "maximum number of open cdfs {0} exceeded", _ncdf);
                return -1;
            }

            handle = NC_new_cdf(path, mode);
            if (handle == null)
            {
                if ((mode & 0x0F) == NC_CLOBBER)
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    {
                        nc_serror("couldn't remove filename \"{0}\"", path);
                    }
                }
                return -1;
            }

            handle.path = path;
            // The handle is stored only after the open succeeded, so a failure leaves the slot
            // free.
            _cdfs[cdfid] = handle;
            // _ncdf grows only when the slot past the end was used.
            if (cdfid == _ncdf)
                _ncdf++;
            return cdfid;
        }

        /// <summary>
        /// Needs the NC_CREAT bit, which NC_CLOBBER (11) and NC_NOCLOBBER (15) both carry; both
        /// also carry NC_INDEF, so the new file starts in define mode.
        /// </summary>
        public static Int32 nccreate(String path, Int32 cmode)
        {
            if ((cmode & NC_CREAT) != 0)
                return NC_open(path, cmode);
            NCadvise(NC_EINVAL, "Bad Flag");
            return -1;
        }

        /// <summary>
        /// Opens an existing file with NC_NOWRITE or NC_WRITE, starting in data mode; modes with
        /// NC_CREAT are refused.
        /// </summary>
        public static Int32 ncopen(String path, Int32 mode)
        {
            if ((mode & NC_CREAT) != 0)
            {
                NCadvise(NC_EINVAL, "Bad Flag");
                return -1;
            }
            return NC_open(path, mode);
        }

        /// <summary>
        /// Fails in define mode. A writable file writes its header when that is dirty, or else the
        /// record count when only that is dirty. A read-only file frees and rereads the header and
        /// recomputes shapes, so the handle reflects the file as it now is on disk. Both end by
        /// flushing and reloading the page buffer.
        /// </summary>
        private static Int32 ncsync(Int32 id)
        {
            NC handle = NC_check_id(id);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_INDEF) != 0)
            {
                NCadvise(NC_EINDEFINE, "Unfinished definition");
                return -1;
            }

            if ((handle.flags & NC_RDWR) != 0)
            {
                handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                if ((handle.flags & NC_HDIRTY) != 0)
                {
                    if (!xdr_cdf(handle.xdrs, ref handle))
                        return -1;
                    handle.flags &= unchecked((UInt16)~(NC_HDIRTY | NC_NDIRTY));
                }
                else if ((handle.flags & NC_NDIRTY) != 0)
                {
                    if (!xdr_numrecs(handle.xdrs, handle))
                        return -1;
                    handle.flags &= unchecked((UInt16)~NC_NDIRTY);
                }
            }
            else /* read only */
            {
                /* assert(handle->xdrs->x_op == XDR_DECODE); */
                /* free the stuff in handle that xdr_cdf allocates */
                handle.xdrs.x_op = xdr_op.XDR_FREE;
                xdr_cdf(handle.xdrs, ref handle);
                handle.xdrs.x_op = xdr_op.XDR_DECODE;
                if (!xdr_cdf(handle.xdrs, ref handle))
                {
                    nc_serror("xdr_cdf");
                    NC_free_cdf(ref handle);
                    return -1;
                }
                if (NC_computeshapes(handle) == -1)
                    return -1;
            }

            NCxdrfile_sync(handle.xdrs);

            return 0;
        }

        /*
         * In data mode, same as ncclose.
         * In define mode, restore previous definition.
         * In create, remove the file.
         */
        private static Int32 ncabort(Int32 cdfid)
        {
            // Undoes the current state and closes cdfid. For a new file or a redefinition the
            // handle's own file is closed and deleted; for a redefinition that is the temporary
            // copy, and the original handle in redefid's slot is closed and its slot freed,
            // leaving the original file untouched. A file in data mode is written back as ncclose
            // would.
            NC handle;
            String path = null;

            handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            UInt16 flags = handle.flags;

            // NC_INDEF is set both for a new file and a redefinition; NC_CREAT tells them apart.
            if ((flags & (NC_INDEF | NC_CREAT)) != 0)
            {
                path = handle.path;
                if ((flags & NC_CREAT) == 0)
                {
                    /* redef mode */
                    NC stash = STASH(cdfid) as NC;
                    NC_free_cdf(ref stash);
                    // The original's slot is released, and _ncdf shrinks only when it was the last
                    // one.
                    _cdfs[handle.redefid] = null;
                    if (handle.redefid == _ncdf - 1)
                        _ncdf--;
                    handle.redefid = -1;
                }
            }
            else if ((handle.flags & NC_RDWR) != 0)
            {
                handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                if ((handle.flags & NC_HDIRTY) != 0)
                {
                    if (!xdr_cdf(handle.xdrs, ref handle))
                        return -1;
                }
                else if ((handle.flags & NC_NDIRTY) != 0)
                {
                    if (!xdr_numrecs(handle.xdrs, handle))
                        return -1;
                }
            }

            // For a redefinition this closes the temporary copy, whose path is deleted below.
            NC_free_cdf(ref handle);

            if ((flags & (NC_INDEF | NC_CREAT)) != 0)
            {
                try
                {
                    File.Delete(path);
                }
                catch
                {
                    nc_serror("couldn't remove filename \"{0}\"", path);
                }
            }

            _cdfs[cdfid] = null;
            if (cdfid == _ncdf - 1)
                _ncdf--;

            return 0;
        }

        /// <summary>
        /// Only validates the id.
        /// </summary>
        private static Int32 ncnobuf(Int32 cdfid)
        {
            if (NC_check_id(cdfid) == null)
                return -1;
            return 0;
        }

        /*
         * Given a path, return a new path in the same directory with a
         * temporary name that does not yet exist.
         */
        private static String NCtempname(String proto)
        {
            // Builds a name in proto's directory from the three seed letters, one more letter and
            // the process id modulo 10000 as four digits, returning the first candidate that does
            // not exist, or an empty string when all 26 letters are taken. Example: proto
            // dir\run.cdf, seed advancing to baa and process id 12345 give dir\baaa2345.
            Int32 begin, ix;
            String path = proto;

            if ((begin = path.LastIndexOf(SEP)) == -1)
                begin = 0;
            else
                begin++;

            UInt32 pid = (UInt32)System.Diagnostics.Process.GetCurrentProcess().Id;
            pid %= 10000;
            String pidString = pid.ToString("D4");

            /* update the seed */
            ix = 0;
            // The seed counts like an odometer whose first letter turns fastest: aaa becomes baa,
            // zaa becomes aba, and zzz wraps to aaa when the carry reaches the NUL.
            while (seed[ix] == 'z')
                seed[ix++] = 'a';
            if (seed[ix] != 0)
                seed[ix]++;

            path = path.Substring(0, begin);
            for (char letter = 'a'; letter <= 'z'; letter++)
            {
                String candidate = String.Format("{0}{1}{2}{3}{4}{5}",
                    path, seed[0], seed[1], seed[2], letter, pidString);
                if (!File.Exists(candidate))
                    return candidate;
            }
            path = String.Empty;
            return path;
        }

        /*
        * Put open cdf in define mode.
        * BUGS: changes dataset from read-only to writable
        */
        public static Int32 ncredef(Int32 cdfid)
        {
            // Puts a writable file in data mode into define mode without touching the original
            // file. NC_dup_cdf makes a header copy in a temporary file; the original handle moves
            // to a spare slot and the copy takes over cdfid, with redefid linking back, so callers
            // keep using the same id. NC_endef later copies the data across and renames the
            // temporary file.
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_INDEF) != 0)
            {
                // Here the handle at cdfid is already the copy, so STASH gives the original, whose
                // path is reported.
                NC stash = STASH(cdfid) as NC;
                NCadvise(NC_EINDEFINE, "{0}: in define mode aleady", stash.path);
                return -1;
            }

            if ((handle.flags & NC_RDWR) == 0)
            {
                NCadvise(NC_EPERM, "{0}: NC_NOWRITE", handle.path);
                return -1;
            }

            Int32 cdfinexttempslot;
            // The spare slot is found before any file work, so running out of slots fails before
            // anything is created.
            for (cdfinexttempslot = 0; cdfinexttempslot < _ncdf; cdfinexttempslot++)
                if (_cdfs[cdfinexttempslot] == null)
                    break;
            if (cdfinexttempslot == _ncdf && _ncdf >= MAX_NC_OPEN)
            {
                NCadvise(NC_ENFILE, "maximum number of open cdfs %d exceeded", _ncdf);
                return -1;
            }

            if ((ncopts & NC_NOFILL) != 0)
            {
                handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                if ((handle.flags & NC_NDIRTY) != 0)
                {
                    /* write out number of records */
                    if (xdr_numrecs(handle.xdrs, handle) == false)
                        return -1;

                    handle.flags &= unchecked((UInt16)~NC_NDIRTY);
                }
            }

            String tmpname = NCtempname(handle.path);

            // NC_NOCLOBBER creates exclusively, so an existing file of that name makes this fail.
            NC redef = NC_dup_cdf(tmpname, NC_NOCLOBBER, handle);
            if (redef == null)
                return -1;

            handle.flags |= NC_INDEF;
            redef.path = tmpname;

            // The original moves to the spare slot and the copy takes cdfid; redefid lets STASH
            // and NC_endef find the original.
            _cdfs[cdfinexttempslot] = handle;
            if (cdfinexttempslot == _ncdf)
                _ncdf++;
            _cdfs[cdfid] = redef;
            redef.redefid = cdfinexttempslot;

            return 0;
        }

        /*
        * Compute begin for each variable and then compute the total length of
        * the header.
        * Sets begin_rec, recsize, numrecs, vars->begin, vars->len
        */
        private static void NC_begins(NC handle)
        {
            // Lays out the data part of the file: each fixed-size variable consecutively right
            // after the header in variable order, then each record variable's slot within one
            // record. begin_rec is where records start and recsize the byte length of one record.
            // numrecs is reset to 0, and NC_endef restores it.
            UInt32 i;
            NC_var[] vars;
            NC_var first_var = null;	/* first "non-record" var */
            UInt32 index = 0;

            if (handle.vars == null)
                return;

            // Runs after all definitions are final, because the header size depends on every name
            // and attribute.
            index = (UInt32)NC_xlen_cdf(handle);

            vars = handle.vars.values as NC_var[];

            /* Pass #1: non record variables */
            for (i = 0; i < handle.vars.count; i++)
            {
                if (!IS_RECVAR(vars[i]))
                {
                    vars[i].begin = (Int32)index;
                    index += vars[i].len;
                }
            }

            handle.begin_rec = (Int32)index;
            handle.recsize = 0;

            vars = handle.vars.values as NC_var[];

            /* Pass #2: record variables */
            for (i = 0; i < handle.vars.count; i++)
            {
                if (IS_RECVAR(vars[i]))
                {
                    vars[i].begin = (Int32)index;
                    index += vars[i].len;
                    // recsize sums each record variable's per-record length.
                    handle.recsize += vars[i].len;
                    first_var = vars[i];
                }
            }

            // first_var ends up as the last record variable found. When recsize equals its len, no
            // other record variable added bytes, and records use its unpadded stride dsizes[0].
            // Example: shape [unlimited, 3] of shorts has len 6, padded to 8, and dsizes[0] 6, so
            // records lie 6 bytes apart.
            if (first_var != null)
                if (handle.recsize == first_var.len)
                    /* this is a record variable: single record/variable */
                    handle.recsize = first_var.dsizes[0];

            handle.numrecs = 0;
        }

        /* Copy nbytes to target XDR stream from source XDR stream */
        private static Boolean NC_dcpy(XDR target, XDR source, Int32 nbytes)
        {
            // Copies nbytes from source's position to target's position through an 8192-byte
            // buffer: 20000 bytes move as 8192, 8192, then 3616. A short read or failed write
            // records NC_EXDR and returns false.
            const Int32 BIGBYTES = NC_DCP_BUFSIZE;
            Byte[] pbuf = new byte[BIGBYTES];

            while (nbytes > BIGBYTES)
            {
                if (!XDR_GETBYTES(source, pbuf, BIGBYTES)
                    || !XDR_PUTBYTES(target, pbuf, BIGBYTES))
                {
                    NCadvise(NC_EXDR, "NC_dcpy");
                    return (false);
                }
                nbytes -= BIGBYTES;
            }

            if (XDR_GETBYTES(source, pbuf, (UInt32)nbytes)
                && XDR_PUTBYTES(target, pbuf, (UInt32)nbytes))
                return (true);

            NCadvise(NC_EXDR, "NC_dcpy");
            return (false);
        }


        /*
        ** Copy a variable (called by ncendef only for "non-record" variables).
        */
        private static Boolean NC_vcpy(XDR target, NC old, Int32 varid)
        {
            // Seeks the old file to variable varid's start and copies its len bytes to wherever
            // target stands; the caller keeps target in place by writing in layout order.
            NC_var[] vars = old.vars.values as NC_var[];
            if (!xdr_setpos(old.xdrs, vars[varid].begin))
            {
                NCadvise(NC_EXDR, "NC_vcpy: xdr_setpos");
                return false;
            }
            return NC_dcpy(target, old.xdrs, (Int32)vars[varid].len);  /* use pos of new */
        }

        /* 
        ** Copy a single record 
        */
        private static Boolean NC_reccpy(XDR target, NC old, Int32 varid, Int32 recnum)
        {
            // Copies variable varid's part of record recnum from the old file, at its begin plus
            // recsize * recnum: begin 400, recsize 24 and record 2 read from 448.
            NC_var[] vars = old.vars.values as NC_var[];
            if (!xdr_setpos(old.xdrs, (Int32)(vars[varid].begin +
                (old.recsize * recnum))))
            {
                NCadvise(NC_EXDR, "NC_reccpy: xdr_setpos");
                return false;
            }
            return NC_dcpy(target, old.xdrs, (Int32)vars[varid].len);
        }

        /// <summary>
        /// Finishes define mode. The layout is recomputed and the header written, then data is
        /// written in file order: each fixed variable is copied from the original when it existed
        /// there, else filled unless NC_NOFILL; then, for a reopened file, every old record is
        /// rebuilt per record variable in the same way. For a redefinition the temporary file then
        /// replaces the original and is reopened for writing. The define and dirty flags are
        /// cleared last.
        /// </summary>
        private static Int32 NC_endef(Int32 cdfid, NC handle)
        {
            XDR xdrs;
            Int32 varid;
            Int32 recnum;

            NC old = STASH(cdfid) as NC;

            NC_begins(handle);

            /* read/write magic number, numrecs, dims, attrs, var hdrs */
            xdrs = handle.xdrs;
            xdrs.x_op = xdr_op.XDR_ENCODE;
            if (!xdr_cdf(xdrs, ref handle))
            {
                nc_serror("xdr_cdf");
                return -1;
            }
            NC_var[] vars;
            if (handle.vars != null)
            {
                vars = handle.vars.values as NC_var[];

                /* non-record variables */
                for (varid = 0; varid < handle.vars.count; varid++)
                {
                    if (!IS_RECVAR(vars[varid]))
                    {
                        // old is null for a newly created file, so the NC_CREAT test must come
                        // first; a variable id below the old count names a variable that existed
                        // before the redefinition, since variables are only appended.
                        if ((handle.flags & NC_CREAT) == 0
                            && null != old.vars
                            && varid < old.vars.count)
                        {
                            /* we just copy the redef file for this variable */
                            if ((NC_vcpy(xdrs, old, varid) == false))
                                return -1;
                            continue;
                        }
                        /* else, we fill */
                        if ((handle.flags & NC_NOFILL) == 0 && !xdr_NC_fill(xdrs, vars[varid]))
                            return -1;
                    }
                }

                /* record variables */
                if ((handle.flags & NC_CREAT) == 0)
                {
                    for (recnum = 0; recnum < old.numrecs; recnum++)
                    {
                        vars = handle.vars.values as NC_var[];

                        for (varid = 0; varid < handle.vars.count; varid++)
                        {
                            if (IS_RECVAR(vars[varid]))
                            {
                                if (old.vars != null && varid < old.vars.count)
                                {
                                    /* we just copy the redef file for this record */
                                    if (NC_reccpy(xdrs, old, varid, recnum) == false)
                                        return -1;
                                    continue;
                                }

                                /* else, we fill */
                                if (((handle.flags & NC_NOFILL) == 0)
                                    && !xdr_NC_fill(xdrs, vars[varid]))
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                    // Copying or filling all old records restores the count that NC_begins
                    // cleared, and it is written at RECPOS.
                    handle.numrecs = old.numrecs;
                    if (!xdr_numrecs(handle.xdrs, handle))
                        return -1;
                }

                /* clean up */
                if ((handle.flags & NC_CREAT) == 0)
                {
                    String fname = old.path;
                    NC_free_cdf(ref old);

                    // Destroying the stream flushes and closes the temporary file so that it can
                    // be moved.
                    xdr_destroy(handle.xdrs);

                    try
                    {
                        File.Delete(fname);
                    }
                    catch
                    {
                        nc_serror("couldn't remove filename \"{0}\"", fname);
                        /* continue operation */
                    }

                    /* rename the new file to old name */
                    try
                    {
                        File.Move(handle.path, fname);
                    }
                    catch
                    {
                        nc_serror("rename {0} -> {1} failed", handle.path, fname);
                        /* undo the set up */
                        _cdfs[cdfid] = old;
                        _cdfs[handle.redefid] = null;
                        if (handle.redefid == _ncdf - 1)
                            _ncdf--;
                        NC_free_cdf(ref handle);
                        return -1;
                    }

                    handle.path = fname;

                    /* and attach to the old handle */
                    if (NCxdrfile_create(handle.xdrs, handle.path, NC_WRITE) < 0)
                        return -1;

                    /* remove this temporary file from our list of netcdf files */
                    _cdfs[handle.redefid] = null;
                    if (handle.redefid == _ncdf - 1)
                        _ncdf--;
                    handle.redefid = -1;
                }
            }

            /* clear the define mode flag and return */
            handle.flags &= unchecked((UInt16)~(NC_HDIRTY | NC_NDIRTY | NC_INDEF | NC_CREAT));

            return 0;
        }

        /*
        * End define mode.  Backwards compatible.
        */
        public static Int32 ncendef(Int32 cdfid)
        {
            // Public way to leave define mode; a file already in data mode is rejected with an
            // error recorded.
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if (!NC_indefine(cdfid, true))
                return -1;

            return (NC_endef(cdfid, handle));
        }

        /// <summary>
        /// Closes a file. In define mode the definitions are completed first and, if that fails,
        /// the whole change is abandoned through ncabort; a writable file in data mode writes its
        /// dirty header or record count. The slot is then freed, and _ncdf shrinks only when it was
        /// the last one.
        /// </summary>
        public static Int32 ncclose(Int32 cdfid)
        {
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_INDEF) != 0)
            {
                if (NC_endef(cdfid, handle) == -1)
                {
                    return (ncabort(cdfid));
                }
            }
            else if ((handle.flags & NC_RDWR) != 0)
            {
                handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                if ((handle.flags & NC_HDIRTY) != 0)
                {
                    if (xdr_cdf(handle.xdrs, ref handle) == false)
                        return -1;
                }
                else if ((handle.flags & NC_NDIRTY) != 0)
                {
                    if (xdr_numrecs(handle.xdrs, handle) == false)
                        return -1;
                }
            }
            NC_free_cdf(ref handle);
            _cdfs[cdfid] = null;
            if (cdfid == _ncdf - 1)
                _ncdf--;

            return 0;
        }

        /// <summary>
        /// Switches a writable file between fill and no-fill mode and returns the previous mode,
        /// NC_FILL (0) or NC_NOFILL (256). Leaving no-fill mode first writes a dirty header or
        /// record count, so the file is current before filling resumes.
        /// </summary>
        private static Int32 ncsetfill(Int32 id, Int32 fillmode)
        {
            Int32 ret = 0;
            NC handle = NC_check_id(id);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_RDWR) == 0)
            {
                /* file isn't writable */
                NCadvise(NC_EPERM, "{0} is not writable", handle.path);
                return -1;
            }

            ret = (handle.flags & NC_NOFILL) != 0 ? NC_NOFILL : NC_FILL;

            if (fillmode == NC_NOFILL)
            {
                handle.flags |= NC_NOFILL;
            }
            else if (fillmode == NC_FILL)
            {
                if ((handle.flags & NC_NOFILL) != 0)
                {
                    /*
                     * We are changing back to fill mode
                     * so do a sync
                     */
                    if ((handle.flags & NC_HDIRTY) != 0)
                    {
                        if (!xdr_cdf(handle.xdrs, ref handle))
                            return -1;
                        handle.flags &= unchecked((UInt16)~(NC_HDIRTY | NC_NDIRTY));
                    }
                    else if ((handle.flags & NC_NDIRTY) != 0)
                    {
                        if (!xdr_numrecs(handle.xdrs, handle))
                            return -1;
                        handle.flags &= unchecked((UInt16)~NC_NDIRTY);
                    }
                }
                handle.flags &= unchecked((UInt16)~NC_NOFILL);
            }
            else
            {
                NCadvise(NC_EINVAL, "Bad fillmode");
                return -1;
            }

            return ret;
        }

        #endregion

        #region putget.c

        /* similar to putput, but called knowing some error path exists */
        private static Boolean xdr_4bytes(XDR xdrs, byte[] cp)
        {
            // One 4-byte unit of raw bytes; no padding is needed.
            return xdr_opaque(xdrs, cp, NCLONGSIZE);
        }

        /* similar to putput, but called knowing some error path exists */
        private static Boolean xdr_2shorts(XDR xdrs, Int16[] sp)
        {
            // Two shorts make one 4-byte word.
            Int16[] l = sp;
            return xdr_shorts(xdrs, l, NCSHRTSIZE);
        }

        /// <summary>
        /// Writes vp.len bytes of fill at the stream's position: one fixed variable, or one
        /// record's share of a record variable. The pattern is the type's default, or the
        /// variable's _FillValue attribute when it has the variable's type and one value; otherwise
        /// a type mismatch is recorded and the default kept. Example: a short variable with len 8
        /// writes 8 / 4 = 2 words of two fill shorts each.
        /// </summary>
        private static Boolean xdr_NC_fill(XDR xdrs, NC_var vp)
        {
            Boolean stat;

            UInt32 vlen = vp.len;

            Object fillp;
            Int32 bufferLength;
            switch (vp.type)
            {
                case nc_type.NC_CHAR:
                    bufferLength = 16;
                    fillp = new byte[bufferLength];
                    break;
                case nc_type.NC_SHORT:
                    bufferLength = 8;
                    fillp = new Int16[bufferLength];
                    break;
                case nc_type.NC_LONG:
                    bufferLength = 4;
                    fillp = new Int32[bufferLength];
                    break;
                case nc_type.NC_FLOAT:
                    bufferLength = 4;
                    fillp = new float[bufferLength];
                    break;
                case nc_type.NC_DOUBLE:
                    bufferLength = 2;
                    fillp = new double[bufferLength];
                    break;
                default:
                    bufferLength = 16;
                    fillp = new byte[bufferLength];
                    break;
            }
            // The buffer holds more than one word only for bytes and shorts; only its leading
            // elements are written.
            NC_arrayfill(fillp, bufferLength, vp.type);

            /* test for user-set _FillValue attribute */
            NC_attr attr = NC_findattr(vp.attrs, _FillValue);
            if (attr != null)
            {
                if ((attr.data.type != vp.type) || (attr.data.count != 1))
                {
                    NCadvise(NC_EBADTYPE,
                        "var {0}: _FillValue type mismatch",
                        vp.name.values);
                }
                else
                {
                    switch (vp.type)
                    {
                        case nc_type.NC_SHORT:
                            for (UInt32 i = 0; i < (fillp as Int16[]).Length; i++)
                            {
                                (fillp as Int16[])[i] = (Int16)RetrieveGenericArrayValue(attr.data.values, 0);
                            }
                            break;
                        case nc_type.NC_LONG:
                            for (UInt32 i = 0; i < (fillp as Int32[]).Length; i++)
                            {
                                (fillp as Int32[])[i] = (Int32)RetrieveGenericArrayValue(attr.data.values, 0);
                            }
                            break;
                        case nc_type.NC_FLOAT:
                            for (UInt32 i = 0; i < (fillp as float[]).Length; i++)
                            {
                                (fillp as float[])[i] = (float)RetrieveGenericArrayValue(attr.data.values, 0);
                            }
                            break;
                        case nc_type.NC_DOUBLE:
                            for (UInt32 i = 0; i < (fillp as double[]).Length; i++)
                            {
                                (fillp as double[])[i] = (double)RetrieveGenericArrayValue(attr.data.values, 0);
                            }
                            break;
                        default:
                            for (UInt32 i = 0; i < (fillp as byte[]).Length; i++)
                            {
                                (fillp as byte[])[i] = (Byte)RetrieveGenericArrayValue(attr.data.values, 0);
                            }
                            break;
                    }
                }
            }

            switch (vp.type)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                    // NC_var_shape pads byte, char and short lengths to a multiple of 4, so this
                    // division loses nothing.
                    vlen /= NCLONGSIZE;
                    stat = true;
                    while (stat && (0 < vlen))
                    {
                        stat = xdr_4bytes(xdrs, fillp as byte[]);
                        vlen--;
                    }
                    break;
                case nc_type.NC_SHORT:
                    vlen /= NCLONGSIZE;  /* fill two at a time */
                    stat = true;
                    while (stat && (0 < vlen))
                    {
                        Int16[] o = new Int16[2];
                        o[0] = (fillp as Int16[])[0];
                        o[1] = (fillp as Int16[])[1];
                        stat = xdr_2shorts(xdrs, o);
                        vlen--;
                    }
                    break;
                case nc_type.NC_LONG:
                    vlen /= NCLONGSIZE;
                    stat = true;
                    while (stat && (0 < vlen))
                    {
                        Int32 o = (fillp as Int32[])[0];
                        stat = xdr_long(xdrs, ref o);
                        vlen--;
                    }
                    break;
                case nc_type.NC_FLOAT:
                    vlen /= NCLONGSIZE;
                    stat = true;
                    while (stat && (0 < vlen))
                    {
                        float o = (fillp as float[])[0];
                        stat = xdr_float(xdrs, ref o);
                        vlen--;
                    }
                    break;
                case nc_type.NC_DOUBLE:
                    // Doubles take 8 bytes, so len counts pairs of words.
                    vlen /= 8;
                    stat = true;
                    while (stat && (0 < vlen))
                    {
                        double o = (fillp as double[])[0];
                        stat = xdr_double(xdrs, ref o);
                        vlen--;
                    }
                    break;
                default:
                    NCadvise(NC_EBADTYPE, "bad type {0}", vp.type);
                    return false;

            }
            if (stat == false)
            {
                NCadvise(NC_EXDR, "xdr_NC_fill");
                return false;
            }

            return true;
        }
        #endregion

        #region string.c

        /// <summary>
        /// Makes a counted name of count bytes plus one NUL, copying each character of str
        /// truncated to 8 bits. A null str leaves the bytes zero, ready for decoding. count above
        /// MAX_NC_NAME (128) records NC_EMAXNAME and returns null; count 0 gives null values.
        /// </summary>
        private static NC_string NC_new_string(UInt32 count, String str)
        {
            if (count > MAX_NC_NAME)
            {
                NCadvise(NC_EMAXNAME,
                    "string \"{0}{1}{2}{3}{4}{5} ...\"  length {6} exceeds {7}",
                    str[0], str[1], str[2], str[3], str[4], str[5],
                    count, MAX_NC_NAME);
                return null;
            }
            NC_string cdfstr = new NC_string();
            cdfstr.count = count;

            if (count != 0)
            {
                /* NB: strings have a null added */
                cdfstr.values = new Byte[count + 1];
                if (str != null)
                {
                    Int32 ix = 0;
                    while (ix < str.Length)
                    {
                        cdfstr.values[ix] = (Byte)(str[ix]);
                        ix++;
                    }
                    cdfstr.values[ix] = (Byte)0;
                    cdfstr.values[count] = (Byte)0;
                }
            }
            else
                cdfstr.values = null;

            return cdfstr;
        }

        private static void NC_free_string(ref NC_string cdfstr)
        {
            if (cdfstr == null)
                return;

            if (cdfstr.values != null)
                cdfstr.values = null;
            cdfstr = null;
        }

        /*
        * Called when changing a name.
        */
        private static NC_string NC_re_string(NC_string old, UInt32 count, String str)
        {
            // Overwrites a name in place for data-mode renames: the new text must not be longer
            // than the old count, leftover bytes are zeroed and count shortened. Renaming time to
            // tm leaves bytes t m 0 0 and count 2. A longer name records NC_ENOTINDEFINE and
            // returns null.
            if (old.count < count)
            {
                /* changing string length not implemented yet */
                NCadvise(NC_ENOTINDEFINE, "Must be in define mode to increase name length {0}", old.count);
                return null;
            }

            Int32 ix = 0;
            while (ix < count)
            {
                old.values[ix] = (Byte)str[ix];
                ix++;
            }
            for (; ix < old.count; ix++)
                old.values[ix] = 0;
            old.count = count;

            return old;
        }

        /*
        * xdr a string handle
        */
        private static Boolean xdr_NC_string(XDR xdrs, ref NC_string spp)
        {
            // A name is its byte count word followed by the bytes padded to 4. Count 0 decodes as
            // null and a null name encodes as count 0; the terminating NUL exists only in memory.
            UInt32 count = 0;
            switch (xdrs.x_op)
            {
                case xdr_op.XDR_FREE:
                    NC_free_string(ref spp);
                    return (true);

                case xdr_op.XDR_DECODE:
                    if (xdr_u_long(xdrs, ref count) == false)
                        return false;

                    if (count == 0)
                    {
                        spp = null;
                        return true;
                    }

                    spp = NC_new_string(count, null);
                    if (spp == null)
                        return (false);

                    // NC_new_string left one byte beyond count for the NUL, so the decoded name is
                    // terminated.
                    spp.values[count] = 0;
                    return (xdr_opaque(xdrs, spp.values, spp.count));

                case xdr_op.XDR_ENCODE:
                    if (spp == null)
                    {
                        count = 0;
                        return xdr_u_long(xdrs, ref count);
                    }
                    count = spp.count;
                    if (xdr_u_long(xdrs, ref count) == false)
                    {
                        return (false);
                    }
                    return xdr_opaque(xdrs, spp.values, spp.count);
            }
            return (false);
        }

        /* How much space will the given NC_string take in external representation */
        private static Int32 NC_xlen_string(Object vp)
        {
            // 4 bytes of count plus the text rounded up to 4: abc gives 4 + 3 = 7, padded to 8.
            // Null gives 4.
            NC_string cdfstr = vp as NC_string;
            Int32 len = 4;
            if (cdfstr != null)
            {
                len += (Int32)cdfstr.count;
                Int32 nonSwappableBytes;
                if ((nonSwappableBytes = len % 4) != 0)
                {
                    len += 4 - nonSwappableBytes;
                }
            }
            return len;
        }
        /// <summary>
        /// Decodes name bytes as UTF-8 and strips trailing NUL characters, the form the name
        /// lookups compare against.
        /// </summary>
        public static String FromByteArray(Byte[] bytes)
        {
            /* strip trailing nulls */
            return System.Text.Encoding.UTF8.GetString(bytes).TrimEnd((Char)0);
        }
        #endregion

        #region var.c

        /// <summary>
        /// Creates a variable from its name, type and the ids of its ndims dimensions; shape,
        /// dsizes, len and begin are filled in later by NC_var_shape and NC_begins. A name over
        /// MAX_NC_NAME returns null.
        /// </summary>
        private static NC_var NC_new_var(String name, nc_type type, Int32 ndims, Int32[] dims)
        {

            NC_var @var = new NC_var();
            @var.name = NC_new_string((UInt32)name.Length, name);
            if (@var.name == null)
            {
                nc_serror("NC_new_var");
                return (null);
            }
            @var.assoc = NC_new_iarray((UInt32)ndims, dims);
            if (@var.assoc == null)
            {
                nc_serror("NC_new_var");
                return null;
            }
            @var.shape = null;
            @var.dsizes = null;
            @var.attrs = null;
            @var.type = type;
            @var.len = 0;
            @var.szof = NC_typelen(type);
            @var.begin = 0;
            return @var;
        }

        /// <summary>
        /// Releases the name, dimension ids, shape arrays and attribute list, then clears the
        /// caller's reference.
        /// </summary>
        private static void NC_free_var(ref NC_var var)
        {
            if (var == null)
                return;
            NC_free_string(ref var.name);
            NC_free_iarray(ref var.assoc);
            if (var.shape != null)
                var.shape = null;
            if (var.dsizes != null)
                var.dsizes = null;
            NC_free_array(ref var.attrs);
            var = null;
        }

        /*
        * Given the array of dimensions in the NC handle determine the shape
        * of the given var. 
        * Set the len of var taking into account numrecs if var is a record var.
        * Fill in the shape and dsizes arrays in the var. 
        */
        private static Int32 NC_var_shape(NC_var var, NC_array dims)
        {
            // Looks up each dimension id in dims to fill shape with sizes and dsizes with each
            // dimension's byte stride. len is the byte size of the whole variable, or of one
            // record when the first dimension is unlimited, padded to 4 for byte, char and short.
            // Example: NC_LONG over [4, 3] gives dsizes [12, 4] and len 48; over [unlimited, 3],
            // dsizes [12, 4] and len 12. Returns the dimension count, or -1 for a bad id or an
            // unlimited dimension not first.
            UInt32[] ulp, ulp2;
            Int32 ii;				/* general purpose counter */
            Int32 nel;			/* number of ints in iba array */
            Int32 tsz;			/* size of given type */

            tsz = NC_xtypelen(var.type);
            var.shape = null;
            var.dsizes = null;

            nel = (Int32)var.assoc.count;

            // A scalar holds one element.
            if (nel == 0)
            {
                var.len = (UInt32)tsz;
            }
            else
            {
                ulp = new UInt32[nel];
                if (ulp == null)
                {
                    nc_serror("NC_var_shape");
                    return -1;
                }

                Int32 iba_ix = 0;
                Int32 vs_ix = 0;
                while (0 < nel)
                {
                    ii = var.assoc.values[iba_ix];
                    if (ii < 0 || ii >= (dims != null ? dims.count : 1))
                    {
                        NCadvise(NC_EBADDIM, "Bad dimension id {0}", var.assoc.values[iba_ix]);
                        ulp = null;
                        return -1;
                    }
                    NC_dim dimp = (dims.values as NC_dim[])[var.assoc.values[iba_ix]];
                    ulp[vs_ix] = (UInt32)dimp.size;

                    // Only the first dimension may be unlimited.
                    if (ulp[vs_ix] == NC_UNLIMITED && nel != var.assoc.count)
                    {
                        NCadvise(NC_EUNLIMPOS,
                            "NC_UNLIMITED size applied to index other than 0 {0}",
                            var.assoc.count - nel);
                        ulp = null;
                        return -1;
                    }

                    vs_ix++;
                    iba_ix++;
                    nel--;

                }

                var.shape = ulp;

                nel = (Int32)var.assoc.count;
                ulp2 = new UInt32[nel];
                if (ulp2 == null)
                {
                    nc_serror("NC_var_dsizes");
                    return -1;
                }
                var.dsizes = ulp2;

                UInt32 ix = (UInt32)var.assoc.count - 1;
                UInt32 jx = (UInt32)var.assoc.count - 1;

                // The last dimension's stride is the element size; walking left, each stride is
                // the length so far, and the length is multiplied by each size except an unlimited
                // first one.
                var.len = (UInt32)(ulp[ix] != 0 ? (UInt32)(ulp[ix]) : 1);
                var.len *= (UInt32)tsz;

                if (ix >= 0)
                    ulp2[jx] = (UInt32)tsz;

                while (0 < ix)
                {
                    ix--;
                    jx--;

                    ulp2[jx] = var.len;
                    if (ix != 0 || ulp[ix] != 0)
                        var.len *= ulp[ix];

                }
            }

            switch (var.type)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                case nc_type.NC_SHORT:
                    /* pad varlen to xdr's X_RNDUP if needed */
                    if (var.len % 4 != 0)
                    {
                        var.len += 4 - var.len % 4;
                    }
                    break;
            }

            return (Int32)var.assoc.count;
        }

        /// <summary>
        /// Defines a variable in define mode and returns its id. ndims may not exceed the number of
        /// dimensions defined so far, and dims holds their ids. The name must be unused, at most
        /// MAX_NC_VARS variables may exist, and the shape must be valid.
        /// </summary>
        public static Int32 ncvardef(Int32 cdfid, String name, nc_type type, Int32 ndims, Int32[] dims)
        {
            NC_var[] vars = new NC_var[1];
            if (!NC_indefine(cdfid, true))
                return -1;

            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if (!NCcktype(type))
                return -1;

            if (ndims < 0)
            {
                NCadvise(NC_EINVAL, "Number of dimensions {0} < 0", ndims);
                return -1;
            }
            if (0 < ndims)
            {
                if (handle.dims == null || ndims > handle.dims.count)
                {
                    NCadvise(NC_EINVAL, "Invalid number of dimensions {0} > {1}",
                       ndims, handle.dims != null ? handle.dims.count : 0);
                    return -1;
                }
            }

            if (handle.vars == null)
            {
                vars[0] = NC_new_var(name, type, ndims, dims);
                if (vars[0] == null)
                    return -1;
                handle.vars = NC_new_array(nc_type.NC_VARIABLE, 1, vars);
                if (handle.vars == null)
                    return -1;
            }
            else
            {
                if (handle.vars.count >= MAX_NC_VARS)
                {
                    NCadvise(NC_EMAXVARS, "maximum number of variables {0} exceeded", handle.vars.count);
                    return -1;
                }

                /* The name should not be in use in this cdf, in any mode */
                Int32 varid;
                Int32 namelen = name.Length;
                Int32 varNix = 0;
                NC_var[] varsNA = handle.vars.values as NC_var[];
                for (varid = 0; varid < handle.vars.count; )
                {
                    NC_var vp = (varsNA)[varNix];
                    String aName = FromByteArray(vp.name.values);
                    if (namelen == vp.name.count
                        && string.Compare(name, aName) == 0)
                    {
                        NCadvise(NC_ENAMEINUSE, "variable \"{0}\" in use with index {1}",
                            vp.name.values, varid);
                        return -1;
                    }
                    varid++;
                    varNix++;
                }
                vars[0] = NC_new_var(name, type, ndims, dims);
                if (vars[0] == null)
                    return -1;
                if (NC_incr_array(handle.vars, vars) == null)
                    return -1;
            }

            if (NC_var_shape(vars[0], handle.dims) != -1)
                return (Int32)handle.vars.count - 1;

            // A variable whose shape fails is removed by shrinking the count; it was appended
            // last, so no other id changes.
            handle.vars.count--;
            NC_free_var(ref vars[0]);
            return -1;
        }

        /// <summary>
        /// Rebuilds shape, dsizes and len for every variable after a header is read, takes
        /// begin_rec from the first record variable's stored begin, and sums recsize over record
        /// variables with the same single-variable rule as NC_begins. Returns the variable count or
        /// -1.
        /// </summary>
        private static Int32 NC_computeshapes(NC handle)
        {
            NC_var first_rec = null;
            handle.begin_rec = 0;
            handle.recsize = 0;

            if (handle.vars == null)
                return 0;

            NC_var[] varNA = handle.vars.values as NC_var[];
            for (Int32 varid = 0; varid < handle.vars.count; varid++)
            {
                NC_var vp = varNA[varid];
                if (NC_var_shape(vp, handle.dims) == -1)
                    return -1;

                if (IS_RECVAR(vp))
                {
                    if (first_rec == null)
                        first_rec = vp;
                    handle.recsize += vp.len;
                }
            }

            if (first_rec != null)
            {
                handle.begin_rec = first_rec.begin;
                if (handle.recsize == first_rec.len)
                    handle.recsize = first_rec.dsizes[0];
            }
            return (Int32)handle.vars.count;
        }

        /// <summary>
        /// Finds a variable's id by name; -1 and NC_ENOTVAR when absent.
        /// </summary>
        public static Int32 ncvarid(Int32 cdfid, String name)
        {
            Int32 varid;
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if (handle.vars == null)
                return -1;

            /* linear search */
            Int32 namelen = name.Length;
            NC_var[] varNA = handle.vars.values as NC_var[];
            for (varid = 0; varid < handle.vars.count; varid++)
            {
                NC_var vp = varNA[varid];
                String aName = FromByteArray(vp.name.values);
                if (namelen == vp.name.count
                    && string.Compare(name, aName) == 0)
                {
                    return varid;
                }
            }
            NCadvise(NC_ENOTVAR, "variable \"{0}\" not found", name);
            return -1;
        }

        /*
        * Look up a var by id. 
        * Don't waste time checking that cdfid is valid
        * because we assume the callers have already done that.
        */
        private static NC_var NC_hlookupvar(NC handle, Int32 varid)
        {

            // NC_GLOBAL yields null without recording an error; other ids outside the list record
            // NC_ENOTVAR.
            if (varid == NC_GLOBAL)
                return null;  /* Global */

            NC_var vp;
            if (handle.vars != null && 0 <= (Int32)varid && varid < handle.vars.count)
            {
                NC_var[] varNA = handle.vars.values as NC_var[];
                if (varNA != null)
                    vp = varNA[varid];
                else
                    vp = null;
            }
            else
            {
                NCadvise(NC_ENOTVAR, "{0} is not a valid variable id", varid);
                return null;
            }
            return vp;
        }

        /// <summary>
        /// The same lookup, starting from a cdfid.
        /// </summary>
        private static NC_var NC_lookupvar(Int32 cdfid, Int32 varid)
        {

            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return null;

            return NC_hlookupvar(handle, varid);
        }

        /// <summary>
        /// Reports a variable's type, dimension count, dimension ids and attribute count; dims,
        /// when not null, must hold at least as many entries as the variable has dimensions.
        /// Returns varid or -1.
        /// </summary>
        public static Int32 ncvarinq(Int32 cdfid, Int32 varid, String name,
            out nc_type typep, out Int32 ndimsp, Int32[] dims, out Int32 nattrsp)
        {
            typep = nc_type.NC_UNSPECIFIED;
            ndimsp = 0;
            nattrsp = 0;

            NC_var vp = NC_lookupvar(cdfid, varid);
            if (vp == null)
                return -1;

            if (name != null)
            {
                System.Text.StringBuilder textString = new System.Text.StringBuilder((int)vp.name.count);
                for (int i = 0; i < (UInt32)vp.name.count; i++)
                {
                    textString.Append(vp.name.values[i]);
                }
                name = textString.ToString();
            }

            typep = vp.type;
            ndimsp = (Int32)vp.assoc.count;

            if (dims != null)
            {
                for (Int32 ix = 0; ix < vp.assoc.count; ix++)
                {
                    dims[ix] = vp.assoc.values[ix];
                }
            }

            if (vp.attrs != null)
                nattrsp = (Int32)vp.attrs.count;
            else
                nattrsp = 0;

            return varid;
        }

        /// <summary>
        /// Renames a variable in a writable file, refusing a name in use and NC_GLOBAL. The
        /// define-mode and data-mode paths work as in ncdimrename.
        /// </summary>
        private static Int32 ncvarrename(Int32 cdfid, Int32 varid, String newname)
        {

            Int32 varid2;
            NC_string new_str;
            NC_string old_str;

            NC handle = NC_check_id(cdfid);

            if (handle == null)
                return -1;

            if ((handle.flags & NC_RDWR) == 0)
                return -1;


            /* ensure new_name is not in use in cdf */
            Int32 nameLen = (Int32)newname.Length;
            NC_var[] varNA = handle.vars.values as NC_var[];
            for (varid2 = 0; varid2 < handle.vars.count; varid2++)
            {
                String aName = System.Text.Encoding.UTF8.GetString(varNA[varid2].name.values);
                if (nameLen == varNA[varid2].name.count &&
                    string.Compare(newname, aName) == 0)
                {
                    NCadvise(NC_ENAMEINUSE, "variable name \"{0}\" in use with index {1}",
                        varNA[varid2].name.values, varid2);
                    return -1;
                }
            }

            if (varid == NC_GLOBAL)
            {
                NCadvise(NC_EGLOBAL, "action prohibited on NC_GLOBAL varid");
                return (Int32)(-1);
            }

            if (handle.vars != null && 0 <= varid && varid < handle.vars.count)
                varNA = handle.vars.values as NC_var[];
            else
            {
                NCadvise(NC_ENOTVAR, "{0} is not a valid variable id", varid);
                return -1;
            }
            old_str = varNA[varid].name;

            if (NC_indefine(cdfid, true))
            {
                new_str = NC_new_string((UInt32)newname.Length, newname);
                if (new_str == null)
                    return (Int32)(-1);
                varNA[varid].name = new_str;
                NC_free_string(ref old_str);
            }
            else
            {
                new_str = NC_re_string(old_str, (UInt32) newname.Length, newname);
                if (new_str == null)
                    return -1;
                varNA[varid].name = new_str;
                if ((handle.flags & NC_HSYNC) != 0)
                {
                    handle.xdrs.x_op = xdr_op.XDR_ENCODE;
                    if (!xdr_cdf(handle.xdrs, ref handle))
                    {
                        return -1;
                    }
                    handle.flags &= unchecked((UInt16)~(NC_HDIRTY | NC_NDIRTY));
                }
                else
                {
                    handle.flags |= NC_HDIRTY;
                }
            }
            return varid;
        }

        /// <summary>
        /// Finds a variable by name and name length.
        /// </summary>
        private static NC_var NC_hvarid(NC handle, String name, Int32 namelen)
        {
            Int32 varid;

            if (handle.vars == null)
                return null;

            /* linear search */
            NC_var[] varNA = handle.vars.values as NC_var[];
            for (varid = 0; varid < handle.vars.count; varid++)
            {
                NC_var vp = varNA[varid];
                String aName = System.Text.Encoding.UTF8.GetString(vp.name.values);
                if (namelen == vp.name.count &&
                    string.Compare(name, aName) == 0)
                {
                    return vp;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies one variable's data from incdf to the variable of the same name in outcdf. Both
        /// files must be in data mode and the output writable; the variables must share type and
        /// scalar-ness, and record variables copy only to record variables. Data moves byte for
        /// byte through NC_dcpy, and the output may be larger than the input but not smaller.
        /// </summary>
        private static Int32 ncvarcpy(Int32 incdf, Int32 varid, Int32 outcdf)
        {
            NC_var ivp;
            NC_var ovp;

            /* Check that input variable is in bounds for input cdf */
            NC ihandle = NC_check_id(incdf);
            if (ihandle == null)
                return -1;
            if ((ihandle.flags & NC_INDEF) != 0)
            {
                NCadvise(NC_EINDEFINE, "{0} in define mode.", ihandle.path);
                return -1;
            }


            NC ohandle = NC_check_id(outcdf);
            if (ohandle == null)
                return -1;
            if ((ohandle.flags & NC_RDWR) == 0)
            {
                NCadvise(NC_EPERM, "{0} is not writable", ohandle.path);
                return -1;
            }
            if ((ohandle.flags & NC_INDEF) != 0)
            {
                NCadvise(NC_EINDEFINE, "{0} in define mode.", ohandle.path);
                return -1;
            }

            if (ihandle.vars != null
                && (ivp = NC_hlookupvar(ihandle, varid)) != null)
            {
                /* Find output variable corresponding to input by name */
                ovp = NC_hvarid(ohandle,
                    System.Text.Encoding.UTF8.GetString(ivp.name.values),
                    (Int32)ivp.name.count);
                if (ovp == null)
                {
                    NCadvise(NC_ENOTVAR, "{0}: variable {1} not found", ohandle.path, ivp.name.values);
                    return -1;
                }
                if (ovp.type != ivp.type)
                {
                    NCadvise(NC_EINVAL, "Input and output variables must be same type");
                    return -1;
                }

                int ivpassoccount = (Int32)ivp.assoc.count;
                if (ivpassoccount == 0)   /* scalar variable */
                {
                    if (ovp.assoc.count != 0)
                    {
                        NCadvise(NC_EINVAL, "Input and output variables must be same shape");
                        return -1;
                    }
                }
                else
                {	/* check conformance */
                    Int32[] mylong = new Int32[MAX_VAR_DIMS];
                    Int32 mylongIndex = 0;
                    // Conformance is tested by checking the input's last element index, each size
                    // minus one, against the output shape through NCcoordck, with the input's
                    // record count for an unlimited first dimension: input shape [4, 3] tests
                    // index [3, 2].
                    for (Int32 ii = 0; ii < ivpassoccount; ii++)
                        mylong[mylongIndex + ii] = (Int32)ivp.shape[ii];

                    /* If the record dimension is in effect for this variable increase
                    * the number of records in this variable appropriately.
                    */
                    if (IS_RECVAR(ivp))
                    {
                        mylong[mylongIndex + 0] = (Int32)ihandle.numrecs;
                    }

                    Int32 iterator = 0;
                    while (iterator < ivpassoccount)
                    {
                        mylong[mylongIndex + iterator]--;
                        iterator++;
                    }
                    if (NCcoordck(ohandle, ovp, mylong) == false)
                    {
                        NCadvise(NC_EINVAL, "Input and output variables not conformable");
                        return -1;
                    }
                }

                if (IS_RECVAR(ivp))
                {
                    if (IS_RECVAR(ovp))
                    {
                        if (ivp.len > ovp.len)
                        {
                            NCadvise(NC_EINVALCOORDS, "Output var smaller than input");
                            return -1;
                        }

                        // Each record's piece is copied separately, stepping each file by its own
                        // record size.
                        Int32 oix = ohandle.begin_rec + ovp.begin;
                        Int32 iix = ihandle.begin_rec + ivp.begin;

                        ohandle.flags |= NC_NDIRTY;
                        for (Int32 recnum = 0; recnum < ihandle.numrecs; recnum++)
                        {
                            if (!xdr_setpos(ohandle.xdrs, oix))
                            {
                                NCadvise(NC_EXDR, "{0}: xdr_setpos", ohandle.path);
                                return -1;
                            }
                            if (!xdr_setpos(ihandle.xdrs, iix))
                            {
                                NCadvise(NC_EXDR, "{1}: xdr_setpos", ihandle.path);
                                return -1;
                            }

                            if (NC_dcpy(ohandle.xdrs, ihandle.xdrs, (Int32)ivp.len) == false)
                                return -1;
                            oix = (Int32)(oix + ohandle.recsize);
                            iix = (Int32)(iix + ihandle.recsize);
                        }

                    }
                    else
                    {
                        NCadvise(NC_EINVAL, "Input and output variables must be same shape");
                        return -1;
                    }

                }
                else
                {
                    if (IS_RECVAR(ovp))
                    {
                        NCadvise(NC_EINVAL, "Input and output variables must be same shape");
                        return -1;
                    }

                    if (ivp.len > ovp.len)
                    {
                        NCadvise(NC_EINVALCOORDS, "Output var smaller than input");
                        return -1;
                    }

                    if (!xdr_setpos(ohandle.xdrs, ovp.begin))
                    {
                        NCadvise(NC_EXDR, "{0}: xdr_setpos", ohandle.path);
                        return -1;
                    }
                    if (!xdr_setpos(ihandle.xdrs, ivp.begin))
                    {
                        NCadvise(NC_EXDR, "{0}: xdr_setpos", ihandle.path);
                        return -1;
                    }
                    ohandle.flags |= NC_NDIRTY;
                    if (NC_dcpy(ohandle.xdrs, ihandle.xdrs, (Int32)ivp.len) == false)
                        return -1;
                }
                return 0;
            }

            NCadvise(NC_ENOTVAR, "{0}: varid {1} not found", ihandle.path, varid);
            return -1;
        }

        /// <summary>
        /// A variable header holds its name, dimension id list, attribute array, type, len and
        /// begin offset, in that order. Decoding builds a new NC_var and derives szof; shape and
        /// dsizes are not stored and come from NC_computeshapes.
        /// </summary>
        private static Boolean xdr_NC_var(XDR xdrs, ref NC_var vpp)
        {
            UInt32 begin = 0;

            if (xdrs.x_op == xdr_op.XDR_FREE)
            {
                NC_free_var(ref vpp);
                return true;
            }

            if (xdrs.x_op == xdr_op.XDR_DECODE)
                vpp = new NC_var();

            if (!xdr_NC_string(xdrs, ref vpp.name))
                return false;
            if (!xdr_NC_iarray(xdrs, ref vpp.assoc))
                return false;
            if (!xdr_NC_array(xdrs, ref vpp.attrs))
                return false;

            Int32 transit = (Int32)vpp.type;
            if (!xdr_enum(xdrs, ref transit))
                return false;
            vpp.type = (nc_type)transit;

            if (!xdr_u_long(xdrs, ref vpp.len))
                return false;

            if (xdrs.x_op == xdr_op.XDR_DECODE)
                vpp.szof = NC_typelen(vpp.type);

            if (xdrs.x_op == xdr_op.XDR_ENCODE)
                begin = (UInt32)vpp.begin;
            if (!xdr_u_long(xdrs, ref begin))
                return false;
            if (xdrs.x_op == xdr_op.XDR_DECODE)
                vpp.begin = (Int32)begin;

            return true;
        }

        /*
         * How much space will the xdr'd var take.
         */
        private static Int32 NC_xlen_var(NC_var vpp)
        {
            // External size of a variable header: name, dimension ids and attributes plus three
            // words for type, len and begin; null gives 4.
            if (vpp == null)
                return 4;

            return NC_xlen_string(vpp.name) + NC_xlen_iarray(vpp.assoc)
                + NC_xlen_array(vpp.attrs) + 3 * BYTES_PER_XDR_UNIT;
        }

        #endregion

        #region rec.c

        private static Boolean xdr_NCsetpos(XDR xdrs, Int32 pos)
        {
            return xdr_setpos(xdrs, pos);
        }

        /*
         * Fill the record variables of one record.
         */
        private static Boolean NCfillrecord(XDR xdrs, NC_var[] vpp, UInt32 numvars)
        {
            // Fills one record's part of each record variable in variable order, the order
            // NC_begins placed them within a record; the stream must stand at the record start.
            for (Int32 ii = 0; ii < numvars; ii++)
            {
                if (IS_RECVAR(vpp[ii]) && !xdr_NC_fill(xdrs, vpp[ii]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks coords against vp's shape from the last dimension inward; an unlimited first
        /// coordinate need only be non-negative. When it reaches past the current records, reading
        /// fails but writing adds records: in no-fill mode numrecs is just raised, otherwise each
        /// new record is written with fill values. Example: numrecs 2 and coords[0] 4 fill records
        /// 2, 3 and 4 and leave numrecs 5.
        /// </summary>
        private static Boolean NCcoordck(NC handle, NC_var vp, Int32[] coords)
        {
            Int32 stop;

            if (IS_RECVAR(vp))
            {
                stop = 1;
                if (coords[0] < 0)
                {
                    NCadvise(NC_EINVALCOORDS, "{0}: Invalid Coordinates", vp.name.values);
                    return false;
                }
            }
            else
                stop = 0;

            UInt32 shapeitor = vp.assoc.count - 1;
            Int32 coordsix = (Int32)vp.assoc.count - 1;

            while (coordsix >= stop)
            {
                if (coords[coordsix] < 0 || coords[coordsix] >= (Int32)vp.shape[shapeitor])
                {
                    NCadvise(NC_EINVALCOORDS, "{0}: Invalid Coordinates", vp.name.values);
                    return false;
                }
                coordsix--;
                shapeitor--;
            }

            // The loop above ended with coordsix at stop - 1, which is 0 here, so coords[coordsix]
            // is the record number.
            if (IS_RECVAR(vp))
            {
                Int32 numnewrecs;
                if ((numnewrecs = (Int32)(coords[coordsix] - handle.numrecs)) >= 0)
                {
                    if (handle.xdrs.x_op != xdr_op.XDR_ENCODE)
                    {
                        NCadvise(NC_EINVALCOORDS, "{0}: Invalid Coordinates", vp.name.values);
                        return false;
                    }

                    handle.flags |= NC_NDIRTY;
                    if ((handle.flags & NC_NOFILL) != 0)
                    {
                        handle.numrecs = (UInt32)(coords[coordsix] + 1);
                    }
                    else
                    {
                        // Filling starts at the end of the existing records, begin_rec + recsize *
                        // numrecs.
                        if (!xdr_NCsetpos(handle.xdrs, (Int32)(handle.begin_rec +
                            handle.recsize * handle.numrecs)))
                        {
                            nc_serror("NCcoordck seek, var {0}", FromByteArray(vp.name.values));
                            return false;
                        }

                        while (numnewrecs >= 0)
                        {
                            if (!NCfillrecord(handle.xdrs, handle.vars.values as NC_var[], handle.vars.count))
                            {
                                nc_serror("NCcoordck fill, var {0}, rec {1}",
                                    FromByteArray(vp.name.values), handle.numrecs.ToString());
                                return false;
                            }
                            numnewrecs--;
                            handle.numrecs++;
                        }
                    }
                    // Under NC_NSYNC the new count is written to the header at once.
                    if ((handle.flags & NC_NSYNC) != 0)
                    {
                        if (xdr_numrecs(handle.xdrs, handle) == false)
                            return false;

                        handle.flags &= unchecked((UInt16)~NC_NDIRTY);
                    }
                }
            }

            return true;
        }

        /* Given the coordinates of the value,
        * calculate the value's file offset
        */
        private static UInt32 NC_varoffset(NC handle, NC_var vp, Int32[] coords)
        {
            // File offset of the element at coords: begin plus dsizes times coordinates over the
            // fixed dimensions, plus recsize times the record number for a record variable.
            // Example: NC_LONG over [4, 3] with dsizes [12, 4] and begin 200 puts [2, 1] at 200 +
            // 24 + 4 = 228. Coordinates are not checked here.
            if (vp.assoc.count == 0) // Scalar variable
            {
                return (UInt32)vp.begin;
            }

            uint offset;
            Int32 stop;
            if (IS_RECVAR(vp))
                stop = 1;
            else
                stop = 0;
            uint shapeitor = vp.assoc.count - 1;

            Int32 coordit = (Int32)vp.assoc.count - 1;
            offset = 0;
            while (coordit >= stop)
            {
                offset += (uint)((Int32)(vp.dsizes[shapeitor]) * coords[coordit]);
                coordit--;
                shapeitor--;
            }

            if (IS_RECVAR(vp))
            {
                return (UInt32)(vp.begin + handle.recsize * (Int32)(coords[0]) + offset);
            }

            return ((UInt32)vp.begin + offset);
        }

        /*
        * Byte and short's are a pain because external data
        * representation is not the same as their memory representation
        */
        private static Boolean xdr_NCvbyte(XDR xdrs, UInt32 rem, UInt32 count, Byte[] values,
            Int32 i32ValuesIndex)
        {
            // Reads or rewrites count bytes starting at byte rem inside the 4-byte word at the
            // stream position; rem + count must not exceed 4. Writing reads the word first,
            // patches the bytes and writes it back, so neighbours in the same word survive.
            Byte[] buf = new byte[4];
            UInt32 o1 = 0;
            xdr_op xop = xdrs.x_op;

            if (xop == xdr_op.XDR_ENCODE)
            {
                /*
                * Almost equivalent to xdr_getpos,
                * except that we also set the direction to decode.
                */
                o1 = xdr_getpos(xdrs);
                // The position is saved and the direction switched to decode just long enough to
                // read the current word.
                xdrs.x_op = xdr_op.XDR_DECODE;
            }

            // A failed read, such as one past end of file, leaves the word as zeros instead of
            // failing.
            if (!xdr_opaque(xdrs, buf, NCLONGSIZE))
            {
                Array.Clear(buf, 0, buf.Length);
            }

            if (xop == xdr_op.XDR_ENCODE)
            {
                xdrs.x_op = xop;/*restore the direction */
            }

            while (count-- > 0)
            {
                if (xop == xdr_op.XDR_ENCODE)
                    buf[rem] = values[i32ValuesIndex];
                else
                    values[i32ValuesIndex] = buf[rem];
                rem++;
                i32ValuesIndex++;
            }

            if (xop == xdr_op.XDR_ENCODE)
            {
                /* Write it back out */
                if (!xdr_setpos(xdrs, (Int32)o1))
                    return (false);

                if (!xdr_opaque(xdrs, buf, NCLONGSIZE))
                    return (false);
            }

            return true;
        }

        /// <summary>
        /// Reads or rewrites one short inside a 4-byte word: which 0 selects bytes 0 and 1, any
        /// other value bytes 2 and 3. Writing reads the word first and writes it back with the
        /// other half unchanged.
        /// </summary>
        private static Boolean xdr_NCvshort(XDR xdrs, UInt32 which, Int16[] values, Int32 i32ValuesIndex)
        {
            Byte[] buf = new Byte[4];
            UInt32 offset = 0;
            xdr_op xop = xdrs.x_op;

            if (xop == xdr_op.XDR_ENCODE)
            {
                offset = xdr_getpos(xdrs);
                xdrs.x_op = xdr_op.XDR_DECODE;
            }

            if (!xdr_opaque(xdrs, buf, NCLONGSIZE))
            {
                Array.Clear(buf, 0, buf.Length);
            }

            if (xop == xdr_op.XDR_ENCODE)
            {
                xdrs.x_op = xop;
            }

            // the short is in the first or the third byte
            if (which != 0)
                which = 2;

            if (xdrs.x_op == xdr_op.XDR_ENCODE)
            {
                // Big-endian, high byte first. Taking the value modulo NC_NOFILL (256) and casting
                // keeps the low byte even for negative values, so -2 gives FF FE.
                buf[which + 1] = (Byte)(values[i32ValuesIndex] % NC_NOFILL);
                buf[which + 0] = (Byte)(values[i32ValuesIndex] >> 8);

                if (!xdr_setpos(xdrs, (Int32)offset))
                    return false;

                if (!xdr_opaque(xdrs, buf, NCLONGSIZE))
                    return false;
            }
            else
            {
                // The top bit is the sign: the low 15 bits are assembled and NC_LINK (32768)
                // subtracted when it is set, so FF FE becomes 32766 - 32768 = -2.
                values[i32ValuesIndex] = (Int16)(((buf[which + 0] & 0x7f) << 8)
                    + (buf[which + 1]));
                if ((buf[which + 0] & 0x80) != 0)
                {
                    Int32 link = NC_LINK;
                    values[i32ValuesIndex] -= (Int16)link;
                }
            }

            return true;
        }

        /* get/put one byte, short, int or float */
        private static Boolean xdr_NCv1data(XDR xdrs, UInt32 where_, nc_type type, ref Object values, Int32 i32ValuesIndex)
        {
            // Moves one element at file offset where_. Byte, char and short offsets are aligned
            // down to their 4-byte word and the remainder picks the byte or half inside it. For
            // byte, char and short values is an array updated at i32ValuesIndex; for long, float
            // and double it is replaced by the boxed value moved, so callers read it back from the
            // reference.
            UInt32 rem = 0; /* remainder of dividing `where_' by NCLONGSIZE */

            switch (type)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                case nc_type.NC_SHORT:
                    rem = where_ % NCLONGSIZE;
                    where_ -= rem;
                    break;
                default:
                    break;
            }

            if (!xdr_NCsetpos(xdrs, (Int32)where_))
                return (false);

            switch (type)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                    {
                        Byte[] bytes = values as Byte[];
                        Boolean stat = xdr_NCvbyte(xdrs, rem, 1, bytes, i32ValuesIndex);
                        values = bytes;
                        return stat;
                    }
                case nc_type.NC_SHORT:
                    {
                        Int16[] shorts = values as Int16[];
                        Boolean stat = xdr_NCvshort(xdrs, (UInt32)(rem / NCSHRTSIZE), shorts, i32ValuesIndex);
                        values = shorts;
                        return stat;
                    }
                case nc_type.NC_LONG:
                    {
                        Int32 o;
                        // A long accepts an int array, using element 0, or a boxed int.
                        if (values is Int32[])
                            o = (values as Int32[])[0];
                        else
                            o = (Int32)values;

                        Boolean stat = xdr_long(xdrs, ref o);
                        values = o;
                        return stat;
                    }
                case nc_type.NC_FLOAT:
                    {
                        float o = (float)values;
                        Boolean stat = xdr_float(xdrs, ref o);
                        values = o;
                        return stat;
                    }
                case nc_type.NC_DOUBLE:
                    {
                        double o;
                        if (values is double)
                            o = (double)values;
                        else if (values is Int32[])
                            o = (values as Int32[])[0];
                        else if (values is double[])
                            o = (values as double[])[0];
                        else
                            o = (Int32)values;
                        Boolean stat = xdr_double(xdrs, ref o);
                        values = o;
                        return stat;
                    }
                default:
                    return false;
            }
        }

        /* single element -- much faster than var1, get or put */
        private static Int32 NCvar1io(NC handle, Int32 varid, Int32[] coords,
            ref Object value)
        {
            // Reads or writes one element in the direction already set on the stream; not allowed
            // in define mode. A scalar lies at its begin offset; otherwise the coordinates are
            // checked, which may add records when writing, and turned into an offset.
            if ((handle.flags & NC_INDEF) != 0)
                return -1;

            if (handle.vars == null)
                return -1;

            UInt32 offset;
            NC_var vp = NC_hlookupvar(handle, varid);

            if (vp == null)
                return -1;

            if (vp.assoc.count == 0)
            {
                if (!xdr_NCv1data(handle.xdrs, (UInt32)vp.begin,
                    vp.type, ref value, 0))
                {
                    return -1;
                }
                return 0;
            }

            if (!NCcoordck(handle, vp, coords))
                return -1;

            offset = NC_varoffset(handle, vp, coords);
            if (!xdr_NCv1data(handle.xdrs, offset,
                vp.type, ref value, 0))
                return -1;
            return 0;
        }

        /// <summary>
        /// Public single-element write; requires a writable file and sets the stream to encode.
        /// </summary>
        public static Int32 ncvarput1(Int32 cdfid, Int32 varid, Int32[] coords, Object value)
        {
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_RDWR) == 0)
            {
                NCadvise(NC_EPERM, "{0}: NC_NOWRITE", handle.path);
                return -1;
            }

            handle.xdrs.x_op = xdr_op.XDR_ENCODE;
            return (NCvar1io(handle, varid, coords, ref value));
        }

        /// <summary>
        /// Public single-element read; for long, float and double, value is replaced by the boxed
        /// result.
        /// </summary>
        public static Int32 ncvarget1(Int32 cdfid, Int32 varid, Int32[] coords, ref Object value)
        {
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            handle.xdrs.x_op = xdr_op.XDR_DECODE;
            return (NCvar1io(handle, varid, coords, ref value));
        }

        /* fast io */
        private static Boolean xdr_NCvdata(XDR xdrs, UInt32 where_, nc_type type, UInt32 count, Object values, Int32 i32valuesIndex)
        {
            // Moves count consecutive elements starting at file offset where_ and at values index
            // i32valuesIndex. Longs, floats and doubles go one word at a time. Bytes and shorts
            // are packed into 4-byte words, so a run may start or end inside a word; those partial
            // words go through xdr_NCvbyte or xdr_NCvshort, which keep neighbouring data.
            UInt32 rem;
            rem = 0;

            switch (type)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                case nc_type.NC_SHORT:
                    rem = where_ % NCLONGSIZE;
                    where_ -= rem;
                    break;
                default:
                    break;
            }

            if (!xdr_NCsetpos(xdrs, (Int32)where_))
                return (false);

            switch (type)
            {
                case nc_type.NC_BYTE:
                case nc_type.NC_CHAR:
                    // Example: where_ 6 and count 7 align to word 4 with rem 2, so 2 bytes go into
                    // bytes 2 and 3 of that word, 4 bytes follow as one whole word, and the last
                    // byte goes into byte 0 of the next word.
                    if (rem != 0)
                    {
                        UInt32 partial = MIN(count, NCLONGSIZE - rem);
                        if (!xdr_NCvbyte(xdrs, rem, partial, values as Byte[], i32valuesIndex))
                            return false;

                        i32valuesIndex += (Int32)partial;
                        count -= partial;
                    }

                    rem = ((count) % (NCLONGSIZE));
                    count -= rem;
                    // The whole-word middle part is staged in its own array because xdr_opaque
                    // works from index 0.
                    Byte[] bytechunk = new Byte[count];
                    if (xdrs.x_op == xdr_op.XDR_ENCODE)
                        Array.Copy(values as Byte[], i32valuesIndex, bytechunk, 0, (Int32)count);
                    if (!xdr_opaque(xdrs, bytechunk, count))
                        return false;
                    if (xdrs.x_op == xdr_op.XDR_DECODE)
                        Array.Copy(bytechunk, 0, values as Byte[], i32valuesIndex, (Int32)count);
                    if (rem != 0)
                    {
                        i32valuesIndex += (Int32)count;
                        if (!xdr_NCvbyte(xdrs, 0, rem, values as Byte[], i32valuesIndex))
                            return false;
                        return true;
                    }
                    else
                        return true;
                case nc_type.NC_SHORT:
                    // For shorts rem is 0 or 2; 2 means the run starts in the second half of a
                    // word.
                    if (rem != 0)
                    {
                        if (!xdr_NCvshort(xdrs, 1, values as Int16[], i32valuesIndex))
                            return false;
                        i32valuesIndex++;
                        count -= 1;
                    }

                    // An even number goes through xdr_shorts in whole words; an odd last short
                    // uses the first half of the following word.
                    rem = count % (NCSHRTSIZE);
                    count -= rem;
                    Int16[] shortchunk = new Int16[count];
                    if (xdrs.x_op == xdr_op.XDR_ENCODE)
                        Array.Copy(values as Int16[], i32valuesIndex, shortchunk, 0, (Int32)count);
                    if (!xdr_shorts(xdrs, shortchunk, count))
                        return false;
                    if (xdrs.x_op == xdr_op.XDR_DECODE)
                        Array.Copy(shortchunk, 0, values as Int16[], i32valuesIndex, (Int32)count);
                    if (rem != 0)
                    {
                        i32valuesIndex += (Int32)count;
                        return xdr_NCvshort(xdrs, 0, values as Int16[], i32valuesIndex);
                    }
                    else
                        return true;
                case nc_type.NC_LONG:
                    {
                        Boolean stat = true;
                        while (stat && (count > 0))
                        {
                            Int32 o = (values as Int32[])[i32valuesIndex];
                            stat = xdr_long(xdrs, ref o);
                            (values as Int32[])[i32valuesIndex] = o;
                            count--;
                            i32valuesIndex++;
                        }
                        return (stat);
                    }
                case nc_type.NC_FLOAT:
                    {
                        Boolean stat = true;
                        while (stat && (count > 0))
                        {
                            float o;
                            // A float variable may be read into or written from a double array,
                            // converting element by element.
                            if (values is double[])
                                o = (float)(values as double[])[i32valuesIndex];
                            else
                                o = (values as float[])[i32valuesIndex];
                            stat = xdr_float(xdrs, ref o);
                            if (values is double[])
                                (values as double[])[i32valuesIndex] = o;
                            else
                                (values as float[])[i32valuesIndex] = o;
                            count--;
                            i32valuesIndex++;
                        }
                        return (stat);
                    }
                case nc_type.NC_DOUBLE:
                    {
                        Boolean stat = true;
                        while (stat && (count > 0))
                        {
                            double o = (values as double[])[i32valuesIndex];
                            stat = xdr_double(xdrs, ref o);
                            (values as double[])[i32valuesIndex] = o;
                            count--;
                            i32valuesIndex++;
                        }
                        return (stat);
                    }
                default:
                    return (false);
            }
        }

        /*
        * Given start and edge coordinate vectors,
        * calculate the maximum number of values that can be
        * processed simply by just stepping though values.
        */
        private static Int32 NCvcmaxcontig(NC handle, NC_var vp, Int32[] origin, Int32[] edges)
        {
            // Returns r such that dimensions r onward form one contiguous run in the file, because
            // every dimension after r is requested in full; NCvario then moves edges[r] * ... *
            // edges[last] elements per call. Edges that are negative or run past a dimension's end
            // return -1. With shape [4, 3], edges [2, 3] give 0, one run of 6, and edges [2, 2]
            // give 1, runs of 2. A one-dimensional record variable with records back to back
            // returns 0 at once.
            Int32 lastunmax;
            Int32 stop;

            if (IS_RECVAR(vp))
            {
                if (vp.assoc.count == 1 && handle.recsize <= vp.len)
                    return (0);
                stop = 1;
            }
            else
                stop = 0;
            Int32 disorig = (Int32)vp.assoc.count - 1;
            lastunmax = (Int32)vp.assoc.count - 1;
            Int32 encube = (Int32)vp.assoc.count - 1;
            for (; disorig >= stop; disorig--)
            {

                if (edges[lastunmax] > (Int32)vp.shape[disorig] - origin[encube]
                    || edges[lastunmax] < 0)
                {
                    NCadvise(NC_EINVAL, "Invalid edge length {0}", edges[lastunmax]);
                    return -1;
                }
                if (edges[lastunmax] < (Int32)vp.shape[disorig])
                    break;
                else
                {
                    lastunmax--;
                    encube--;
                }
            }
            // When every checked dimension was full, the index stepped one past the first checked
            // one and is moved back; for a fixed variable requested entirely this gives 0.
            if (disorig < stop)
                lastunmax++;

            return (Int32)lastunmax;
        }

        /* Simple recio, for when normal recio code would be
        * unravelled to just do a single xdr_NCvdata call. 
        */
        private static Int32 NCsimplerecio(NC handle, NC_var vp, Int32[] start, Int32[] edges, Object values)
        {
            // Handles a one-dimensional record variable whose records lie back to back, so
            // edges[0] values form one run from start[0]. Reading past the existing records fails;
            // writing raises numrecs by the number of new records without filling them and writes
            // the count at once under NC_NSYNC.
            if (edges[0] <= 0)
            {
                NCadvise(NC_EINVALCOORDS, "{0}: Invalid edge length {1}", vp.name.values, edges[0]);
                return -1;
            }
            Int32 numnewrecs;
            if ((numnewrecs = (Int32)(start[0] + edges[0] - handle.numrecs)) > 0
                && handle.xdrs.x_op != xdr_op.XDR_ENCODE)
            {
                NCadvise(NC_EINVALCOORDS, "{0}: Invalid Coordinates", vp.name.values);
                return -1;
            }

            Int32 offset = (Int32)NC_varoffset(handle, vp, start);
            if (numnewrecs > 0)
                handle.flags |= NC_NDIRTY;

            Int32 valuesIndex = 0;
            if (!xdr_NCvdata(handle.xdrs,
                (UInt32)offset, vp.type, (UInt32)edges[0], values, valuesIndex))
                return -1;

            if (numnewrecs > 0)
            {
                handle.numrecs += (UInt32)numnewrecs;
                if ((handle.flags & NC_NSYNC) != 0)
                {
                    if (!xdr_numrecs(handle.xdrs, handle))
                        return -1;
                    handle.flags &= unchecked((UInt16)~NC_NDIRTY);
                }
            }
            return 0;
        }

        /*
        * ncvario: private guts of ncvarput() and ncvarget()
        *
        * Assumes all error checking already done by routines that call it.
        */
        private static Int32 NCvario(NC handle, Int32 varid, Int32[] start,
            Int32[] edges, Object values, Int32 i32ValuesIndex)
        {
            // Moves a block of edges elements from start between the file and values, from
            // i32ValuesIndex, in the direction already set on the stream. A scalar is one element
            // at begin and a packed one-dimensional record variable goes to NCsimplerecio;
            // otherwise NCvcmaxcontig picks the run length and an odometer over the leading
            // dimensions issues one xdr_NCvdata per run, checking each run's coordinates, which
            // adds records when writing.
            if ((handle.flags & NC_INDEF) != 0)
                return -1;

            if (handle.vars == null)
                return -1;

            NC_var vp = NC_hlookupvar(handle, varid);
            if (vp == null)
                return -1;

            if (vp.assoc.count == 0) // scalar variable
            {
                Object o = values;
                if (!xdr_NCv1data(handle.xdrs, (UInt32)vp.begin, vp.type, ref o, 0))
                    return -1;
                // xdr_NCv1data may return the value boxed in place of the array, so on read it is
                // copied back into element 0 of values.
                if (handle.xdrs.x_op == xdr_op.XDR_DECODE && o != values)
                    AssignGenericArrayValue(values, 0, o);
                return 0;
            }

            if (!NCcoordck(handle, vp, start))
                return -1;

            if (IS_RECVAR(vp) && vp.assoc.count == 1
                && handle.recsize <= vp.len)
            {
                return (NCsimplerecio(handle, vp, start, edges, values));
            }

            Int32 maxNCvcmaxcontig;
            if ((maxNCvcmaxcontig = NCvcmaxcontig(handle, vp, start, edges)) == -1)
                return -1;

            Int32 fastdims;
            UInt32 numelems;
            fastdims = (Int32)vp.assoc.count - 1;
            numelems = 1;
            for (; fastdims >= maxNCvcmaxcontig; fastdims--)
                numelems *= (UInt32)edges[fastdims];

            nctypelen(vp.type);

            // idx holds the coordinates of the next run and mods each dimension's exclusive end,
            // start + edge: start [1, 0] with edges [2, 3] gives mods [3, 3].
            Int32[] idx = new Int32[(Int32)vp.assoc.count];
            if (idx == null)
            {
                nc_serror("");
                return -1;
            }
            Int32 idxItor = 0;
            Int32 startItor = 0;
            while (idxItor < (UInt32)vp.assoc.count)
            {
                idx[idxItor++] = start[startItor++];
            }

            UInt32[] mods = new UInt32[(Int32)vp.assoc.count];
            if (mods == null)
            {
                nc_serror("");
                return -1;
            }

            idxItor = 0;
            startItor = 0;
            Int32 edgesItor = 0;
            while (idxItor < (UInt32)vp.assoc.count)
            {
                mods[idxItor++] = (UInt32)(idx[startItor++] + edges[edgesItor++]);
            }

            Int32 carryidx = 0;
            Int32 modsidx = 0;

            // Odometer: carryidx descends to the run dimension, each run advances that coordinate,
            // and when it reaches its end the coordinate is reset to start and the one to its left
            // advanced; the loop ends once dimension 0 passes its end.
            while (idx[0] < mods[0])
            {
                while (idx[carryidx] < mods[modsidx])
                {
                    if (maxNCvcmaxcontig == 0 || modsidx == maxNCvcmaxcontig - 1)
                    {
                        if (!NCcoordck(handle, vp, idx))
                            return -1;

                        UInt32 myposition = NC_varoffset(handle, vp, idx);
                        if (!xdr_NCvdata(handle.xdrs,
                            myposition, vp.type, numelems, values, i32ValuesIndex))
                            return -1;

                        i32ValuesIndex += (Int32)numelems;
                        // With one run covering every dimension, idx[0] advances by the whole
                        // count, which ends the loop; otherwise the run dimension steps by one.
                        idx[carryidx] += maxNCvcmaxcontig == 0 ? (Int32)numelems : 1;
                    }
                    else
                    {
                        carryidx++;
                        modsidx++;
                    }
                }

                if (carryidx == 0)
                    break;
                idx[carryidx] = start[carryidx];
                carryidx--;
                modsidx--;
                idx[carryidx]++;
            }

            return 0;
        }

        /// <summary>
        /// Public block write; requires a writable file.
        /// </summary>
        public static Int32 ncvarput(Int32 cdfid, Int32 varid, Int32[] start, Int32[] edges, Object values)
        {
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_RDWR) == 0)
            {
                NCadvise(NC_EPERM, "{0}: NC_NOWRITE", handle.path);
                return -1;
            }

            handle.xdrs.x_op = xdr_op.XDR_ENCODE;
            return (NCvario(handle, varid, start, edges, values, 0));
        }

        /// <summary>
        /// Public block read; values must be an array of the element type with room for the product
        /// of edges.
        /// </summary>
        public static Int32 ncvarget(Int32 cdfid, Int32 varid, Int32[] start, Int32[] edges, Object values)
        {
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            handle.xdrs.x_op = xdr_op.XDR_DECODE;
            return (NCvario(handle, varid, start, edges, values, 0));
        }

        /*
        * The next routines are called to resolve a variable's
        * identity to just the record coordinates of the dimensions for
        * the variable.
        */
        private static Int32 NCnumrecvars(NC handle, NC_var[] vpp,
            Int32[] recvarids)
        {
            // Counts record variables in id order, also storing them in vpp and their ids in
            // recvarids when those arrays are given. Returns -1 when the file has no variables.
            Int32 count = 0;

            if (handle.vars == null)
                return -1;

            NC_var[] varNA = (handle.vars.values as NC_var[]);
            for (Int32 ii = 0; ii < handle.vars.count; ii++)
            {
                if (IS_RECVAR(varNA[ii]))
                {
                    if (vpp != null)
                        vpp[count] = varNA[ii];
                    if (recvarids != null)
                        recvarids[count] = ii;
                    count++;
                }
            }
            return count;
        }

        /* Element count ignoring record dimension */
        private static Int32 NCelemsPerRec(NC_var vp)
        {
            // Elements in one record: the product of all sizes after the first, so [unlimited, 3,
            // 4] gives 12 and a one-dimensional variable gives 1.
            Int32 ix;
            Int32 has = 1;
            for (ix = 1; ix < vp.assoc.count; ix++)
                has *= (Int32)vp.shape[ix];
            return has;
        }

        /// <summary>
        /// Reports how many record variables exist, their ids, and the byte size of each one's part
        /// of a record, type size times elements per record: NC_LONG over [unlimited, 3] gives 12.
        /// </summary>
        private static Int32 ncrecinq(int cdfid, ref Int32 nrecvars, ref Int32[] recvarids, Int32[] recsizes)
        {
            Int32 count;

            NC_var[] vpp = new NC_var[MAX_NC_VARS];

            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            count = NCnumrecvars(handle, vpp, recvarids);
            if (count == -1)
                return -1;
            nrecvars = count;

            if (recsizes != null)
            {
                for (Int32 ii = 0; ii < count; ii++)
                {
                    recsizes[ii] = nctypelen(vpp[ii].type)
                        * NCelemsPerRec(vpp[ii]);
                }
            }
            return count;
        }

        /* Get or put a record from/to each record variable */
        private static Int32 NCrecio(NC handle, Int32 recnum, Object[] datap)
        {
            // Moves one whole record: datap holds one array per record variable in record-variable
            // order, and a null entry skips that variable. Each part starts at the variable's
            // offset for coordinates [recnum, 0, ...].
            NC_var[] vpp = new NC_var[MAX_NC_VARS];
            Int32 dim, nrecvars;
            Int32[] coords = new Int32[MAX_VAR_DIMS];
            UInt32 offset, count;

            if ((nrecvars = NCnumrecvars(handle, vpp, null)) == -1)
                return (-1);

            coords[0] = recnum;

            for (dim = 0; dim < nrecvars; dim++)
            {
                if (datap[dim] != null)
                {
                    offset = NC_varoffset(handle, vpp[dim], coords);
                    count = (UInt32)NCelemsPerRec(vpp[dim]);
                    if (!xdr_NCvdata(handle.xdrs, offset, vpp[dim].type,
                        count, datap[dim], 0))
                        return (-1);
                }
            }
            return (0);
        }


        /// <summary>
        /// Writes record recnum for all record variables, first adding any missing records: in
        /// no-fill mode only numrecs moves, otherwise records are filled from the current end up to
        /// recnum.
        /// </summary>
        private static Int32 ncrecput(Int32 cdfid, int recnum, Object[] datap)
        {
            Int32 numnewrecs;
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_INDEF) != 0)
                return -1;

            if ((numnewrecs = (Int32)(recnum - handle.numrecs)) >= 0)
            {
                handle.flags |= NC_NDIRTY;
                if ((handle.flags & NC_NOFILL) != 0)
                {
                    handle.numrecs = (UInt32)(recnum + 1);
                }
                else
                {
                    if (!xdr_NCsetpos(handle.xdrs,
                         (Int32)(handle.begin_rec + (handle.recsize * handle.numrecs))))
                    {
                        nc_serror("seek, rec {0}", handle.numrecs.ToString());
                        return 0;
                    }
                    while (numnewrecs >= 0)
                    {
                        if (NCfillrecord(handle.xdrs,
                             handle.vars.values as NC_var[], handle.vars.count) == false)
                        {
                            nc_serror("NCfillrec, rec {0}", handle.numrecs.ToString());
                            return 0;
                        }
                        numnewrecs--;
                        handle.numrecs++;
                    }
                }
                if ((handle.flags & NC_NSYNC) != 0)
                {
                    if (xdr_numrecs(handle.xdrs, handle) == false)
                        return 0;
                    handle.flags &= unchecked((UInt16)~NC_NDIRTY);
                }
            }
            handle.xdrs.x_op = xdr_op.XDR_ENCODE;
            return (NCrecio(handle, recnum, datap));
        }

        /// <summary>
        /// Reads record recnum of all record variables into datap; not allowed in define mode.
        /// </summary>
        private static Int32 ncrecget(Int32 cdfid, Int32 recnum, Object[] datap)
        {
            NC handle = NC_check_id(cdfid);
            if (handle == null)
                return -1;

            if ((handle.flags & NC_INDEF) != 0)
                return -1;

            handle.xdrs.x_op = xdr_op.XDR_DECODE;
            return (NCrecio(handle, recnum, datap));
        }

        /// <summary>
        /// Moves nshorts shorts starting at sp[i32IndexOffset] as big-endian 2-byte pairs through
        /// one opaque block of 2 * nshorts bytes. Each value is split and rebuilt the way
        /// xdr_NCvshort does it.
        /// </summary>
        private static Boolean NCxdr_shortsb(XDR xdrs, Int16 [] sp, Int32 i32IndexOffset, UInt32 nshorts)
        {
            Byte[] pbuf = new byte[NC_SHRT_BUFSIZ];
            UInt32 tcount = nshorts * NCSHRTSIZE;
            Int32 ii;

            if (xdrs.x_op == xdr_op.XDR_ENCODE)
            {
                Int32 idx = i32IndexOffset;
                for (ii = 0; ii < tcount; ii += 2)
                {
                    pbuf[ii+1] = (Byte)(sp[idx] % NC_NOFILL);
                    pbuf[ii+0] = (Byte)((sp[idx]) >> 8);
                    idx++;
                }
            }
            if (!xdr_opaque(xdrs, pbuf, tcount))
                return false;

            if (xdrs.x_op == xdr_op.XDR_DECODE)
            {
                Int32 idx = i32IndexOffset;
                for (ii = 0; ii < tcount; ii += 2)
                {
                    sp[idx] = (Int16)(((pbuf[ii+0] & 0x7f) << 8)
                        + (pbuf[ii+1]));
                    if ((pbuf[ii+0] & 0x80) != 0)
                    {
                        Int32 link = NC_LINK;
                        sp[idx] -= (Int16)link;
                    }
                    idx++;
                }
            }
            return true;
        }

        /*
         * xdr a vector of shorts, in chunks of NC_NSHRTS_PER
         */
        private static Boolean xdr_shorts(XDR xdrs, Int16[] sp, UInt32 cnt)
        {
            // Moves cnt shorts at two per 4-byte word. The even part goes in blocks of up to
            // NC_NSHRTS_PER through NCxdr_shortsb, and an odd last short through xdr_NCvshort in
            // the first half of its own word. Example: cnt 5 gives one block of 4 shorts, 8 bytes,
            // then one word, 12 bytes in all.
            if (cnt == 0)
                return true;

            Int32 odd = (Int32)(cnt % 2);
            if (odd != 0)
                cnt--;

            Int32 index = 0;
            // The strict comparison leaves a final block of up to NC_NSHRTS_PER for the code
            // below.
            for (; cnt > NC_NSHRTS_PER; cnt -= NC_NSHRTS_PER)
            {
                if (!NCxdr_shortsb(xdrs, sp, index, NC_NSHRTS_PER))
                    return false;
                index += NC_NSHRTS_PER;
            }

            if (cnt != 0)
            {
                if (!NCxdr_shortsb(xdrs, sp, index, cnt))
                    return false;
                index += (Int16)cnt;
                cnt = 0;
            }

            if (odd != 0)
            {
                if (!xdr_NCvshort(xdrs, 0, sp, index))
                    return false;
            }

            return true;
        }
        #endregion

        #region utility functions

        /// <summary>
        /// A variable uses records when its first dimension is unlimited (size 0). Scalars and
        /// variables not yet shaped have no shape and count as fixed.
        /// </summary>
        internal static Boolean IS_RECVAR(NC_var vp)
        {
            if (vp.shape == null)
                return false;
            return (0 == (long)(vp.shape[0]));
        }

        /// <summary>
        /// Clears the caller's reference; the array itself is untouched.
        /// </summary>
        public static void blow_away_array(ref object oArray)
        {
            if (oArray != null)
                oArray = null;
        }
        #endregion
    }
}
