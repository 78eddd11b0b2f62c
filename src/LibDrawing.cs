/*
 * Static geometry and GDI+ helpers for a drawing surface: they normalize and inflate rectangles,
 * compute centers, the eight resize-handle positions and nearest border points, and hit-test
 * points against rectangles, ellipses, polygons and line segments. GetRevisingAnglePoint and
 * GetAspectRatioEqualPoint snap a dragged point to a horizontal, vertical or 45-degree direction
 * from a base point. GetRectPoint combines the point and segment hit tests to classify where a
 * cursor lies on a rectangle, checking corners before sides. The GDI+ part measures per-character
 * widths and builds Bitmaps from image files or from shell icons obtained through shell32 and
 * user32 interop. Every method is static and keeps no state between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Welbetor.FAM3.Library {
  /// <summary>
  /// 描画関連ライブラリ
  /// </summary>
  /// <remarks></remarks>
  public class LibDrawing {

    #region "矩形(Rectangle/RectangleF)の処理"

    /// <summary>
    /// 矩形での指定された矩形の座標より新規矩形を生成する
    /// </summary>
    /// <param name="fStartX"></param>
    /// <param name="fStartY"></param>
    /// <param name="fEndX"></param>
    /// <param name="fEndY"></param>
    /// <returns></returns>
    public static RectangleF GetRectangle(float fStartX, float fStartY, float fEndX, float fEndY) {
      // Takes the min and max on each axis, so the result always has non-negative width and height
      // whichever corner comes first; e.g. (10,20,4,5) gives Left 4, Top 5, Width 6, Height 15.
      return RectangleF.FromLTRB(Math.Min(fStartX, fEndX), Math.Min(fStartY, fEndY), Math.Max(fStartX, fEndX), Math.Max(fStartY, fEndY));
    }

    /// <summary>
    /// 指定された2つの座標（始点＆終点）を囲った矩形の座標を算出する
    /// </summary>
    /// <param name="oStartPoint"></param>
    /// <param name="oEndPoint"></param>
    /// <returns></returns>
    public static RectangleF GetRectangle(PointF oStartPoint, PointF oEndPoint) {
      // Delegates to the coordinate overload, so the two points may be any opposite corners in any
      // order.
      return GetRectangle(oStartPoint.X, oStartPoint.Y, oEndPoint.X, oEndPoint.Y);
    }

    /// <summary>
    /// 複数の座標を囲う矩形を算出する
    /// </summary>
    /// <param name="oPoints"></param>
    /// <returns></returns>
    public static RectangleF GetRectangle(PointF[] oPoints) {

      // Seeds are the extreme float values so the first point replaces them; with an empty array
      // they are never replaced and the result starts at float.MaxValue with an infinite negative
      // width and height, while a null array throws when enumerated.
      float nMinX = float.MaxValue;
      float nMinY = float.MaxValue;
      float nMaxX = float.MinValue;
      float nMaxY = float.MinValue;

      foreach (PointF oPoint in oPoints) {

        nMinX = Math.Min(nMinX, oPoint.X);
        nMinY = Math.Min(nMinY, oPoint.Y);
        nMaxX = Math.Max(nMaxX, oPoint.X);
        nMaxY = Math.Max(nMaxY, oPoint.Y);

      }

      // FromLTRB takes the extremes directly, so a single point gives a zero-size rectangle at
      // that point.
      return RectangleF.FromLTRB(nMinX, nMinY, nMaxX, nMaxY);

    }

    /// <summary>
    /// None is -1 so TopLeft starts at 0 and Max equals the count of the eight handle positions;
    /// GetMarkPoint uses Max as its array length and the other members as indexes, so the order
    /// here fixes the layout of its result.
    /// </summary>
    public enum EnumRectResizePoint {
      None = -1,
      TopLeft,
      TopCenter,
      TopRight,
      MiddleLeft,
      MiddleRight,
      BottomLeft,
      BottomCenter,
      BottomRight,
      Max
    }

    /// <summary>
    /// 指定された矩形の外周が指定されたマージン分広がった矩形を算出する
    /// </summary>
    /// <param name="oOrigin"></param>
    /// <param name="fMargin"></param>
    /// <returns></returns>
    public static RectangleF MarginRectangle(RectangleF oOrigin, float fMargin) {

      // Moves the top-left corner out by fMargin and grows each size by twice it; e.g.
      // (10,10,20,20) with margin 5 becomes (5,5,30,30). A negative margin shrinks the rectangle
      // and can make its size negative.
      return new RectangleF(oOrigin.Left - fMargin, oOrigin.Top - fMargin, oOrigin.Width + 2 * fMargin, oOrigin.Height + 2 * fMargin);

    }

    /// <summary>
    /// 指定された矩形の始点を返す
    /// </summary>
    /// <param name="oArea"></param>
    /// <returns></returns>
    public static PointF GetStartPoint(RectangleF oArea) {

      return new PointF(oArea.Left, oArea.Top);

    }

    /// <summary>
    /// 指定された矩形の中心点を返す
    /// </summary>
    /// <param name="oArea"></param>
    /// <returns></returns>
    public static Point GetCenterPoint(Rectangle oArea) {

      // Integer division truncates, so an odd size puts the center toward the start: Left 0 and
      // Width 5 give X 2, where the float overload below gives 2.5.
      return new Point(oArea.Left + oArea.Width / 2, oArea.Top + oArea.Height / 2);

    }

    /// <summary>
    /// 指定された矩形の中心点を返す
    /// </summary>
    /// <param name="oArea"></param>
    /// <returns></returns>
    public static PointF GetCenterPoint(RectangleF oArea) {

      return new PointF(oArea.Left + oArea.Width / 2, oArea.Top + oArea.Height / 2);

    }

    /// <summary>
    /// 指定された矩形の終点を返す
    /// </summary>
    /// <param name="oArea"></param>
    /// <returns></returns>
    public static PointF GetEndPoint(RectangleF oArea) {

      return new PointF(oArea.Right, oArea.Bottom);

    }

    /// <summary>
    /// 基準点と位置点の関係において　縦横比等しくした点を返す（※値の方向性も考慮して算出を行う）
    /// </summary>
    /// <param name="oBaseP">基準点</param>
    /// <param name="oWorkP">対象点（基準点を基準とした相対方向が考慮される）</param>
    /// <returns></returns>
    public static PointF GetAspectRatioEqualPoint(PointF oBaseP, PointF oWorkP) {

      //2座標の差分（絶対値）
      float nDiffX = Math.Abs(oWorkP.X - oBaseP.X);
      float nDiffY = Math.Abs(oWorkP.Y - oBaseP.Y);

      //差分が大きい辺を基準に小さい辺を変更する
      if (nDiffX > nDiffY) {

        //Y値の方向性を判定 ⇒ 底面の平行四辺形をつくる方向
        if (oWorkP.Y >= oBaseP.Y) {
          // The larger difference wins: the point keeps its X and its Y moves to the same distance
          // from the base on the side it already lies; e.g. base (0,0) with work (10,4) gives
          // (10,10), with work (10,-4) gives (10,-10).
          return new PointF(oWorkP.X, oBaseP.Y + nDiffX);
        } else {
          return new PointF(oWorkP.X, oBaseP.Y - nDiffX);
        }
      
      } else if (nDiffX < nDiffY) {

        //X値の方向性を判定 ⇒ 底面の平行四辺形をつくる方向
        if (oWorkP.X >= oBaseP.X) {
          // When Y is the larger difference the X is moved instead; e.g. base (0,0) with work
          // (-3,8) gives (-8,8).
          return new PointF(oBaseP.X + nDiffY, oWorkP.Y);
        } else {
          return new PointF(oBaseP.X - nDiffY, oWorkP.Y);
        }
      }

      // Reached only when both differences are equal, where the point already lies on a 45-degree
      // diagonal and is returned unchanged.
      return oWorkP;

    }

    /// <summary>
    /// 基準点と位置点の関係から、特定の角度に制限した角度修正を加えて点を返す
    /// </summary>
    /// <param name="oBaseP">基準点</param>
    /// <param name="oWorkP">対象点（基準点を基準とした相対方向が考慮される）</param>
    /// <returns></returns>
    public static PointF GetRevisingAnglePoint(PointF oBaseP, PointF oWorkP) {

      //X軸が同じ場合は特に補正の必要はない
      if (oBaseP.X == oWorkP.X) { return oWorkP; }

      //角度を求める
      double nRadian = Math.Abs(Math.Atan2(oWorkP.Y - oBaseP.Y, oWorkP.X - oBaseP.X));

      //0度・180度とその差異 ⇒ X補正
      if ((nRadian < Math.PI / 8.0) || (nRadian >= Math.PI * 7.0 / 8.0)) {

        // The absolute value of Atan2 folds angles below the base onto those above, giving 0 to π,
        // so each band covers both sides; below π/8 or from 7π/8 the point is snapped onto the
        // base's horizontal line, e.g. base (0,0) and work (10,3) at about 0.29 rad give (10,0).
        return new PointF(oWorkP.X, oBaseP.Y);

      //90度（π÷2）とその差異 ⇒ Y補正
      } else if ((Math.PI * 3.0 / 8.0 <= nRadian) && (nRadian < Math.PI * 5.0 / 8.0)) {

        // From 3π/8 up to 5π/8 the point is snapped onto the base's vertical line; the remaining
        // bands go to GetAspectRatioEqualPoint, e.g. work (10,8) at about 0.67 rad yields (10,10).
        return new PointF(oBaseP.X, oWorkP.Y);

      } else {

        //+-45度（π÷4±）の地点とする
        return GetAspectRatioEqualPoint(oBaseP, oWorkP);

      }

    }

    /// <summary>
    /// 指定された内側矩形を外側矩形の内側中央の始点位置
    /// </summary>
    /// <param name="oBaseArea"></param>
    /// <param name="oTargetArea"></param>
    /// <returns></returns>
    public static PointF GetLocationForCenterRect(RectangleF oBaseArea, RectangleF oTargetArea) {

      // Offsets the base's left and top by half the spare width and height; base (0,0,100,50) and
      // a 40x10 target give (30,20). A target larger than the base gets a start before the base's
      // left or top.
      return new PointF(oBaseArea.Left + (oBaseArea.Width - oTargetArea.Width) / 2, oBaseArea.Top + (oBaseArea.Height - oTargetArea.Height) / 2);

    }

    /// <summary>
    /// 外側矩形に対しサイズを指定した時の内側中央の始点位置がどこか
    /// </summary>
    /// <param name="oBaseArea"></param>
    /// <param name="oTargetSize"></param>
    /// <returns></returns>
    public static PointF GetLocationForCenterRect(RectangleF oBaseArea, SizeF oTargetSize) {

      return new PointF(oBaseArea.Left + (oBaseArea.Width - oTargetSize.Width) / 2, oBaseArea.Top + (oBaseArea.Height - oTargetSize.Height) / 2);

    }

    /// <summary>
    /// 指定された2点間の距離を算出して返す
    /// </summary>
    /// <param name="oPoint1"></param>
    /// <param name="oPoint2"></param>
    /// <returns></returns>
    public static double GetDistance(PointF oPoint1, PointF oPoint2) {

      // Euclidean distance computed in double; e.g. (0,0) and (3,4) give 5.
      return Math.Sqrt(Math.Pow(oPoint1.X - oPoint2.X, 2) + Math.Pow(oPoint1.Y - oPoint2.Y, 2));

    }

    /// <summary>
    /// 指定された座標が指定された矩形の範囲内かを判定する
    /// </summary>
    /// <param name="oArea">対象の矩形</param>
    /// <param name="oPoint">X,Y（int）</param>
    /// <returns></returns>
    public static bool IsHitPoint(Rectangle oArea, Point oPoint) {

      // Right and Bottom are included, so a point on the far edge counts as a hit, unlike
      // Rectangle.Contains; for (0,0,10,10) the point (10,10) is a hit here.
      if (oArea.Left <= oPoint.X && oArea.Top <= oPoint.Y && oPoint.X <= oArea.Right && oPoint.Y <= oArea.Bottom) { return true; }

      return false;

    }

    /// <summary>
    /// 指定された座標が指定された矩形の範囲内かを判定する
    /// </summary>
    /// <param name="oArea">対象の矩形</param>
    /// <param name="oPoint">X,Y（float）</param>
    /// <returns></returns>
    public static bool IsHitPoint(RectangleF oArea, PointF oPoint) {

      //矩形内か
      if (oArea.Left <= oPoint.X && oArea.Top <= oPoint.Y && oPoint.X <= oArea.Right && oPoint.Y <= oArea.Bottom) { return true; }

      return false;

    }

    /// <summary>
    /// 指定された座標が指定された基準点の範囲内かを判定する（戻り値：True＝ヒット、False＝ミス）
    /// </summary>
    /// <param name="oBasePoint">基準点の座標（X,Y）</param>
    /// <param name="oCheckPoint">検索点の座標（X,Y）</param>
    /// <param name="fMargin">検索判定の余白（float）</param>
    /// <returns></returns>
    public static bool IsHitPoint(PointF oBasePoint, PointF oCheckPoint, float fMargin) {

      //基準点の内側か判定
      if ((oBasePoint.X - fMargin <= oCheckPoint.X && oCheckPoint.X <= oBasePoint.X + fMargin)
        && (oBasePoint.Y - fMargin <= oCheckPoint.Y && oCheckPoint.Y <= oBasePoint.Y + fMargin)) { return true; }

      // The hit area is a square of side 2 times fMargin centred on the base point, edges
      // included; a zero margin matches only the exact point and a negative one never matches.
      return false;

    }

    /// <summary>
    /// 指定された座標が矩形に内接する楕円の内側かを判定する
    /// </summary>
    /// <param name="oArea"></param>
    /// <param name="oPoint"></param>
    /// <returns></returns>
    public static bool IsEllipsePoint(RectangleF oArea, PointF oPoint) {

      // Evaluates the ellipse equation (dx/a)²+(dy/b)²−1 with a and b as half the width and
      // height, so zero or below means inside or on the ellipse; for (0,0,20,10) the point (10,5)
      // gives −1, a hit. A zero width or height makes the division produce infinity or NaN, so the
      // result is then false.
      double nHit = Math.Pow(oPoint.X - (oArea.Left + oArea.Width / 2), 2) / Math.Pow(oArea.Width / 2, 2) + Math.Pow(oPoint.Y - (oArea.Top + oArea.Height / 2), 2) / Math.Pow(oArea.Height / 2, 2) - 1;

      return nHit <= 0;

    }

    /// <summary>
    /// 指定された座標が多角形の内側かを判定する
    /// </summary>
    /// <param name="oPoints"></param>
    /// <param name="oHitPoint"></param>
    /// <returns></returns>
    public static bool IsPolygonPoint(PointF[] oPoints, PointF oHitPoint) {

      bool bRet = false;
      // The using block disposes the path; any exception from AddPolygon or IsVisible is swallowed
      // and leaves the result false. IsVisible follows the path's default alternate fill mode, so
      // areas a self-intersecting polygon covers twice count as outside.
      using (GraphicsPath oPath = new GraphicsPath()) {
        try {
          oPath.AddPolygon(oPoints);
          bRet = oPath.IsVisible(oHitPoint);
        } catch {
        }
      }

      return bRet;

    }

    /// <summary>
    /// 指定された矩形枠内の座標8点を返す
    /// </summary>
    /// <param name="oRect">指定された矩形</param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static PointF[] GetMarkPoint(RectangleF oRect) {

      //返却用
      PointF[] oPoints = new PointF[(int)EnumRectResizePoint.Max];

      //矩形の中央座標を取得
      PointF oCenter = LibDrawing.GetCenterPoint(oRect);

      //矩形の左上→中央上→右上→中央左→中央右→左下→中央下→右下の順で座標格納
      oPoints[(int)EnumRectResizePoint.TopLeft] = new PointF(oRect.Left, oRect.Top);
      oPoints[(int)EnumRectResizePoint.TopCenter] = new PointF(oCenter.X, oRect.Top);
      oPoints[(int)EnumRectResizePoint.TopRight] = new PointF(oRect.Right, oRect.Top);
      oPoints[(int)EnumRectResizePoint.MiddleLeft] = new PointF(oRect.Left, oCenter.Y);
      oPoints[(int)EnumRectResizePoint.MiddleRight] = new PointF(oRect.Right, oCenter.Y);
      oPoints[(int)EnumRectResizePoint.BottomLeft] = new PointF(oRect.Left, oRect.Bottom);
      oPoints[(int)EnumRectResizePoint.BottomCenter] = new PointF(oCenter.X, oRect.Bottom);
      oPoints[(int)EnumRectResizePoint.BottomRight] = new PointF(oRect.Right, oRect.Bottom);

      return oPoints;

    }

    /// <summary>
    /// 指定された矩形枠の指定された位置の座標を返す（該当なしは中央）
    /// </summary>
    /// <param name="oRect">指定された矩形</param>
    /// <returns></returns>
    public static PointF GetMarkPoint(RectangleF oRect, EnumRectResizePoint ePoint) {

      //矩形の中央座標を取得
      PointF oCenter = LibDrawing.GetCenterPoint(oRect);

      //指定された位置の座標を返す
      switch (ePoint) {

      	case EnumRectResizePoint.TopLeft:
          return new PointF(oRect.Left, oRect.Top);

      	case EnumRectResizePoint.TopCenter:
          return new PointF(oCenter.X, oRect.Top);

      	case EnumRectResizePoint.TopRight:
          return new PointF(oRect.Right, oRect.Top);

      	case EnumRectResizePoint.MiddleLeft:
          return new PointF(oRect.Left, oCenter.Y);

      	case EnumRectResizePoint.MiddleRight:
          return new PointF(oRect.Right, oCenter.Y);

      	case EnumRectResizePoint.BottomLeft:
          return new PointF(oRect.Left, oRect.Bottom);

      	case EnumRectResizePoint.BottomCenter:
          return new PointF(oCenter.X, oRect.Bottom);

      	case EnumRectResizePoint.BottomRight:
          return new PointF(oRect.Right, oRect.Bottom);

      	default:
          // None, Max and any other value fall through to the rectangle's center.
          return oCenter;

      }

    }

    /// <summary>
    /// 指定された矩形の境界線上の最短な位置を算出する
    /// </summary>
    /// <param name="oRect"></param>
    /// <param name="oBasePoint"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static PointF GetRectangleBorderPoint(RectangleF oRect, PointF oBasePoint) {


      // Starts at (0,0); every branch below overwrites both coordinates before the return.
      PointF oPoint = default(PointF);

      //左右上下の線上にないかを確認する
      bool bHitH = false;
      bool bHitV = false;
      // A point on or left of Left, or on or right of Right, takes that side's X; the Y test below
      // does the same vertically, and when both hit the result is the nearest corner.
      if (oBasePoint.X <= oRect.Left) {

        oPoint.X = oRect.Left;
        bHitH = true;

      } else if (oBasePoint.X >= oRect.Right) {

        oPoint.X = oRect.Right;
        bHitH = true;

      }
      if (oBasePoint.Y <= oRect.Top) {

        oPoint.Y = oRect.Top;
        bHitV = true;

      } else if (oBasePoint.Y >= oRect.Bottom) {

        oPoint.Y = oRect.Bottom;
        bHitV = true;

      }

      //上記条件に一致しなかった場合はスルー
      if (!(bHitH && bHitV)) {

        //左右上下の線上にあった場合はそのままの値を返す
        if (bHitH) {

          //左右線上
          oPoint.Y = oBasePoint.Y;

        } else if (bHitV) {

          //上下線上
          oPoint.X = oBasePoint.X;

        } else {

          //基準点と４点（左右上下）の距離で一番近い辺の線上地点を返す

          //キー：長さ  値：1=左 2=上 3=右 4=下
          SortedList<float, int> oList = new SortedList<float, int>(4);

          //左
          float nDistance = oBasePoint.X - oRect.Left;
          // Here the point is strictly inside, so all four distances are positive; SortedList
          // orders them ascending, and ContainsKey skips a tied distance so the side added first
          // keeps it, in the order left, top, right, bottom.
          if (!oList.ContainsKey(nDistance)) { oList.Add(nDistance, 1); }
          //上
          nDistance = oBasePoint.Y - oRect.Top;
          if (!oList.ContainsKey(nDistance)) { oList.Add(nDistance, 2); }
          //右
          nDistance = oRect.Right - oBasePoint.X;
          if (!oList.ContainsKey(nDistance)) { oList.Add(nDistance, 3); }
          //下
          nDistance = oRect.Bottom - oBasePoint.Y;
          if (!oList.ContainsKey(nDistance)) { oList.Add(nDistance, 4); }

          //該当する点を確保
          foreach (KeyValuePair<float, int> oItem in oList) {

            // Only the first, smallest-distance entry is used; e.g. rect (0,0,100,50) and point
            // (30,10) give left 30, top 10, right 70, bottom 40, so the top side wins and the
            // result is (30,0).
            switch (oItem.Value) {

              case 1:
                //左
                oPoint.X = oRect.Left;
                oPoint.Y = oBasePoint.Y;
                break;

              case 2:
                //上
                oPoint.X = oBasePoint.X;
                oPoint.Y = oRect.Top;
                break;

              case 3:
                //右
                oPoint.X = oRect.Right;
                oPoint.Y = oBasePoint.Y;
                break;

              case 4:
                //下
                oPoint.X = oBasePoint.X;
                oPoint.Y = oRect.Bottom;
                break;
            }

            //一つ取得できたら終了
            break;

          }

        }

      }

      return oPoint;

    }

    /// <summary>
    /// 指定された矩形の上下の境界線上の最短な位置を算出する
    /// </summary>
    /// <param name="oRect"></param>
    /// <param name="oBasePoint"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static PointF GetRectangleTopBottomBorderPoint(RectangleF oRect, PointF oBasePoint) {

      PointF oPoint = default(PointF);

      //X軸は大まかな制限（矩形内であるか判定）
      if (oBasePoint.X <= oRect.Left) {
        // X is clamped into Left..Right, so the result never lies beyond either side.
        oPoint.X = oRect.Left;
      } else if (oBasePoint.X >= oRect.Right) {
        oPoint.X = oRect.Right;
      } else {
        oPoint.X = oBasePoint.X;
      }

      //Y軸
      if (oBasePoint.Y <= oRect.Top) {
        oPoint.Y = oRect.Top;
      } else if (oBasePoint.Y >= oRect.Bottom) {
        oPoint.Y = oRect.Bottom;
      } else {

        //上下線上の近い方を返す
        float nTopDistance = oBasePoint.Y - oRect.Top;
        float nBottomDistance = oRect.Bottom - oBasePoint.Y;

        // Equal distances go to the top; e.g. Top 0, Bottom 50 and Y 25 give Y 0, while Y 30 gives
        // 50.
        if (nTopDistance <= nBottomDistance) {
          oPoint.Y = oRect.Top;
        } else {
          oPoint.Y = oRect.Bottom;
        }

      }

      return oPoint;

    }

    #endregion

    #region "点(PointF)の処理"

    /// <summary>
    /// RectangleF矩形から始点（Point）を返す
    /// </summary>
    /// <param name="oRect"></param>
    /// <returns></returns>
    public static Point GetLocation(RectangleF oRect) {

      // Goes through GetRectangle(RectangleF), whose int casts truncate toward zero, so a Left of
      // 1.7 gives X 1 and -1.7 gives -1.
      return LibDrawing.GetRectangle(oRect).Location;

    }



    /// <summary>
    /// RectangleF矩形からWidth×Heightを返す
    /// </summary>
    /// <param name="oRect"></param>
    /// <returns></returns>
    public static Size GetSize(RectangleF oRect) {

      // Width and Height are truncated on their own, not derived from truncated edges:
      // (0.6,0,1.6,1) gives Width 1 although its right edge at 2.2 would truncate to 2.
      return LibDrawing.GetRectangle(oRect).Size;

    }

    /// <summary>
    /// RectangleF矩形をRectangle矩形に変換
    /// </summary>
    /// <param name="oRect"></param>
    /// <returns></returns>
    public static Rectangle GetRectangle(RectangleF oRect) {

      // Each of Left, Top, Width and Height is cast to int separately, dropping fractions toward
      // zero.
      return new Rectangle((int)oRect.Left, (int)oRect.Top, (int)oRect.Width, (int)oRect.Height);

    }

    /// <summary>
    /// PointFをPointに変換
    /// </summary>
    /// <param name="oPoint"></param>
    /// <returns></returns>
    public static Point GetPoint(PointF oPoint) {
    
      // The int casts truncate toward zero, so (2.9,-2.9) becomes (2,-2).
      return new Point((int)oPoint.X, (int)oPoint.Y);

    }

    /// <summary>
    /// 指定された点から指定されたサイズを加算した座標を算出する
    /// </summary>
    /// <param name="oBasePoint"></param>
    /// <param name="oSize"></param>
    /// <returns></returns>
    public static PointF GetOffsetPoint(PointF oBasePoint, SizeF oSize) {

      // Adds Width to X and Height to Y; e.g. (5,5) plus 10x20 gives (15,25).
      return new PointF(oBasePoint.X + oSize.Width, oBasePoint.Y + oSize.Height);

    }
    

    /// <summary>
    /// 座標のX,YをMath.Roundで丸めた座標を算出する
    /// </summary>
    /// <param name="oPoint"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static PointF GetRoundPointF(PointF oPoint) {

      // Math.Round without a MidpointRounding argument rounds halves to the even neighbour, so 2.5
      // becomes 2 and 3.5 becomes 4.
      return new PointF((float)Math.Round(oPoint.X), (float)Math.Round(oPoint.Y));

    }

    #endregion

    #region "GDI+"

    /// <summary>
    /// 指定された文字群・フォントの最大文字出力幅を取得する
    /// </summary>
    /// <param name="sText"></param>
    /// <param name="oGraphics"></param>
    /// <param name="oFont"></param>
    /// <returns></returns>
    public static float GetMaxCharWidth(string sText, Graphics oGraphics, Font oFont) {

      //文字列がなければ終了
      if (sText == null || sText.Length <= 0) { return 0; }

      //一回の測定で処理できる文字範囲数は32までなので、分割して処理する
      const int nOneArea = 32;
      // Starts at float.MinValue so the first measured width replaces it; null or empty text has
      // already returned 0.
      float nMaxWidth = float.MinValue;
      using (StringFormat oFormat = new StringFormat()) {

        //nOneArea分ずつループする
        for (int nStart = 0; nStart < sText.Length; nStart += nOneArea) {

          //文字数は残りの文字数とnOneArea数を比較して小さい方
          int nLength = Math.Min(sText.Length - nStart, nOneArea);


          //1文字ごとの範囲を設定する
          CharacterRange[] oCharRange = new CharacterRange[nLength];

          for (int nIndex = 0; nIndex < nLength; ++nIndex) {
            // Ranges use absolute positions because every chunk passes the whole sText to
            // MeasureCharacterRanges; e.g. 70 characters are measured as 32, 32 and 6 ranges
            // starting at 0, 32 and 64.
            oCharRange[nIndex] = new CharacterRange(nStart + nIndex, 1);
          }

          //StringFormatオブジェクトに文字ごとのMeasureRangeをセットする
          oFormat.SetMeasurableCharacterRanges(oCharRange);

          //指定した文字群・フォントの表示矩形を１文字ごとに取得する
          Region[] oCharRegions = oGraphics.MeasureCharacterRanges(sText, oFont, new RectangleF(0, 0, 1000, 1000), oFormat);

          //1文字の表示幅を算出し、もっとも大きくなっている場合に変更する
          for (int nIndex = 0; nIndex < oCharRange.Length; nIndex++) {

            // The widest single-character bound over all chunks becomes the result; each Region is
            // disposed right after its bounds are read.
            nMaxWidth = Math.Max(nMaxWidth, oCharRegions[nIndex].GetBounds(oGraphics).Width);
            oCharRegions[nIndex].Dispose();

          }
        }
      }

      return nMaxWidth;

    }

    /// <summary>
    /// ファイルパスからBitmapオブジェクトを取得する
    /// </summary>
    /// <param name="sFilePath"></param>
    /// <returns></returns>
    public static Bitmap GetBitmap(string sFilePath) {
      
      // Returns null whenever LibString.IsFilePath does not report OK, before the Bitmap
      // constructor runs.
      if (LibString.IsFilePath(sFilePath, true) != EnumCheckParamResult.OK) { return null; }

      try {

        // Any exception from the constructor, such as a file that is not an image, is swallowed
        // and gives null; a returned Bitmap belongs to the caller to dispose.
        return new Bitmap(sFilePath);
      
      } catch { }

      return null;

    }

    #endregion

    /// <summary>
    /// Results of GetRectPoint: eight border zones, plus Inside and Outside for points not within
    /// the margin of any corner or side.
    /// </summary>
    public enum EnumRectPoint {
      TopLeft,
      Top,
      TopRight,
      Left,
      Right,
      BottomLeft,
      Bottom,
      BottomRight,
      Inside,
      Outside
    }

    /// <summary>
    /// 指定された座標が矩形のどの部分に重なっているかを判定する
    /// </summary>
    /// <param name="oRectArea"></param>
    /// <param name="oCheckPoint"></param>
    /// <param name="fMargin"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static EnumRectPoint GetRectPoint(RectangleF oRectArea, PointF oCheckPoint, float fMargin) {

      //角判定
      if (IsHitPoint(oRectArea.Location, oCheckPoint, fMargin)) { return EnumRectPoint.TopLeft; }
      // Corners are tested before sides, so a point within fMargin of a corner reports that corner
      // even though it is also near two sides; each corner zone is the square from IsHitPoint.
      if (IsHitPoint(new PointF(oRectArea.Right, oRectArea.Top), oCheckPoint, fMargin)) { return EnumRectPoint.TopRight; }
      if (IsHitPoint(new PointF(oRectArea.Left, oRectArea.Bottom), oCheckPoint, fMargin)) { return EnumRectPoint.BottomLeft; }
      if (IsHitPoint(new PointF(oRectArea.Right, oRectArea.Bottom), oCheckPoint, fMargin)) { return EnumRectPoint.BottomRight; }

      //辺判定
      if (IsOnLinePoint(new PointF(oRectArea.Left, oRectArea.Top), new PointF(oRectArea.Right, oRectArea.Top), oCheckPoint, fMargin)) { return EnumRectPoint.Top; }
      // Sides are tested in the order top, left, right, bottom through IsOnLinePoint with the same
      // margin; e.g. for (0,0,100,50) with margin 3, the point (50,2) is no corner and lies on the
      // top side, giving Top.
      if (IsOnLinePoint(new PointF(oRectArea.Left, oRectArea.Top), new PointF(oRectArea.Left, oRectArea.Bottom), oCheckPoint, fMargin)) { return EnumRectPoint.Left; }
      if (IsOnLinePoint(new PointF(oRectArea.Right, oRectArea.Top), new PointF(oRectArea.Right, oRectArea.Bottom), oCheckPoint, fMargin)) { return EnumRectPoint.Right; }
      // After the sides, RectangleF.Contains decides Inside; it excludes Right and Bottom, but
      // points on those edges have already matched a side whenever the margin is not negative.
      if (IsOnLinePoint(new PointF(oRectArea.Left, oRectArea.Bottom), new PointF(oRectArea.Right, oRectArea.Bottom), oCheckPoint, fMargin)) { return EnumRectPoint.Bottom; }

      //一つも一致しない場合は内側か外側か判定する
      if (oRectArea.Contains(oCheckPoint)) { return EnumRectPoint.Inside; }

      //内側点がなければ外側点
      return EnumRectPoint.Outside;

    }

    /// <summary>
    /// 指定された座標が始点から終点のと指定されたマージン分広がった矩形の間に位置するか判定する
    /// </summary>
    /// <param name="oStartPoint"></param>
    /// <param name="oEndPoint"></param>
    /// <param name="oCheckPoint"></param>
    /// <param name="fMargin"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static bool IsOnLinePoint(PointF oStartPoint, PointF oEndPoint, PointF oCheckPoint, float fMargin) {
    
      //矩形範囲を取得する
      float nLeft = Math.Min(oStartPoint.X, oEndPoint.X);
      // The segment's bounding box grown by fMargin on each axis is the first filter; points
      // outside it are rejected before any slope math.
      float nRight = Math.Max(oStartPoint.X, oEndPoint.X);
      
      //矩形範囲内か判定
      if (oCheckPoint.X < (nLeft - fMargin) || (nRight + fMargin) < oCheckPoint.X) { return false; }

      //矩形範囲を取得する
      float nTop = Math.Min(oStartPoint.Y, oEndPoint.Y);
      // Horizontal or vertical segments accept every point in the grown box; past the early
      // returns the line's Y at the check X is interpolated, which cannot divide by zero because
      // equal X ends have already returned true.
      float nBottom = Math.Max(oStartPoint.Y, oEndPoint.Y);

      //矩形範囲内か判定
      if (oCheckPoint.Y < (nTop - fMargin) || (nBottom + fMargin) < oCheckPoint.Y) { return false; }

      //X軸等しい、Y軸等しいならば範囲判定を通ったので有効ラインとする
      if ((nLeft == nRight) || (nTop == nBottom)) { return true; }

      //幅が余白以内の場合は有効ラインとする
      if ((nRight - nLeft) <= fMargin && (nBottom - nBottom) <= fMargin) {  return true;  }


      //対象点の位置に最も近い座標を算出する
      float nCheckY = oStartPoint.Y + ((oEndPoint.Y - oStartPoint.Y) * (oCheckPoint.X - oStartPoint.X)) / (oEndPoint.X - oStartPoint.X);

      //指定されマージン内に該当するかを判定を行う
      if ((nCheckY - fMargin) <= oCheckPoint.Y && oCheckPoint.Y <= (nCheckY + fMargin)) { return true; }

      // E.g. segment (0,0)-(10,10), point (5,6), margin 2: the line's Y at X 5 is 5 and 6 lies
      // within 5±2, so the result is true; the test measures vertical, not perpendicular,
      // distance.
      return false;

    }

    /// <summary>
    /// 指定された矩形の位置を指定された矩形内に収まるように調整する
    /// </summary>
    /// <param name="oTarget"></param>
    /// <param name="oArea"></param>
    /// <returns></returns>
    public static RectangleF AdjustRectWithinArea(RectangleF oTarget, RectangleF oArea) {

      // Size is kept and only X and Y move: left and top are first pulled up to the area's, then
      // the rectangle shifts back by how far its original right or bottom passes the area's; e.g.
      // target (90,10,20,20) in (0,0,100,100) gets X 80 from an overflow of 110−100.
      RectangleF oRet = oTarget;

      oRet.X = Math.Max(oTarget.Left, oArea.Left);
      oRet.Y = Math.Max(oTarget.Top, oArea.Top);
      oRet.X -= Math.Max(oTarget.Right - oArea.Right, 0);
      oRet.Y -= Math.Max(oTarget.Bottom - oArea.Bottom, 0);

      return oRet;

    }

    /// <summary>
    /// 指定された座標を指定された範囲内に収まるように調整する
    /// </summary>
    /// <param name="oTarget"></param>
    /// <param name="oArea"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static PointF AdjustPointWithinArea(PointF oTarget, RectangleF oArea) {

      // Each coordinate is clamped separately with edges inclusive, so (120,-5) in (0,0,100,100)
      // becomes (100,0).
      PointF oRet = oTarget;

      if (oTarget.X < oArea.Left) { oRet.X = oArea.Left; }
      if (oTarget.Y < oArea.Top) { oRet.Y = oArea.Top; }
      if (oArea.Right < oTarget.X) { oRet.X = oArea.Right; }
      if (oArea.Bottom < oTarget.Y) { oRet.Y = oArea.Bottom; }

      return oRet;

    }

    /// <summary>
    /// 指定されたパスからアイコンを取得する
    /// </summary>
    /// <param name="sFilePath"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static Icon GetIconFromPath(string sFilePath) {

      try {

        SHFILEINFO oFileInfo = new SHFILEINFO();

        // A non-zero return means the shell filled oFileInfo, with SHGFI_ICON putting an icon
        // handle in hIcon; Marshal.SizeOf supplies the struct size the call takes.
        IntPtr hResult = SHGetFileInfo(sFilePath, 0, ref oFileInfo, (uint)Marshal.SizeOf(oFileInfo), SHGFI_ICON);
        if (hResult != IntPtr.Zero) {

          //シェルのアイコンハンドルは複製してから破棄する
          Icon oIcon = (Icon)Icon.FromHandle(oFileInfo.hIcon).Clone();
          // Icon.FromHandle does not take ownership of the handle, so the clone keeps a usable
          // icon while DestroyIcon releases the shell's handle; the caller owns the returned Icon.
          DestroyIcon(oFileInfo.hIcon);
          return oIcon;

        }

      } catch { }

      // A zero return from the shell call or any exception gives null.
      return null;

    }

    /// <summary>
    /// Iconオブジェクトから、Bitmapオブジェクトを生成する
    /// </summary>
    /// <param name="oIcon"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static Bitmap GetBitmapFromIcon(Icon oIcon) {

      try {

        if (oIcon == null) { return null; }

        // The bitmap takes the icon's pixel size and the default 32-bit ARGB format, so areas the
        // icon leaves transparent stay transparent.
        Bitmap oBitmap = new Bitmap(oIcon.Width, oIcon.Height);

        using (Graphics oGraphics = Graphics.FromImage(oBitmap)) {

          oGraphics.DrawIcon(oIcon, 0, 0);

        }

        // The Graphics is disposed before returning; the Bitmap goes to the caller, and any
        // exception while creating or drawing gives null.
        return oBitmap;

      } catch { }

      return null;

    }

    /// <summary>
    /// 指定されたファイルパスのアイコンをBitmapオブジェクトとして取得する
    /// </summary>
    /// <param name="sFilePath"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static Bitmap GetBitmapFromPath(string sFilePath) {

      // A null from GetIconFromPath passes through GetBitmapFromIcon as null, so both failures
      // surface as a null Bitmap.
      return GetBitmapFromIcon(GetIconFromPath(sFilePath));

    }

    /// <summary>
    /// Sequential layout keeps the fields in declared order for marshaling; the ByValTStr sizes fix
    /// the inline character buffers at 260 and 80, which sets the size passed as cbSizeFileInfo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SHFILEINFO {

      public IntPtr hIcon;
      public IntPtr iIcon;
      public uint dwAttributes;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
      public string szDisplayName;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;

    }

    /// <summary>
    /// SHGFI_ICON makes the shell return an icon handle; since SHGFI_LARGEICON is 0, passing
    /// SHGFI_ICON alone asks for the large icon, while adding SHGFI_SMALLICON would ask for the
    /// small one.
    /// </summary>
    private const uint SHGFI_ICON = 0x100;
    private const uint SHGFI_LARGEICON = 0x0;
    private const uint SHGFI_SMALLICON = 0x1;

    /// <summary>
    /// With no CharSet given, strings are marshaled as ANSI, the same default that applies to the
    /// struct's ByValTStr fields.
    /// </summary>
    [DllImport("shell32.dll")]
    private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

    /// <summary>
    /// Releases an icon handle; GetIconFromPath calls it on the shell's handle once the icon has
    /// been cloned.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr hIcon);

  }

}
