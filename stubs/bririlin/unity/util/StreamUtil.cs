// Stand-in for the framework's bririlin.unity.util.StreamUtil: Java DataOutputStream formats (big-endian; strings as writeUTF).
using System.IO;
using java.io;
using bririlin.unity.m3d4.util3d;

namespace bririlin.unity.util {
	public static class StreamUtil {
		static int ReadByte(InputStream s) {
			int b = s.Read();
			if (b < 0) throw new EndOfStreamException();
			return b;
		}

		public static int ReadInt(InputStream s) { return ReadByte(s) << 24 | ReadByte(s) << 16 | ReadByte(s) << 8 | ReadByte(s); }
		public static short ReadShort(InputStream s) { return (short)(ReadByte(s) << 8 | ReadByte(s)); }
		public static long ReadLong(InputStream s) { return (long)ReadInt(s) << 32 | (uint)ReadInt(s); }
		public static float ReadFloat(InputStream s) { return System.BitConverter.Int32BitsToSingle(ReadInt(s)); }
		public static bool ReadBoolean(InputStream s) { return ReadByte(s) != 0; }
		public static Vector3D ReadVector3D(InputStream s) {
			Vector3D v = new Vector3D();
			v.x_ = ReadFloat(s); v.y_ = ReadFloat(s); v.z_ = ReadFloat(s);
			return v;
		}

		/// <summary>Java readUTF: 2-byte length, then modified UTF-8.</summary>
		public static string ReadString(InputStream s) {
			int n = ReadByte(s) << 8 | ReadByte(s);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < n; i++) {
				int a = ReadByte(s);
				if (a < 0x80) sb.Append((char)a);
				else if (a < 0xe0) { sb.Append((char)((a & 0x1f) << 6 | ReadByte(s) & 0x3f)); i++; }
				else { sb.Append((char)((a & 0x0f) << 12 | (ReadByte(s) & 0x3f) << 6 | ReadByte(s) & 0x3f)); i += 2; }
			}
			return sb.ToString();
		}

		public static void WriteInt(OutputStream s, int v) { s.Write(v >> 24); s.Write(v >> 16); s.Write(v >> 8); s.Write(v); }
		public static void WriteShort(OutputStream s, short v) { s.Write(v >> 8); s.Write(v); }
		public static void WriteLong(OutputStream s, long v) { WriteInt(s, (int)(v >> 32)); WriteInt(s, (int)v); }
		public static void WriteBoolean(OutputStream s, bool v) { s.Write(v ? 1 : 0); }
		/// <summary>Java writeFloat: the IEEE bits as an int.</summary>
		public static void WriteFloat(OutputStream s, float v) { WriteInt(s, System.BitConverter.SingleToInt32Bits(v)); }
		public static void WriteVector3D(OutputStream s, Vector3D v) { WriteFloat(s, v.x_); WriteFloat(s, v.y_); WriteFloat(s, v.z_); }

		/// <summary>Java writeUTF: 2-byte length, then modified UTF-8 (null is written as "").</summary>
		public static void WriteString(OutputStream s, string v) {
			ByteArrayOutputStream b = new ByteArrayOutputStream();
			for (int i = 0; v != null && i < v.Length; i++) {
				int c = v[i];
				if (c >= 1 && c < 0x80) b.Write(c);
				else if (c < 0x800) { b.Write(0xc0 | c >> 6); b.Write(0x80 | c & 0x3f); }
				else { b.Write(0xe0 | c >> 12); b.Write(0x80 | c >> 6 & 0x3f); b.Write(0x80 | c & 0x3f); }
			}
			if (b.Size() > 65535) throw new IOException("UTF string too long");
			s.Write(b.Size() >> 8); s.Write(b.Size());
			s.Write(b.ToByteArray());
		}
	}
}
