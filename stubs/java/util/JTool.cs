// Stand-in for the porting layer's java.util.JTool: Java's new int[a][b] / new int[a][b][c] as jagged arrays.
namespace java.util {
	public static class JTool {
		/// <summary>MakeArray&lt;int[][]&gt;(4, 2) = new int[4][2] in Java; MakeArray&lt;int[][][]&gt;(a, b, c) likewise.</summary>
		public static T MakeArray<T>(params int[] dims) {
			if (dims.Length == 2) return (T)(object)Make2(dims[0], dims[1]);
			int[][][] a = new int[dims[0]][][];
			for (int i = 0; i < a.Length; i++) a[i] = Make2(dims[1], dims[2]);
			return (T)(object)a;
		}

		static int[][] Make2(int n, int m) {
			int[][] a = new int[n][];
			for (int i = 0; i < n; i++) a[i] = new int[m];
			return a;
		}
	}
}
