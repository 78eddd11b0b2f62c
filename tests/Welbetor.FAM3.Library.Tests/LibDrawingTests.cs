/*
 * Checks the static LibDrawing helpers with xUnit facts whose expected results are worked out by
 * hand from fixed inputs. The areas covered are rectangle and point geometry, resize handle
 * positions, aspect and angle snapping, nearest border points, hit tests, icons and bitmaps read
 * from files, and text width measured on a Graphics. The facts share only the read-only 10 by 10
 * Area and need no call order. The file facts create temporary files and remove them in finally
 * blocks, so a failed assertion leaves nothing behind.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibDrawing: geometry, hit tests, text width and bitmaps
    /// </summary>
    public class LibDrawingTests
    {
        /// <summary>
        /// Square from (0,0) to (10,10) used by the border and hit tests; RectangleF is a struct,
        /// so no fact can change the shared value for another.
        /// </summary>
        private static readonly RectangleF Area = new RectangleF(0, 0, 10, 10);

        [Fact]
        public void RectangleAndPointGeometry()
        {
            // The expected value is the rectangle spanned by the points (10,20) and (0,5),
            // normalized to left 0, top 5, width 10 and height 15.
            Assert.Equal(new RectangleF(0, 5, 10, 15), LibDrawing.GetRectangle(10, 20, 0, 5));
            // Corners given in reverse order still give a positive size: (3,4) and (1,2) span 2 by
            // 2 from (1,2).
            Assert.Equal(new RectangleF(1, 2, 2, 2), LibDrawing.GetRectangle(new PointF(3, 4), new PointF(1, 2)));
            // For a point array the result is the bounding box of all points, x from 1 to 4 and y
            // from 2 to 8, whatever order the points come in.
            Assert.Equal(RectangleF.FromLTRB(1, 2, 4, 8), LibDrawing.GetRectangle(new[] { new PointF(1, 5), new PointF(4, 2), new PointF(2, 8) }));
            // Each field is truncated on its own: 1.7 to 1, 2.2 to 2, 3.9 to 3, 4.1 to 4;
            // truncating the right edge 5.6 instead would give width 4, not 3.
            Assert.Equal(new Rectangle(1, 2, 3, 4), LibDrawing.GetRectangle(new RectangleF(1.7f, 2.2f, 3.9f, 4.1f)));
            // A margin of 2 grows every side, so x and y drop by 2 while width and height rise by
            // 4.
            Assert.Equal(new RectangleF(8, 8, 24, 24), LibDrawing.MarginRectangle(new RectangleF(10, 10, 20, 20), 2));
            Assert.Equal(new PointF(1, 2), LibDrawing.GetStartPoint(new RectangleF(1, 2, 3, 4)));
            // The integer center truncates the half: height 5 gives y 2, while the float overload
            // on the next line keeps 2.5.
            Assert.Equal(new Point(5, 2), LibDrawing.GetCenterPoint(new Rectangle(0, 0, 10, 5)));
            Assert.Equal(new PointF(5, 2.5f), LibDrawing.GetCenterPoint(new RectangleF(0, 0, 10, 5)));
            // The end point is x + width and y + height, here 1+3 and 2+4.
            Assert.Equal(new PointF(4, 6), LibDrawing.GetEndPoint(new RectangleF(1, 2, 3, 4)));
            // Only the inner rectangle's size counts, not its location (7,7): (100-20)/2 = 40 and
            // (50-10)/2 = 20.
            Assert.Equal(new PointF(40, 20), LibDrawing.GetLocationForCenterRect(new RectangleF(0, 0, 100, 50), new RectangleF(7, 7, 20, 10)));
            // The same centering from a bare size: (100-10)/2 = 45 and (50-20)/2 = 15.
            Assert.Equal(new PointF(45, 15), LibDrawing.GetLocationForCenterRect(new RectangleF(0, 0, 100, 50), new SizeF(10, 20)));
            Assert.Equal(5.0, LibDrawing.GetDistance(new PointF(0, 0), new PointF(3, 4)));
            // Location and size are truncated field by field, the same as the Rectangle conversion
            // above.
            Assert.Equal(new Point(1, 2), LibDrawing.GetLocation(new RectangleF(1.7f, 2.2f, 3.9f, 4.1f)));
            Assert.Equal(new Size(3, 4), LibDrawing.GetSize(new RectangleF(1.7f, 2.2f, 3.9f, 4.1f)));
            // Truncation goes toward zero, so -1.9 becomes -1, where Math.Floor would give -2.
            Assert.Equal(new Point(1, -1), LibDrawing.GetPoint(new PointF(1.9f, -1.9f)));
            Assert.Equal(new PointF(4, 6), LibDrawing.GetOffsetPoint(new PointF(1, 2), new SizeF(3, 4)));
            // 1.5 rounds to 2 and 2.4 to 2; the 1.5 case gives 2 under both half-away-from-zero
            // and banker's rounding, so it does not tell the mode apart.
            Assert.Equal(new PointF(2, 2), LibDrawing.GetRoundPointF(new PointF(1.5f, 2.4f)));
            // A rectangle sticking out is moved, not shrunk: x 90 with width 20 passes the right
            // edge 100 and moves to 80, and y -5 moves to 0, keeping the size 20 by 10.
            Assert.Equal(new RectangleF(80, 0, 20, 10), LibDrawing.AdjustRectWithinArea(new RectangleF(90, -5, 20, 10), new RectangleF(0, 0, 100, 100)));
            // A point is clamped on each axis separately, x -1 to 0 and y 150 to 100, so the
            // bottom edge itself counts as within the area.
            Assert.Equal(new PointF(0, 100), LibDrawing.AdjustPointWithinArea(new PointF(-1, 150), new RectangleF(0, 0, 100, 100)));
        }

        [Fact]
        public void MarkPointsGoAroundTheRectangle()
        {
            // Width 10 and height 20 put the midpoints at x 5 and y 10, so every expected handle
            // is a whole number.
            RectangleF oRect = new RectangleF(0, 0, 10, 20);
            PointF[] oPoints = LibDrawing.GetMarkPoint(oRect);
            // Eight handles in row order: the top row left to right, the left and right middles,
            // then the bottom row; the center is not among them.
            Assert.Equal(new[] { new PointF(0, 0), new PointF(5, 0), new PointF(10, 0), new PointF(0, 10), new PointF(10, 10), new PointF(0, 20), new PointF(5, 20), new PointF(10, 20) }, oPoints);
            // Each enum value from 0 to 7 must pick the handle at the same index in the array,
            // which ties the enum order to the array order.
            for (int i = 0; i < oPoints.Length; i++)
            {
                Assert.Equal(oPoints[i], LibDrawing.GetMarkPoint(oRect, (LibDrawing.EnumRectResizePoint)i));
            }
            // The None value gives the rectangle's center (5,10) instead of a handle.
            Assert.Equal(new PointF(5, 10), LibDrawing.GetMarkPoint(oRect, LibDrawing.EnumRectResizePoint.None));
        }

        [Fact]
        public void AspectAndAngleCorrection()
        {
            PointF oBase = new PointF(0, 0);
            // With the base at the origin, the axis with the larger size wins and the other axis
            // is stretched to it, keeping its own sign: |10| beats |-4|, so y becomes -10.
            Assert.Equal(new PointF(10, -10), LibDrawing.GetAspectRatioEqualPoint(oBase, new PointF(10, -4)));
            // Here |8| is larger, so x 3 grows to 8.
            Assert.Equal(new PointF(8, 8), LibDrawing.GetAspectRatioEqualPoint(oBase, new PointF(3, 8)));
            // The sign of x stays negative: -3 becomes -8.
            Assert.Equal(new PointF(-8, 8), LibDrawing.GetAspectRatioEqualPoint(oBase, new PointF(-3, 8)));
            // An offset that is already square comes back unchanged.
            Assert.Equal(new PointF(3, 3), LibDrawing.GetAspectRatioEqualPoint(oBase, new PointF(3, 3)));
            // The five cases expect snapping to the horizontal, vertical or diagonal direction:
            // (10,1) is near horizontal, so y drops to 0 and x stays 10.
            Assert.Equal(new PointF(10, 0), LibDrawing.GetRevisingAnglePoint(oBase, new PointF(10, 1)));
            // The snap keeps the side, so a point to the left stays at x -10.
            Assert.Equal(new PointF(-10, 0), LibDrawing.GetRevisingAnglePoint(oBase, new PointF(-10, 1)));
            // Near vertical, x drops to 0.
            Assert.Equal(new PointF(0, 10), LibDrawing.GetRevisingAnglePoint(oBase, new PointF(1, 10)));
            // Near diagonal, the shorter leg 9 is raised to 10 rather than keeping the distance,
            // so the point lands on (10,10).
            Assert.Equal(new PointF(10, 10), LibDrawing.GetRevisingAnglePoint(oBase, new PointF(10, 9)));
            // A point already on an axis is left as it is.
            Assert.Equal(new PointF(0, 7), LibDrawing.GetRevisingAnglePoint(oBase, new PointF(0, 7)));
        }

        [Fact]
        public void NearestBorderPoint()
        {
            // A point outside past a corner is clamped on both axes to that corner.
            Assert.Equal(new PointF(0, 0), LibDrawing.GetRectangleBorderPoint(Area, new PointF(-5, -5)));
            Assert.Equal(new PointF(10, 10), LibDrawing.GetRectangleBorderPoint(Area, new PointF(15, 15)));
            // A point outside on one side only keeps its other coordinate: x is clamped to 0 and y
            // 3 stays.
            Assert.Equal(new PointF(0, 3), LibDrawing.GetRectangleBorderPoint(Area, new PointF(-5, 3)));
            Assert.Equal(new PointF(3, 10), LibDrawing.GetRectangleBorderPoint(Area, new PointF(3, 15)));
            // For a point inside, the nearest edge wins: (2,5) is 2 from the left, 8 from the
            // right and 5 from the top and bottom, so x moves to 0.
            Assert.Equal(new PointF(0, 5), LibDrawing.GetRectangleBorderPoint(Area, new PointF(2, 5)));
            // (6,1) is 1 from the top, so y moves to 0.
            Assert.Equal(new PointF(6, 0), LibDrawing.GetRectangleBorderPoint(Area, new PointF(6, 1)));
            // (9,4) is 1 from the right edge; next, (4,8) is 2 from the bottom and 4 from the
            // left.
            Assert.Equal(new PointF(10, 4), LibDrawing.GetRectangleBorderPoint(Area, new PointF(9, 4)));
            Assert.Equal(new PointF(4, 10), LibDrawing.GetRectangleBorderPoint(Area, new PointF(4, 8)));
            // The top/bottom form chooses only between the two horizontal edges: (2,3) goes to the
            // top even though the left edge, at distance 2, is nearer than the top at 3.
            Assert.Equal(new PointF(2, 0), LibDrawing.GetRectangleTopBottomBorderPoint(Area, new PointF(2, 3)));
            // (2,7) is nearer the bottom, so y becomes 10.
            Assert.Equal(new PointF(2, 10), LibDrawing.GetRectangleTopBottomBorderPoint(Area, new PointF(2, 7)));
            // Outside points are clamped as well: x -1 goes to 0 and y 20 to the bottom at 10.
            Assert.Equal(new PointF(0, 10), LibDrawing.GetRectangleTopBottomBorderPoint(Area, new PointF(-1, 20)));
            Assert.Equal(new PointF(10, 0), LibDrawing.GetRectangleTopBottomBorderPoint(Area, new PointF(11, -1)));
        }

        [Fact]
        public void HitTests()
        {
            // The integer test counts the right and bottom edges as inside, so (10,10) hits a 10
            // by 10 rectangle, unlike Rectangle.Contains, which leaves those edges out.
            Assert.True(LibDrawing.IsHitPoint(new Rectangle(0, 0, 10, 10), new Point(10, 10)));
            // One pixel past the right edge misses.
            Assert.False(LibDrawing.IsHitPoint(new Rectangle(0, 0, 10, 10), new Point(11, 5)));
            // The float test includes the top-left corner, and y -0.1, just above the top, misses.
            Assert.True(LibDrawing.IsHitPoint(Area, new PointF(0, 0)));
            Assert.False(LibDrawing.IsHitPoint(Area, new PointF(5, -0.1f)));
            // (7,3) is 2 off on each axis, about 2.83 away, and still hits, so the range of 2 is
            // not a plain radius; (8,5) is 3 off on one axis and misses.
            Assert.True(LibDrawing.IsHitPoint(new PointF(5, 5), new PointF(7, 3), 2));
            Assert.False(LibDrawing.IsHitPoint(new PointF(5, 5), new PointF(8, 5), 2));
            // The test uses the ellipse drawn inside the rectangle: (5,0) is its top and hits,
            // while (1,1) sits in the rectangle's corner, where (4/5)² + (9/10)² = 1.45 is more
            // than 1, and misses.
            Assert.True(LibDrawing.IsEllipsePoint(new RectangleF(0, 0, 10, 20), new PointF(5, 0)));
            Assert.False(LibDrawing.IsEllipsePoint(new RectangleF(0, 0, 10, 20), new PointF(1, 1)));
            // Right triangle with its long side from (10,0) to (0,10): (2,2) lies inside it and
            // (8,8) beyond it.
            PointF[] oTriangle = { new PointF(0, 0), new PointF(10, 0), new PointF(0, 10) };
            Assert.True(LibDrawing.IsPolygonPoint(oTriangle, new PointF(2, 2)));
            Assert.False(LibDrawing.IsPolygonPoint(oTriangle, new PointF(8, 8)));
            // An empty point array gives false rather than an exception.
            Assert.False(LibDrawing.IsPolygonPoint(new PointF[0], new PointF(0, 0)));
            // Segment from (0,0) to (10,10) with a range of 2: (5,6) is about 0.71 from it and
            // hits, while (5,9) is about 2.83 away and misses.
            Assert.True(LibDrawing.IsOnLinePoint(new PointF(0, 0), new PointF(10, 10), new PointF(5, 6), 2));
            Assert.False(LibDrawing.IsOnLinePoint(new PointF(0, 0), new PointF(10, 10), new PointF(5, 9), 2));
            // (13,13) lies on the line through both ends but past (10,10), about 4.24 from that
            // end, so the ends bound the test as a segment.
            Assert.False(LibDrawing.IsOnLinePoint(new PointF(0, 0), new PointF(10, 10), new PointF(13, 13), 2));
            // A vertical segment, with dx 0, is covered too: (1,5) lies 1 away and hits.
            Assert.True(LibDrawing.IsOnLinePoint(new PointF(0, 0), new PointF(0, 10), new PointF(1, 5), 2));
        }

        [Fact]
        public void RectPartUnderThePoint()
        {
            // A 100 by 50 rectangle is probed with a range of 3; corners must win over edges,
            // since (1,1) is within 3 of both the top and the left edge.
            RectangleF oRect = new RectangleF(0, 0, 100, 50);
            Assert.Equal(LibDrawing.EnumRectPoint.TopLeft, LibDrawing.GetRectPoint(oRect, new PointF(1, 1), 3));
            Assert.Equal(LibDrawing.EnumRectPoint.TopRight, LibDrawing.GetRectPoint(oRect, new PointF(99, 1), 3));
            Assert.Equal(LibDrawing.EnumRectPoint.BottomLeft, LibDrawing.GetRectPoint(oRect, new PointF(1, 49), 3));
            Assert.Equal(LibDrawing.EnumRectPoint.BottomRight, LibDrawing.GetRectPoint(oRect, new PointF(99, 49), 3));
            // (50,1) is near the top edge only, so the result is Top.
            Assert.Equal(LibDrawing.EnumRectPoint.Top, LibDrawing.GetRectPoint(oRect, new PointF(50, 1), 3));
            Assert.Equal(LibDrawing.EnumRectPoint.Left, LibDrawing.GetRectPoint(oRect, new PointF(1, 25), 3));
            Assert.Equal(LibDrawing.EnumRectPoint.Right, LibDrawing.GetRectPoint(oRect, new PointF(99, 25), 3));
            Assert.Equal(LibDrawing.EnumRectPoint.Bottom, LibDrawing.GetRectPoint(oRect, new PointF(50, 49), 3));
            // (50,25) is more than 3 from every edge, so it is Inside.
            Assert.Equal(LibDrawing.EnumRectPoint.Inside, LibDrawing.GetRectPoint(oRect, new PointF(50, 25), 3));
            // A point far past the right edge gives Outside.
            Assert.Equal(LibDrawing.EnumRectPoint.Outside, LibDrawing.GetRectPoint(oRect, new PointF(200, 25), 3));
        }

        [Fact]
        public void FileIconAsIconOrBitmap()
        {
            // Path.GetTempFileName creates a real empty file; the icon and the bitmap read from
            // its path are both expected at 32 by 32.
            string sFile = Path.GetTempFileName();
            try
            {
                // Icon and Bitmap are IDisposable, so both are disposed before the file is
                // deleted.
                using (Icon oIcon = LibDrawing.GetIconFromPath(sFile))
                using (Bitmap oBitmap = LibDrawing.GetBitmapFromPath(sFile))
                {
                    Assert.Equal(new Size(32, 32), oIcon.Size);
                    Assert.Equal(new Size(32, 32), oBitmap.Size);
                }
            }
            finally
            {
                // The delete runs in finally so a failing assertion still removes the file; it
                // also has to run before the null checks below.
                File.Delete(sFile);
            }
            // Once the file is gone, both lookups return null instead of throwing, and a null icon
            // turns into a null bitmap.
            Assert.Null(LibDrawing.GetIconFromPath(sFile));
            Assert.Null(LibDrawing.GetBitmapFromPath(sFile));
            Assert.Null(LibDrawing.GetBitmapFromIcon(null));
        }

        [Fact]
        public void TextWidthAndBitmaps()
        {
            using (Bitmap oCanvas = new Bitmap(100, 100))
            using (Graphics oGraphics = Graphics.FromImage(oCanvas))
            using (Font oFont = new Font(FontFamily.GenericSansSerif, 12))
            {
                // 32 narrow characters measured together give the baseline width.
                float fNarrow = LibDrawing.GetMaxCharWidth(new string('i', 32), oGraphics, oFont);
                Assert.True(fNarrow > 0);
                // A text of only 3 characters with one W measures more than 32 i's, so the result
                // is not the width of the whole text.
                Assert.True(LibDrawing.GetMaxCharWidth("iWi", oGraphics, oFont) > fNarrow);
                // past 32 characters the text is measured in parts
                Assert.True(LibDrawing.GetMaxCharWidth(new string('i', 32) + "W", oGraphics, oFont) > fNarrow);
                // Empty text gives 0, not an exception.
                Assert.Equal(0, LibDrawing.GetMaxCharWidth("", oGraphics, oFont));
            }

            // A folder named by a fresh Guid keeps these files apart from other runs; the finally
            // block removes it with everything in it.
            string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            try
            {
                string sImage = Path.Combine(sDir, "a.png");
                using (Bitmap oBitmap = new Bitmap(3, 2))
                {
                    // A 3 by 2 PNG saved through GDI+ is the known-good input.
                    oBitmap.Save(sImage, ImageFormat.Png);
                }
                // GetBitmap reads the file back with its size intact.
                using (Bitmap oLoaded = LibDrawing.GetBitmap(sImage))
                {
                    Assert.Equal(new Size(3, 2), oLoaded.Size);
                }
                string sText = Path.Combine(sDir, "a.txt");
                File.WriteAllText(sText, "not an image");
                // A file that exists but holds text, and a path that does not exist, both give
                // null.
                Assert.Null(LibDrawing.GetBitmap(sText));
                Assert.Null(LibDrawing.GetBitmap(sImage + "x"));
            }
            finally
            {
                Directory.Delete(sDir, true);
            }
        }
    }
}
