using System.Windows.Forms;

namespace Welbetor.FAM3.Library {
  /// <summary>
  /// 汎用的な処理の定数
  /// </summary>
  /// <remarks></remarks>
  public enum EnumCheckParamResult {

    /// <summary>
    /// 問題なし
    /// </summary>
    OK,

    /// <summary>
    /// 入力値が空
    /// </summary>
    Empty,

    /// <summary>
    /// 不正フォーマット
    /// </summary>
    Format,

    /// <summary>
    /// 範囲外
    /// </summary>
    OutOfRange,

    /// <summary>
    /// 存在しない
    /// </summary>
    NotExist,

    /// <summary>
    /// 不明
    /// </summary>
    Unknown,

  }

}
