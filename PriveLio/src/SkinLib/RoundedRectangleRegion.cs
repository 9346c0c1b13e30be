using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PriveLio.SkinLib
{
    public class RoundedRectangleRegion : RegionShape
    {

        /// <summary>
        /// Creates a capsule shaped GraphicsPath, aligned to the greater side of BaseRect.
        /// </summary>
        /// <param name="BaseRect">RectangleF to base the shape on</param>
        /// <returns>GraphicsPath</returns>
        public System.Drawing.Region GetCapsule(RectangleF BaseRect)
        {
            GraphicsPath oPath = new GraphicsPath();
            try
            {
                if (BaseRect.Width > BaseRect.Height)
                {
                    var ArcSize = BaseRect.Height;
                    RectangleF RectangleTo = (new RectangleF(BaseRect.Location,
                        new SizeF(ArcSize, ArcSize)));

                    // arc at the left hand side
                    oPath.AddArc(RectangleTo, 90, 180);

                    // arc at the right hand side
                    RectangleTo.X = BaseRect.Right - ArcSize;
                    oPath.AddArc(RectangleTo, 270, 180);
                }
                else if (BaseRect.Height > BaseRect.Width)
                {
                    var ArcSize = BaseRect.Width;
                    RectangleF RectangleTo = (new RectangleF(BaseRect.Location,
                        new SizeF(ArcSize, ArcSize)));

                    // arc at the top
                    oPath.AddArc(RectangleTo, 180, 180);

                    // arc at the bottom
                    RectangleTo.Y = BaseRect.Bottom - ArcSize;
                    oPath.AddArc(RectangleTo, 0, 180);
                }
                else
                {
                    // this will create a circle
                    oPath.AddEllipse(BaseRect);
                }
            }
            catch (Exception)
            {
                oPath.AddEllipse(BaseRect);
            }
            finally
            {
                oPath.CloseFigure();
            }

            using (oPath)
            {
                return new Region(oPath);
            }

        }

        /// <summary>
        /// Creates a rounded rectangle the radius of which is the specified
        /// amount of pixels.
        /// </summary>
        /// <param name="BaseRect">RectangleF to base the shape on</param>
        /// <param name="Radius">Radius of corners, in pixels</param>
        /// <returns>A region in the shape of a rounded rectangle</returns>
        public System.Drawing.Region GetRoundedRect(RectangleF BaseRect, int Radius)
        {
            if (Radius <= 0)
            {
                // retrun a rectangle shaped region
                return new System.Drawing.Region(BaseRect);
            }

            if (Radius >= (Math.Min(BaseRect.Width, BaseRect.Height)) / 2.0)
            {
                // return a capsule
                return GetCapsule(BaseRect);
            }

            // create a rounded rectangle shaped GraphicsPath

            float Diameter = (Radius + Radius);
            RectangleF TheRect = new RectangleF(BaseRect.Location, new SizeF(Diameter, Diameter));
            GraphicsPath oPath = new GraphicsPath();
            oPath.AddArc(TheRect, 180, 90);

            // CW from top left
            TheRect.X = BaseRect.Right - Diameter;
            oPath.AddArc(TheRect, 270, 90);
            // CW from top right

            TheRect.Y = BaseRect.Bottom - Diameter;
            oPath.AddArc(TheRect, 0, 90);
            // CW from bottom right

            TheRect.X = BaseRect.Left;
            oPath.AddArc(TheRect, 90, 90);
            // CW from bottom left

            oPath.CloseFigure();
            using (oPath)
            {
                return new System.Drawing.Region(oPath);
            }
        }
    }
}
