using System;
using java.io;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using form;

namespace game
{
	/// <summary>
	/// カメラと座標変換
	/// global: 世界の座標 (x, z が地面、1マス = 100、y は高さ)、address: マス、address2: 半マス、
	/// screen: マップ全体の絵の上の点、camera: 画面の点 (スクリーン座標 pos が街の画面の中心に映る)
	/// </summary>
	public class Camera
	{
		// マップの絵の左端 (アドレス (0, MAPCHIP_HNUM) が左端に来る)
		const int SCREEN_OX = 30 * Map.MAPCHIP_HNUM;

		public static Vector3D pos = new Vector3D();
		public static Vector3D cursor_pos = new Vector3D();

		// 追いかける相手 (下のバーに出す)
		public Character2 subPlayer_, subMonster_;
		public Tenant subTenant_;
		public Vector3D v = new Vector3D();
		public int state_, stateCnt_;

		// 街の真ん中を映す
		public Camera()
		{
			int[][] t = Map.TOWN_ADDRESS[UserData.townAddressIndex];
			int[] spos = Map.MAPCHIP_SPOS[(t[0][1] + t[1][1]) / 2][(t[0][0] + t[1][0]) / 2];
			pos.Set(spos[0] + 30, spos[1] - 15, 0);
			cursor_pos.Set(pos);
		}

		// 0 施設を見る, 1 キャラを追う
		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, (int)pos.x_);
			StreamUtil.WriteInt(os, (int)pos.y_);
		}

		public void Deserialize(InputStream stream)
		{
			pos.Set(StreamUtil.ReadInt(stream), StreamUtil.ReadInt(stream), 0);
			cursor_pos.Set(pos);
			subPlayer_ = null;
			subMonster_ = null;
			subTenant_ = null;
			ChangeState(0);
		}

		// クォータービュー: x が 1 増えると (+0.3, +0.15)、z が 1 増えると (-0.3, +0.15)、高さ y はそのまま上へ
		public static void ConvertGlobalToScreen(Vector3D gpos, int[] spos)
		{
			spos[0] = (int)(SCREEN_OX + (gpos.x_ - gpos.z_) * 3 / 10);
			spos[1] = (int)((gpos.x_ + gpos.z_) * 3 / 20 - gpos.y_);
		}

		// 地面 (高さ 0) の点に戻す
		public static void ConvertScreenToGlobal(Vector3D spos, Vector3D gpos)
		{
			float a = (spos.x_ - SCREEN_OX) * 10 / 3;
			float b = spos.y_ * 20 / 3;
			gpos.Set((a + b) / 2, 0, (b - a) / 2);
		}

		public static void ConvertScreenToCamera(int sx, int sy, int[] cpos)
		{
			cpos[0] = sx - (int)pos.x_ + GameForm.VIEW_X + GameForm.VIEW_W / 2;
			cpos[1] = sy - (int)pos.y_ + GameForm.VIEW_Y + GameForm.VIEW_H / 2;
		}

		public static void ConvertScreenToCamera(int[] spos, int[] cpos)
		{
			ConvertScreenToCamera(spos[0], spos[1], cpos);
		}

		public static void ConvertGlobalToCamera(Vector3D gpos, int[] cpos)
		{
			ConvertGlobalToScreen(gpos, cpos);
			ConvertScreenToCamera(cpos[0], cpos[1], cpos);
		}

		public static void ConvertGlobalToAddress(Vector3D gpos, int[] address)
		{
			address[0] = (int)Math.Floor(gpos.x_ / 100);
			address[1] = (int)Math.Floor(gpos.z_ / 100);
		}

		public static void ConvertGlobalToAddress2(Vector3D gpos, int[] address)
		{
			address[0] = (int)Math.Floor(gpos.x_ / 50);
			address[1] = (int)Math.Floor(gpos.z_ / 50);
		}

		public static void ConvertAddressToGlobal(int[] address, Vector3D gpos)
		{
			Map.GetGlobalPosFromAddress(address, gpos);
		}
	}
}
