/*
 * A Control whose BorderStyle is applied through the window styles in CreateParams: setting it
 * recreates the handle so the new styles take effect. FixedSingle adds WS_BORDER, Fixed3D adds the
 * static-edge extended style, and None adds neither.
 */
using System.Windows.Forms;

namespace PriveLio.SkinLib
{
	public class ControlEx : Control
	{ 
		// constant for the ExStyle providing borders
		private const int WS_BORDER			= 0x800000;
		private const int WS_EX_STATICEDGE	= 0x0020000;

		private BorderStyle	_borderStyle = BorderStyle.None;
		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set 
			{ 
				_borderStyle = value;
				RecreateHandle();	// wm_style will not do this
				Invalidate();
			}
		}

		protected override CreateParams CreateParams
		{

			get
			{
				CreateParams rv = base.CreateParams;

				// set border
				switch(_borderStyle)
				{
					case BorderStyle.FixedSingle:		rv.Style	|= WS_BORDER; break;
					case BorderStyle.Fixed3D:			rv.ExStyle	|= WS_EX_STATICEDGE; break;
				}
 
				return rv;
			}
		}
	}
}
