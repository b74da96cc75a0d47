// Stand-in for the porting layer's java.io: byte streams (the DataOutputStream formats live in bririlin.unity.util.StreamUtil).
using System.Collections.Generic;

namespace java.io {
	public abstract class InputStream {
		/// <summary>Next byte 0..255, or -1 at the end.</summary>
		public abstract int Read();
		public virtual void Close() { }
	}

	public abstract class OutputStream {
		/// <summary>Writes the low 8 bits of b.</summary>
		public abstract void Write(int b);
		public void Write(byte[] b) { for (int i = 0; i < b.Length; i++) Write(b[i]); }
		public virtual void Flush() { }
		public virtual void Close() { }
	}

	public class ByteArrayInputStream : InputStream {
		byte[] buf_;
		int pos_;

		public ByteArrayInputStream(byte[] buf) { buf_ = buf; }
		public override int Read() { return pos_ < buf_.Length ? buf_[pos_++] : -1; }
		public int Available() { return buf_.Length - pos_; }
	}

	public class ByteArrayOutputStream : OutputStream {
		List<byte> buf_ = new List<byte>();

		public override void Write(int b) { buf_.Add((byte)b); }
		public int Size() { return buf_.Count; }
		public void Reset() { buf_.Clear(); }
		public byte[] ToByteArray() { return buf_.ToArray(); }
	}
}
