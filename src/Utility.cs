using System;

namespace MelbeTro
{
	/// <summary>
	/// そこそこ便利な機能を提供するクラスです。
	/// </summary>
	internal	static class Utility
	{
		/// <summary>
		/// デシベル値を変換比に変換します。
		/// </summary>
		/// <param name="db">変換したいデシベル値。</param>
		/// <returns>変換比。</returns>
		public	static	float	ConvetdbToRatio(float db)
		{
			/*
			　20log10 |x| = dB
			  log10 |x| = dB / 20
				  ∴     |x| = 10 ^ (dB / 20)

			で求まるが、-60.0は0.0にして返す
			（-59.99999とかもあるからRoundで取る）
			*/
			float db_out = (float)Math.Pow(10.0, db / 20.0f);
			// Rounding catches inputs like -59.99999 that should count as -60 dB; those return
			// silence instead of about 0.001.
			if(Math.Round(db) == -60.0){
				db_out = 0.0f;
			}
			return db_out;
		}

		/// <summary>
		/// 変換比をデシベル値に変換します。
		/// </summary>
		/// <param name="ratio">変換したい変換比。</param>
		/// <returns>デシベル値。</returns>
		public	static	float	ConvetRatioTodb(float ratio)
		{
			/*
			   dB = 20 log10 | x | 
			から求めている。
			丸めは　小数点第一位で行う
			*/
			float db = (float)Math.Log(ratio, 10.0) * 20.0f;

			// 小数点第一位に丸める
			return (float)Math.Round(db, 1);
		}
	}
}
