using System;
using System.Collections.Generic;

namespace Welbetor.FAM3.Library {
  /// <summary>
  /// 数値関連ライブラリ
  /// </summary>
  public class LibNumber<T> where T : IComparable {

    /// <summary>
    /// 指定された数値で小さい方を返す
    /// </summary>
    /// <param name="nValue1"></param>
    /// <param name="nValue2"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static T GetSmall(T nValue1, T nValue2) {

      // On a tie nValue1 is returned. A null nValue1 throws because CompareTo is called on it.
      if (nValue1.CompareTo(nValue2) > 0) { return nValue2; }
      return nValue1;

    }

    /// <summary>
    /// 指定された数値で大きい方を返す
    /// </summary>
    /// <param name="nValue1"></param>
    /// <param name="nValue2"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static T GetLarge(T nValue1, T nValue2) {

      if (nValue1.CompareTo(nValue2) < 0) { return nValue2; }
      return nValue1;

    }

    /// <summary>
    /// 指定された数値が指定された範囲内であるかを判定する
    /// </summary>
    /// <param name="nValue"></param>
    /// <param name="nMinValue"></param>
    /// <param name="nMaxValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static bool IsWithin(T nValue, T nMinValue, T nMaxValue) {

      // Both bounds are inclusive. If nMinValue is greater than nMaxValue, the result is always
      // false.
      if (nValue.CompareTo(nMinValue) >= 0 && nValue.CompareTo(nMaxValue) <= 0) { return true; }
      return false;

    }

    /// <summary>
    /// 指定された数値に対し絶対値で小さい方を返す
    /// </summary>
    /// <param name="nValue1"></param>
    /// <param name="nValue2"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static float GetAbsSmall(float nValue1, float nValue2) {

      // This method does not use T, yet it is still called on a closed type such as
      // LibNumber<int>.
      float nAbsValue1 = Math.Abs(nValue1);
      float nAbsValue2 = Math.Abs(nValue2);

      // On equal magnitudes nValue1 is returned. float.CompareTo sorts NaN below every number.
      if (nAbsValue1.CompareTo(nAbsValue2) > 0) { return nValue2; }
      return nValue1;

    }

    /// <summary>
    /// 指定された数値に対し絶対値で大きい方を返す
    /// </summary>
    /// <param name="nValue1"></param>
    /// <param name="nValue2"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static float GetAbsLarge(float nValue1, float nValue2) {

      float nAbsValue1 = Math.Abs(nValue1);
      float nAbsValue2 = Math.Abs(nValue2);

      if (nAbsValue1.CompareTo(nAbsValue2) < 0) { return nValue2; }
      return nValue1;

    }

    /// <summary>
    /// 指定された数値がMin～Max値以内に収まっていれば数値を返す、なければ初期値
    /// </summary>
    /// <param name="oValue"></param>
    /// <param name="nMin"></param>
    /// <param name="nMax"></param>
    /// <param name="nDefault"></param>
    /// <returns></returns>
    public static Int16 GetRangeValue(object oValue, Int16 nMin, Int16 nMax, Int16 nDefault) {

      //数値ではなければ初期値
      if (oValue == null) { return nDefault; }

      try {

        // Non-numeric strings, overflow and unsupported types throw and fall to nDefault. A double
        // is rounded to the nearest even integer, so 2.5 gives 2.
        Int16 nRet = Convert.ToInt16(oValue);

        // Both bounds are inclusive. If nMin is greater than nMax, nDefault is always returned.
        if (nMin <= nRet && nRet <= nMax) {
          return nRet;
        }

        return nDefault;

      } catch { }

      return nDefault;

    }

    /// <summary>
    /// 指定された数値がMin～Max値以内に収まっていれば数値を返す、なければ初期値
    /// </summary>
    /// <param name="oValue"></param>
    /// <param name="nMin"></param>
    /// <param name="nMax"></param>
    /// <param name="nDefault"></param>
    /// <returns></returns>
    public static Int32 GetRangeValue(object oValue, Int32 nMin, Int32 nMax, Int32 nDefault) {

      //数値ではなければ初期値
      if (oValue == null) { return nDefault; }

      try {

        Int32 nRet = Convert.ToInt32(oValue);

        if (nMin <= nRet && nRet <= nMax) {
          return nRet;
        }

        return nDefault;

      }
      catch { }

      return nDefault;

    }

    /// <summary>
    /// 指定された小数点以下桁数において四捨五入
    /// </summary>
    /// <param name="nValue">対象数値</param>
    /// <param name="nDigits">桁数</param>
    /// <returns>四捨五入した値</returns>
    public static double ToHalfAdjust(double nValue, int nDigits) {

      double nMaxPow = Math.Pow(10, nDigits);
      // Rounds halves away from zero. With 1 digit, 1.25 gives 1.3 and -1.25 gives -1.3. A
      // negative nDigits rounds to tens, hundreds and so on.
      return (nValue > 0.0) ? Math.Floor((nValue * nMaxPow) + 0.5) / nMaxPow : Math.Ceiling((nValue * nMaxPow) - 0.5) / nMaxPow;

    }

    /// <summary>
    /// 指定された桁数で切り上げ
    /// </summary>
    /// <param name="nValue">対象数値</param>
    /// <param name="nDigits">桁数</param>
    /// <returns>切り上げ</returns>
    public static double ToRoundUp(double nValue, int nDigits) {

      double nMaxPow = Math.Pow(10, nDigits);
      // Rounds away from zero. With 1 digit, 1.21 gives 1.3 and -1.21 gives -1.3.
      return (nValue > 0.0) ? Math.Ceiling(nValue * nMaxPow) / nMaxPow : Math.Floor(nValue * nMaxPow) / nMaxPow;

    }

    /// <summary>
    /// 指定された桁数で切り捨て
    /// </summary>
    /// <param name="nValue">対象数値</param>
    /// <param name="nDigits">桁数</param>
    /// <returns>切り捨て</returns>
    public static double ToRoundDown(double nValue, int nDigits) {

      double nMaxPow = Math.Pow(10, nDigits);
      // Truncates toward zero. With 1 digit, 1.29 gives 1.2 and -1.29 gives -1.2.
      return (nValue > 0.0) ? Math.Floor(nValue * nMaxPow) / nMaxPow : Math.Ceiling(nValue * nMaxPow) / nMaxPow;

    }

    /// <summary>
    /// 指定された数値の各ビット値のBoolean値
    /// </summary>
    /// <param name="oValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static List<bool> GetBits(object oValue) {

      // Only these exact boxed types match. A boxed ushort, uint or sbyte, or null, returns null.
      if (oValue is byte) {
        return GetBits((byte)oValue);
      } else if (oValue is short) {
        return GetBits((short)oValue);
      } else if (oValue is int) {
        return GetBits((int)oValue);
      } else if (oValue is long) {
        return GetBits((long)oValue);
      }

      return null;

    }

    /// <summary>
    /// 指定された数値の各ビット値のBoolean値を8Bits（1Byte）分取得する
    /// </summary>
    /// <param name="nValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static List<bool> GetBits(byte nValue) {

      //返却用
      List<bool> oBits = new List<bool>(8);

      // Index 0 holds the least significant bit, e.g. 0x05 gives true, false, true, then five
      // false.
      for (int nIndex = 0; nIndex < 8; nIndex++) {
        if ((nValue & 0x01) != 0) {
          oBits.Add(true);
        } else {
          oBits.Add(false);
        }
        nValue >>= 1;
      }

      return oBits;

    }

    /// <summary>
    /// 指定された数値の各ビット値のBoolean値を16Bits（2Byte）分取得する
    /// </summary>
    /// <param name="nValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static List<bool> GetBits(short nValue) {

      //返却用
      List<bool> oBits = new List<bool>(16);

      // The loop runs exactly 16 times, so the sign bits that >>= shifts in on a negative value
      // are never read. Index 0 holds the least significant bit.
      for (int nIndex = 0; nIndex < 16; nIndex++) {
        if ((nValue & 0x0001) != 0) {
          oBits.Add(true);
        } else {
          oBits.Add(false);
        }
        nValue >>= 1;
      }

      return oBits;

    }

    /// <summary>
    /// 指定された数値の各ビット値のBoolean値を32Bits（4Byte）分取得する
    /// </summary>
    /// <param name="nValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static List<bool> GetBits(int nValue) {

      //返却用
      List<bool> oBits = new List<bool>(32);

      for (int nIndex = 0; nIndex < 32; nIndex++) {
        if ((nValue & 0x00000001) != 0) {
          oBits.Add(true);
        } else {
          oBits.Add(false);
        }
        nValue >>= 1;
      }

      return oBits;

    }

    /// <summary>
    /// 指定された数値の各ビット値のBoolean値を64Bits（8Byte）分取得する
    /// </summary>
    /// <param name="nValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static List<bool> GetBits(long nValue) {

      //返却用
      List<bool> oBits = new List<bool>(64);

      for (int nIndex = 0; nIndex < 64; nIndex++) {
        if ((nValue & 0x0000000000000001) != 0) {
          oBits.Add(true);
        } else {
          oBits.Add(false);
        }
        nValue >>= 1;
      }

      return oBits;

    }

    /// <summary>
    /// 指定された32Bits（4Byte)のDWORD型の数値は上位2Byteの符号なし16bit型数値を取得する
    /// </summary>
    /// <param name="nValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static UInt16 HiWord(UInt32 nValue) {

      //左端は符号ビットか？
      if ((nValue & 0x80000000) == 0x80000000) { return (UInt16)(nValue >> 16); }
      // >> on UInt32 is a logical shift, so the top half lands in the low 16 bits, e.g. 0x80010002
      // gives 0x8001.
      return (UInt16)((nValue >> 16) & 0xFFFF);

    }

    /// <summary>
    /// 指定された32Bits（4Byte)のDWORD型の数値は下位2Byteの符号なし16bit型数値を取得する
    /// </summary>
    /// <param name="nValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static UInt16 LoWord(UInt32 nValue) {

      return (UInt16)(nValue & 0xFFFF);

    }

    /// <summary>
    /// 指定された2Byteの数値を4ByteのInt32型の数値に変換する
    /// </summary>
    /// <param name="nLoWord"></param>
    /// <param name="nHiWord"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static Int32 MakeInt32(UInt16 nLoWord, UInt16 nHiWord) {

      // nHiWord << 16 is done as Int32, so a high word of 0x8000 or more gives a negative result,
      // e.g. low 0x0001 and high 0xFFFF give 0xFFFF0001, which is -65535.
      return ((nHiWord << 16) | (nLoWord & 0xFFFF));

    }

  }

}
