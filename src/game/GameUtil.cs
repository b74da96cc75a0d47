using System;

namespace game
{
	/// <summary>
	/// ゲーム共通の計算処理
	/// </summary>
	public class GameUtil
	{
		private static Random random_ = new Random();

		/// 8方向 (左上から時計回り、奇数が縦横)
		public static readonly int[][] DIRECT = {
			new int[]{-1, -1}, new int[]{0, -1}, new int[]{1, -1}, new int[]{1, 0},
			new int[]{1, 1}, new int[]{0, 1}, new int[]{-1, 1}, new int[]{-1, 0},
		};

		/// 3x3 のマス (中央が4番)
		public static readonly int[][] DIRECT_RECT = {
			new int[]{-1, -1}, new int[]{0, -1}, new int[]{1, -1},
			new int[]{-1, 0}, new int[]{0, 0}, new int[]{1, 0},
			new int[]{-1, 1}, new int[]{0, 1}, new int[]{1, 1},
		};

		/// 0 から max-1 までの乱数
		public static int Random(int max)
		{
			return max <= 0 ? 0 : random_.Next(max);
		}

		/// value の in0..in1 を out0..out1 に比例変換する
		public static float RateConvert(float value, float in0, float in1, float out0, float out1, bool clamp)
		{
			if (clamp) {
				value = Math.Max(Math.Min(in0, in1), Math.Min(Math.Max(in0, in1), value));
			}
			if (in0 == in1) return value < in0 ? out0 : out1;
			return out0 + (out1 - out0) * (value - in0) / (in1 - in0);
		}

		public static float RateConvert(float value, float in0, float in1, float out0, float out1)
		{
			return RateConvert(value, in0, in1, out0, out1, false);
		}

		public static int RateConvert(int value, int in0, int in1, int out0, int out1, bool clamp)
		{
			return (int)RateConvert((float)value, in0, in1, out0, out1, clamp);
		}

		public static int RateConvert(int value, int in0, int in1, int out0, int out1)
		{
			return RateConvert(value, in0, in1, out0, out1, false);
		}

		/// 数値のカウントアニメ (frame0..frame1 で value0 から value1 へ)
		public static int RateConvert_countAnime(int frame, int frame0, int frame1, int value0, int value1, bool clamp)
		{
			return RateConvert(frame, frame0, frame1, value0, value1, clamp);
		}

		/// frame フレームで dis 進んで止まる初速
		public static float SetVStop(float dis, int frame)
		{
			return 2 * dis / frame;
		}

		/// frame フレームで dis 進んで止まる加速度 (減速なので負)
		public static float SetAStop(float dis, int frame)
		{
			return -2 * dis / ((float)frame * frame);
		}

		/// 高さ high、frame フレームの放物線の t フレーム目の高さ
		public static float GetParabolaValue(float high, int frame, int t)
		{
			return 4 * high * t * (frame - t) / ((float)frame * frame);
		}

		/// frame フレームで高さ high の頂点に達する放物線の t フレーム目の高さ
		public static float GetParabolaPos(float high, int frame, int t)
		{
			return GetParabolaValue(high, frame * 2, t);
		}

		/// 矩形同士の当たり判定 (edge: 辺が接しても当たりとする)
		public static bool ChRectHitRect(float x0, float y0, float w0, float h0, float x1, float y1, float w1, float h1, bool edge)
		{
			if (edge) {
				return x0 <= x1 + w1 && x1 <= x0 + w0 && y0 <= y1 + h1 && y1 <= y0 + h0;
			}
			return x0 < x1 + w1 && x1 < x0 + w0 && y0 < y1 + h1 && y1 < y0 + h0;
		}
	}
}
