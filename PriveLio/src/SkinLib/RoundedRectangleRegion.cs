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
            GraphicsPath m_Path = new GraphicsPath();
            try
            {
                if (BaseRect.Width > BaseRect.Height)
                {
                    var ArcRect = BaseRect.Height;
                    RectangleF RectangleTo = (new RectangleF(BaseRect.Location,
                        new SizeF(ArcRect, ArcRect)));

                    // arc at the left hand side
                    m_Path.AddArc(RectangleTo, 90, 180);

                    // arc at the right hand side
                    RectangleTo.X = BaseRect.Right - ArcRect;
                    m_Path.AddArc(RectangleTo, 270, 180);
                }
                else if (BaseRect.Height > BaseRect.Width)
                {
                    var ArcRect = BaseRect.Width;
                    RectangleF RectangleTo = (new RectangleF(BaseRect.Location,
                        new SizeF(ArcRect, ArcRect)));

                    // arc at the top
                    m_Path.AddArc(RectangleTo, 180, 180);

                    // arc at the bottom
                    RectangleTo.Y = BaseRect.Bottom - ArcRect;
                    m_Path.AddArc(RectangleTo, 0, 180);
                }
                else
                {
                    // this will create a circle
                    m_Path.AddEllipse(BaseRect);
                }
            }
            catch (Exception excError)
            {
                string err = excError.Message;
                m_Path.AddEllipse(BaseRect);
            }
            finally
            {
                m_Path.CloseFigure();
            }

            using (m_Path)
            {
                return new Region(m_Path);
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
            GraphicsPath m_Path = (new GraphicsPath());
            m_Path.AddArc(TheRect, 180, 90);

            // CW from top left
            TheRect.X = BaseRect.Right - Diameter;
            m_Path.AddArc(TheRect, 270, 90);
            // CW from top right

            TheRect.Y = BaseRect.Bottom - Diameter;
            m_Path.AddArc(TheRect, 0, 90);
            // CW from bottom right

            TheRect.X = BaseRect.Left;
            m_Path.AddArc(TheRect, 90, 90);
            // CW from bottom left

            m_Path.CloseFigure();
            using (m_Path)
            {
                return new System.Drawing.Region(m_Path);
            }
        }
    }
}
