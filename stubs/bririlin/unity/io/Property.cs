// Stand-in for the framework's bririlin.unity.io.Property: a save record of ints, longs, strings, byte blocks and sub-records, in big-endian bytes.
using java.io;
using bririlin.unity.util;

namespace bririlin.unity.io {
	public class Property {
		public Property[] pros;
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		/// <summary>Counts of sub-records, ints, longs, strings and byte blocks (sub-records start empty).</summary>
		public Property(int numP, int numI, int numL, int numS, int numB) {
			pros = new Property[numP];
			for (int i = 0; i < numP; i++) pros[i] = new Property(0, 0, 0, 0, 0);
			ints = new int[numI];
			lngs = new long[numL];
			strs = new string[numS];
			for (int i = 0; i < numS; i++) strs[i] = "";
			bins = new byte[numB][];
			for (int i = 0; i < numB; i++) bins[i] = new byte[0];
		}

		/// <summary>Reads what Save wrote; arrays keep at least their default length. null leaves the defaults.</summary>
		public void Load(byte[] data) {
			if (data == null) return;
			ByteArrayInputStream s = new ByteArrayInputStream(data);
			Read(s);
			s.Close();
		}

		public byte[] Save() {
			ByteArrayOutputStream s = new ByteArrayOutputStream();
			Write(s);
			return s.ToByteArray();
		}

		static int Len(int n, int def) { return n > def ? n : def; }

		void Read(InputStream s) {
			int n = StreamUtil.ReadInt(s);
			int[] ia = new int[Len(n, ints.Length)];
			for (int i = 0; i < n; i++) ia[i] = StreamUtil.ReadInt(s);
			ints = ia;
			n = StreamUtil.ReadInt(s);
			long[] la = new long[Len(n, lngs.Length)];
			for (int i = 0; i < n; i++) la[i] = StreamUtil.ReadLong(s);
			lngs = la;
			n = StreamUtil.ReadInt(s);
			string[] sa = new string[Len(n, strs.Length)];
			for (int i = 0; i < sa.Length; i++) sa[i] = i < n ? StreamUtil.ReadString(s) : "";
			strs = sa;
			n = StreamUtil.ReadInt(s);
			byte[][] ba = new byte[Len(n, bins.Length)][];
			for (int i = 0; i < ba.Length; i++) {
				ba[i] = new byte[i < n ? StreamUtil.ReadInt(s) : 0];
				for (int j = 0; j < ba[i].Length; j++) ba[i][j] = (byte)s.Read();
			}
			bins = ba;
			n = StreamUtil.ReadInt(s);
			Property[] pa = new Property[Len(n, pros.Length)];
			for (int i = 0; i < pa.Length; i++) {
				pa[i] = i < pros.Length ? pros[i] : new Property(0, 0, 0, 0, 0);
				if (i < n) pa[i].Read(s);
			}
			pros = pa;
		}

		// counts, then the values: ints, longs, strings (writeUTF), byte blocks (int length + bytes), sub-records (same layout)
		void Write(OutputStream s) {
			StreamUtil.WriteInt(s, ints.Length);
			for (int i = 0; i < ints.Length; i++) StreamUtil.WriteInt(s, ints[i]);
			StreamUtil.WriteInt(s, lngs.Length);
			for (int i = 0; i < lngs.Length; i++) StreamUtil.WriteLong(s, lngs[i]);
			StreamUtil.WriteInt(s, strs.Length);
			for (int i = 0; i < strs.Length; i++) StreamUtil.WriteString(s, strs[i]);
			StreamUtil.WriteInt(s, bins.Length);
			for (int i = 0; i < bins.Length; i++) {
				byte[] b = bins[i] != null ? bins[i] : new byte[0];
				StreamUtil.WriteInt(s, b.Length);
				s.Write(b);
			}
			StreamUtil.WriteInt(s, pros.Length);
			for (int i = 0; i < pros.Length; i++) pros[i].Write(s);
		}
	}
}
