/*
 * Compares two marshalable structures byte for byte in their unmanaged layout, and deep-copies an
 * MBTI the same way. Compare returns 0 when every byte matches and -1 otherwise, never 1, so it
 * answers equality rather than ordering.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Wrapper {
    public class StructComparer : IComparer
    {
        public int Compare(object structBuffer, object structCurrent)
        {
            int byte_size = Marshal.SizeOf(structBuffer);
            int byte_size2 = Marshal.SizeOf(structCurrent);

            IntPtr buf = Marshal.AllocHGlobal(byte_size);
            IntPtr buf2 = Marshal.AllocHGlobal(byte_size2);
            // Zeroed first, so the padding between fields compares equal.
            Marshal.Copy(new byte[byte_size], 0, buf, byte_size);
            Marshal.Copy(new byte[byte_size2], 0, buf2, byte_size2);

            Marshal.StructureToPtr(structBuffer, buf, false);
            Marshal.StructureToPtr(structCurrent, buf2, false);
	
            byte[] bytes = new byte[byte_size];
            byte[] bytes2 = new byte[byte_size2];

            Marshal.Copy(buf, bytes, 0, byte_size);
            Marshal.Copy(buf2, bytes2, 0, byte_size2);

            // The bytes are already in managed arrays, so the unmanaged buffers can be freed
            // before comparing.
            Marshal.FreeHGlobal(buf);
            Marshal.FreeHGlobal(buf2);
	
            // Only the first structure's size is walked, so both arguments are expected to have
            // the same marshaled type.
            for(int i = 0 ;i < byte_size ;i++)
                {
                    if(bytes[i] != bytes2[i])
                    {
			            return -1;
                    }
                }

				return 0;
		}
	
		public MBTI copyMBTI(MBTI structOriginal) 
        {
            //---get a pointer to the structure
            int byte_size = Marshal.SizeOf(structOriginal);
            IntPtr buf = Marshal.AllocHGlobal(byte_size);
            // false because the buffer is freshly allocated and holds no earlier structure to
            // release.
            Marshal.StructureToPtr(structOriginal, buf, false);

            //---copy the data of the structure to byte array---
            byte[] bytes = new byte[byte_size];
            Marshal.Copy(buf, bytes, 0, byte_size);
            Marshal.FreeHGlobal(buf);

            //---get a pointer to byte array---
            buf = Marshal.AllocHGlobal(byte_size);
            Marshal.Copy(bytes, 0, buf, byte_size);

            //---convert a pointer to the structure---
            MBTI structCopy = (MBTI)Marshal.PtrToStructure(buf, typeof(MBTI));
            Marshal.FreeHGlobal(buf);

            return structCopy;
        }
	}
}
