/*
 * Holds in-memory netCDF header records (dimensions, attributes, variables and the file-level NC
 * record) and the state of an XDR stream, along with an xdr_ops implementation that forwards each
 * stream operation to a static xdrposix_ method on AIACommon. An NC record owns its XDR stream,
 * and that stream reaches its operations through x_ops. Each SizeOf property builds a fixed byte
 * size from Marshal.SizeOf of 4-byte integers, and the composite records add up the sizes of their
 * parts.
 */
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry
{
	#region xdr

	#region enums

	/// <summary>
	/// Selects which direction an XDR pass runs in: encode, decode or free.
	/// </summary>
	internal enum xdr_op
	{
		XDR_ENCODE = 0,
		XDR_DECODE = 1,
		XDR_FREE = 2
	}

    public enum nc_type
	{
		NC_UNSPECIFIED = 0,
		NC_BYTE = 1,
		NC_CHAR = 2,
		NC_SHORT = 3,
		NC_LONG = 4,
		/// <summary>
		/// NC_INT shares the value 4 with NC_LONG, so the two names are the same type, and a switch
		/// over nc_type cannot give them separate case labels.
		/// </summary>
		NC_INT = 4,
		NC_FLOAT = 5,
		NC_DOUBLE = 6,
		NC_BITFIELD = 7,
		NC_STRING = 8,
		NC_IARRAY = 9,
		NC_DIMENSION = 10,
		NC_VARIABLE = 11,
		NC_ATTRIBUTE = 12
	}

	#endregion

	#region Interfaces

    /// <summary>
    /// Every operation takes the XDR stream it acts on, so one stateless implementation can serve
    /// any number of streams.
    /// </summary>
    internal interface xdr_ops
    {
        bool x_getlong(XDR xdr, out int i32Long);
        bool x_putlong(XDR xdr, int i32Long);
        bool x_getbytes(XDR xdr, ref byte[] buffer, uint u32NumBytes);
        bool x_putbytes(XDR xdr, byte[] buffer, int i32NumBytes);
        uint x_getpostn(XDR xdr);
        bool x_setpostn(XDR xdr, int i32Postn);
        int[] x_inline(XDR xdr, int i32);
        void x_destroy(XDR xdr);
    }

	public interface INetCDFNullable
	{
		void MakeNull();
	}

	public interface IAddressable
	{
		object RetrieveByOffset(uint offset);
		void AssignByOffset(uint offset, object objectToAssign);
	}

	#endregion

	#region Classes

	#region NetCDF

	/// <summary>
	/// The type of values is object, so callers must cast it to the array type that matches type.
	/// </summary>
	internal class NC_array
	{
		internal nc_type type;
		internal int len;
		internal int szof;
		internal uint count;
		internal object values;

		static public int SizeOf
		{
			get 
			{ 
				// Counts each of the five fields as one 4-byte int, values included, which gives 5
				// * 4 = 20 bytes.
				return(5 * Marshal.SizeOf(typeof(int)));
			}
		}
	}

	internal class NC_string
	{
		internal uint count;
		internal byte[] values;

		static internal int SizeOf
		{
			get 
			{ 
				// Counts and values as two ints, which gives 8 bytes.
				return(2 * Marshal.SizeOf(typeof(int)));
			}
		}
	}

	internal class NC_iarray
	{
		internal uint count;
		internal int[] values;

		static public int SizeOf
		{
			get 
			{ 
				return(2 * Marshal.SizeOf(typeof(int)));
			}
		}
	}

	internal class NC_dim
	{
		internal NC_string name;
		internal int size;

		static internal int SizeOf
		{
			get 
			{ 
				// Adds the 8-byte name to one int for size, which gives 12 bytes.
				return (NC_string.SizeOf + Marshal.SizeOf(typeof(int))); 
			}
		}
	}

	internal class NC_attr
	{
		internal NC_string name;
		internal NC_array data;

		static public int SizeOf
		{
			get 
			{ 
				// Adds the 8-byte name to the 20-byte data array, which gives 28 bytes.
				return (NC_string.SizeOf + NC_array.SizeOf); 
			}
		}
	}

	internal class NC_var
	{
		internal NC_string  name;
		internal NC_iarray  assoc;           /* assoc variables -list of dim ids*/
        internal uint[]		shape;		/* compiled info: dimensions */
        internal uint[]		dsizes;	    /* compiled info: dimension sizes padded to alignment */
		internal NC_array   attrs;
		internal nc_type    type;	        /* variable type (NC_type) */
		internal uint       len;	        /* product of dimension sizes ('vsize') padded for alignment */
		internal int        szof;	        /* (type - aligned to 4 bytes) */
		internal int        begin;

		static internal int SizeOf
		{
			get 
			{ 
				// Adds 8 for name, 8 for assoc, 8 for two ints, 20 for attrs, 4 for len and 12 for
				// three more ints, which gives 60 bytes.
				return (NC_string.SizeOf + 
					NC_iarray.SizeOf + 
					2 * Marshal.SizeOf(typeof(int)) + 
					NC_array.SizeOf + 
					Marshal.SizeOf(typeof(uint)) + 
					Marshal.SizeOf(typeof(int)) + 
					Marshal.SizeOf(typeof(int)) + 
					Marshal.SizeOf(typeof(int))					
					);
			}
		}
	}

    internal class NC
    {
        internal string path;
        internal ushort flags;
        internal XDR xdrs;
        internal int begin_rec;
        internal uint recsize;
        internal int redefid;
        internal uint numrecs;
        internal NC_array dims;		/* dimension array */
        internal NC_array attrs;	/* attribute array */
        internal NC_array vars;		/* variable array */
    }

	#endregion

	#region XDR

    /// <summary>
    /// Holds no state of its own; every member passes its arguments straight through, so its
    /// behaviour is that of the xdrposix_ methods.
    /// </summary>
    internal class XDROpsImpl : xdr_ops
    {
        #region xdr_ops Implementation

        public void x_destroy(XDR xdr)
        {
            AIACommon.xdrposix_destroy(xdr);
        }

        public bool x_getbytes(XDR xdr, ref byte[] buffer, uint u32NumBytes)
        {
            return (AIACommon.xdrposix_getbytes(xdr, buffer, u32NumBytes));
        }

        public bool x_getlong(XDR xdr, out int i32Long)
        {
            // C# requires an argument passed by ref to be assigned first, so the out parameter is
            // set to zero before the ref call.
            i32Long = 0;
            return (AIACommon.xdrposix_getlong(xdr, ref i32Long));
        }

        public uint x_getpostn(XDR xdr)
        {
            return (AIACommon.xdrposix_getpos(xdr));
        }

        public int[] x_inline(XDR xdr, int i32)
        {
            return (AIACommon.xdrposix_inline(xdr, i32));
        }

        public bool x_putbytes(XDR xdr, byte[] buffer, int i32NumBytes)
        {
            return (AIACommon.xdrposix_putbytes(xdr, buffer, i32NumBytes));
        }

        public bool x_putlong(XDR xdr, int i32Long)
        {
            return (AIACommon.xdrposix_putlong(xdr, i32Long));
        }

        public bool x_setpostn(XDR xdr, int i32Postn)
        {
            return (AIACommon.xdrposix_setpos(xdr, i32Postn));
        }
	    #endregion
    }

	internal class netobj
	{
	    internal const int MAX_NETOBJ_SZ = 1024;
		internal uint n_len;
		internal byte[] n_bytes;
	}

	/// <summary>
	/// Bundles the state of one stream: x_op selects the direction and x_ops supplies the
	/// operations that are run on it.
	/// </summary>
	internal class XDR
	{
		internal xdr_op x_op;		/* operation; fast additional param */
        internal xdr_ops x_ops;		/* stream operations */
        internal object x_public;	/* users' data */
        internal object x_private;	/* pointer to private data */
        internal object x_base;		/* private used for position info */
        internal int x_handy;	/* extra private word */
	}

	#endregion

	#endregion

	#endregion
}
