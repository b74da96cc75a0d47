// Stand-in for the framework's bririlin.unity.io.RecordStore: each record is a file in $PROGRAM_SAVE_DIR (default save/).
using System;
using System.IO;

namespace bririlin.unity.io {
	public class RecordStore {
		int store_;

		static string RecordPath(int store, int id) {
			string dir = Environment.GetEnvironmentVariable("PROGRAM_SAVE_DIR");
			if (string.IsNullOrEmpty(dir)) dir = "save";
			return Path.Combine(dir, "record" + store + "_" + id + ".dat");
		}

		public static RecordStore OpenRecordStore(int store) {
			RecordStore rs = new RecordStore();
			rs.store_ = store;
			return rs;
		}

		/// <summary>The record's bytes, or null if it was never written.</summary>
		public static byte[] ReadRecord(int store, int id) {
			string path = RecordPath(store, id);
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		public static void WriteRecord(int store, int id, byte[] data) {
			string path = RecordPath(store, id);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, data);
		}

		public static void DeleteRecord(int store, int id) {
			File.Delete(RecordPath(store, id));
		}

		public void CloseRecordStore() { }
	}
}
