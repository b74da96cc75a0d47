// Stand-in for the framework's bririlin.unity.m3d4.util3d.Vector3D: a point or speed in the game world.
namespace bririlin.unity.m3d4.util3d {
	public class Vector3D {
		public float x_, y_, z_;

		public Vector3D() { }
		public Vector3D(float x, float y, float z) { Set(x, y, z); }
		public void Set(float x, float y, float z) { x_ = x; y_ = y; z_ = z; }
		public void Set(Vector3D v) { Set(v.x_, v.y_, v.z_); }
		public void Add(Vector3D v) { x_ += v.x_; y_ += v.y_; z_ += v.z_; }
	}
}
