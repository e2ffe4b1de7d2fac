/*
 * Draws rectangle outlines, filled rectangles, a square grid and composition guide lines through
 * GDI on the device context of a GDI+ Graphics. Each public method takes the HDC with GetHdc,
 * creates a pen (and for the filled variant a brush), sets a raster mode with SetROP2, selects the
 * new objects while keeping the ones they replace, draws, reselects the replaced objects, deletes
 * the created ones and returns the HDC with ReleaseHdc. The XOR methods combine lines with the
 * pixels beneath instead of overwriting them; the colored methods copy over them. Colors reach GDI
 * as integers built by RGB.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace oblaria
{
	public class RubberbandRectangle
	{
		#region DLL Imports
		[DllImport("gdi32.dll")]
		static extern int SetROP2(IntPtr hdc, int enDrawMode);
		[DllImport("gdi32.dll")]
		static extern IntPtr CreatePen(PenStyles enPenStyle, int nWidth, int crColor);
		[DllImport("gdi32.dll")]
		static extern IntPtr CreateSolidBrush(int crColor);

		[DllImport("gdi32.dll")]
		static extern bool DeleteObject(IntPtr hObject);
		[DllImport("gdi32.dll")]
		static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);
		[DllImport("gdi32.dll")]
		static extern void Rectangle(IntPtr hdc, int X1, int Y1, int X2, int Y2);
		[DllImport("gdi32.dll")]
		static extern IntPtr GetStockObject(int brStyle);
		[DllImport("gdi32.dll")]
		static extern void LineTo(IntPtr hdc, int X, int Y);
		[DllImport("gdi32.dll")]
		static extern void MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint);
		#endregion //DLL Imports

		#region GDI constants
		/// <summary>
		/// Stock-object index passed to GetStockObject for the outline methods, so Rectangle paints
		/// only the border and leaves the interior untouched; stock objects are never passed to
		/// DeleteObject here.
		/// </summary>
		int NULL_BRUSH = 5;
		int R2_XORPEN = 7;
		int BLACK_PEN = 0;
		const int R2_XOR = 10;
		const int R2_COPYPEN = 13;
		#endregion //GDI constants

		#region Member Variables
		/// <summary>
		/// Pen style read by DrawBLACKRectangle, DrawXORRectangle and DrawXORRectangleWithSize; a
		/// change through PenStyle takes effect on their next call.
		/// </summary>
		PenStyles penStyle;
		PenStyles penStyle2;
		#endregion //Member Variables

		public RubberbandRectangle()
		{
			penStyle = PenStyles.PS_SOLID;
			penStyle2 = PenStyles.PS_DASH;
		}

		/// <summary>
		/// Member Property that specifies the Pen Style
		/// </summary>
		public PenStyles PenStyle { get { return penStyle; } set { penStyle = value; } }

		/// <summary>
		/// Function to Draw a Rectangle
		/// </summary>
		public void DrawBLACK2Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			// While the HDC is held the Graphics object cannot do its own drawing, so the HDC is
			// released at the end of the method.
			IntPtr hdc = grp.GetHdc();

			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_DOT, 1, 4);

			SetROP2(hdc, BLACK_PEN);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			// SelectObject returns the object it replaces; keeping hOldPen and hOldBrush lets the
			// DC be put back exactly as it was found.
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			// The previous brush and pen are reselected first so that hPen is no longer selected
			// into the DC when DeleteObject runs.
			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawBLACKRectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();

			IntPtr hPen;

			// BLACK_PEN is passed as the color here, and a color value of 0 is black.
			hPen = CreatePen(penStyle, 1, BLACK_PEN);

			SetROP2(hdc, BLACK_PEN);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawGrey3Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();
			IntPtr hPen;

			// RGB(128, 128, 128) packs to 0x808080; R2_COPYPEN makes the outline overwrite the
			// pixels beneath.
			hPen = CreatePen(PenStyles.PS_SOLID, 1, RGB(128, 128, 128));

			SetROP2(hdc, R2_COPYPEN);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawRed3Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();
			IntPtr hPen;

			// RGB(255, 50, 50) packs to 255 | 50 << 8 | 50 << 16 = 3289855, red in the low byte.
			hPen = CreatePen(PenStyles.PS_SOLID, 1, RGB(255, 50, 50));

			SetROP2(hdc, R2_COPYPEN);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawBlack3Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();
			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_SOLID, 1, RGB(0, 0, 0));
			SetROP2(hdc, R2_COPYPEN);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawWhite3Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();
			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_SOLID, 1, RGB(255, 255, 255));
			SetROP2(hdc, R2_COPYPEN);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawFill3Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2, int R, int G, int B)
		{
			IntPtr hdc = grp.GetHdc();
			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_SOLID, 1, RGB(R, G, B));

			// Pen and brush share one color, so border and interior come out as a single solid
			// block; this brush takes the place of the stock null brush used by the outline
			// methods.
			IntPtr hBrush = CreateSolidBrush(RGB(R, G, B));
			SetROP2(hdc, R2_COPYPEN);

			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, hBrush);
			Rectangle(hdc, X1, Y1, X2, Y2);
			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);
			DeleteObject(hPen);
			// Two objects were created here, so both are deleted once the originals are back in
			// the DC.
			DeleteObject(hBrush);
			grp.ReleaseHdc(hdc);
		}
		public void Draw_RED_Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();
			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_SOLID, 1, RGB(255, 120, 100));
			SetROP2(hdc, R2_COPYPEN);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));
			Rectangle(hdc, X1, Y1, X2, Y2);
			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);
			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}

		/// <summary>
		/// Function to Draw a Rectangle
		/// </summary>
		public void DrawXOR2Rectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();

			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_SOLID, 1, 4);

			// The R2_XOR raster mode makes each outline pixel combine with the pixel already on
			// the surface rather than replace it.
			SetROP2(hdc, R2_XOR);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawXORRectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();

			IntPtr hPen;

			hPen = CreatePen(penStyle, 1, BLACK_PEN);

			SetROP2(hdc, R2_XOR);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawXORDashLineGrid(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hdc = grp.GetHdc();

			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_DOT, 1, BLACK_PEN);

			SetROP2(hdc, R2_XOR);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			IntPtr ip;
			ip = new IntPtr();

			int Otherxvalue, Otheryvalue;

			// Lines are spaced 40 pixels apart from 0 while below X2 or Y2 and span 0 to Y2 or X2;
			// X2 = 100 gives vertical lines at 0, 40 and 80 before xoffset is added.
			int offset = 40;
			Otherxvalue = X2 - (int)(((float)X2 / offset) * offset);
			Otheryvalue = Y2 - (int)(((float)Y2 / offset) * offset);

			// Half of Otherxvalue and Otheryvalue shifts every vertical and horizontal line by the
			// same amount.
			int xoffset = Otherxvalue / 2;
			int yoffset = Otheryvalue / 2;

			for (int i = 0; i < X2; i += (offset))
			{
				// ip is a zero IntPtr, so MoveToEx does not report the previous position.
				MoveToEx(hdc, i + xoffset, 0, ip);
				LineTo(hdc, i + xoffset, Y2);
			}
			for (int i = 0; i < Y2; i += (offset))
			{
				MoveToEx(hdc, 0, i + yoffset, ip);
				LineTo(hdc, X2, i + yoffset);
			}

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		/// <summary>
		/// Draws the selection border with a solid pen, then overlays with a dotted pen any mix of
		/// golden-section lines, golden-triangle lines and thirds lines inside selrect, all in the
		/// R2_XOR mode.
		/// </summary>
		public void DrawXORDashLineGrid2(Graphics grp, Rectangle selrect, bool boolGoldenSections, bool boolGoldenTriangles, bool boolRuleOfThirds, bool boolFlip)
		{
			IntPtr hdc = grp.GetHdc();

			IntPtr hPen;

			hPen = CreatePen(PenStyles.PS_SOLID, 1, BLACK_PEN);

			SetROP2(hdc, R2_XOR);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, selrect.X, selrect.Y, selrect.X + selrect.Width, selrect.Y + selrect.Height);

			// The original pen goes back before the dotted pen is selected, so hOldTmp2 receives
			// the original pen and reselecting it at the end leaves the DC as found.
			SelectObject(hdc, hOldPen);

			IntPtr hDotPen = CreatePen(PenStyles.PS_DOT, 1, BLACK_PEN);
			IntPtr hOldTmp2 = SelectObject(hdc, hDotPen);

			IntPtr ip;

			ip = new IntPtr();

			double dblGoldenRatio = 1.6180339;

			// With a width of 1000, xVertLeft is (int)(1000 / 1.6180339) = 618, so lines fall at X
			// + 618 and X + 1000 - 618 = X + 382, mirrored about the centre; heights follow the
			// same rule.
			int xVertLeft = (int)(selrect.Width / dblGoldenRatio);
			int xVertLeftNext = selrect.X + xVertLeft;

			int xVertRight = selrect.X + selrect.Width - xVertLeft;

			int yHorUp = (int)(selrect.Height / dblGoldenRatio);
			int yHorUpNext = (int)selrect.Y + yHorUp;

			int yHorDown = (int)(selrect.Y + selrect.Height - yHorUp);

			if (boolGoldenSections)
			{
				MoveToEx(hdc, xVertLeftNext, selrect.Y, ip);
				LineTo(hdc, xVertLeftNext, (int)selrect.Y + selrect.Height);

				MoveToEx(hdc, xVertRight, selrect.Y, ip);
				LineTo(hdc, xVertRight, (int)selrect.Y + selrect.Height);

				MoveToEx(hdc, selrect.X, yHorUpNext, ip);
				LineTo(hdc, (int)selrect.X + selrect.Width, yHorUpNext);

				MoveToEx(hdc, selrect.X, yHorDown, ip);
				LineTo(hdc, (int)selrect.X + selrect.Width, yHorDown);
			}
			if (boolGoldenTriangles)
			{
				// Each layout draws one full diagonal plus two lines from the remaining corners to
				// points on the far horizontal edge, xVertLeft in from the left or right side;
				// boolFlip picks which diagonal is used.
				if (boolFlip)
				{
					MoveToEx(hdc, selrect.X, selrect.Y, ip);
					LineTo(hdc, (int)selrect.X + selrect.Width, (int)selrect.Y + selrect.Height);

					MoveToEx(hdc, selrect.X, (int)selrect.Y + selrect.Height, ip);
					LineTo(hdc, selrect.X + xVertLeft, selrect.Y);

					MoveToEx(hdc, (int)selrect.X + selrect.Width, selrect.Y, ip);
					LineTo(hdc, (int)selrect.X + selrect.Width - xVertLeft, (int)selrect.Y + selrect.Height);
				}
				else
				{
					MoveToEx(hdc, selrect.X, (int)selrect.Y + selrect.Height, ip);
					LineTo(hdc, (int)selrect.X + selrect.Width, selrect.Y);

					MoveToEx(hdc, selrect.X, selrect.Y, ip);
					LineTo(hdc, selrect.X + xVertLeft, (int)selrect.Y + selrect.Height);

					MoveToEx(hdc, (int)selrect.X + selrect.Width - xVertLeft, selrect.Y, ip);
					LineTo(hdc, (int)selrect.X + selrect.Width, (int)selrect.Y + selrect.Height);
				}
			}
			if (boolRuleOfThirds)
			{
				// Reuses the golden-section variables with a divisor of 1.5: width 1000 gives
				// xVertLeft = 666, so lines land at X + 666 and X + 334. Golden sections and
				// triangles are drawn before this reassignment, so they keep the golden ratio.
				dblGoldenRatio = 1.5;
				xVertLeft = (int)(selrect.Width / dblGoldenRatio);
				xVertLeftNext = selrect.X + xVertLeft;

				xVertRight = selrect.X + selrect.Width - xVertLeft;

				yHorUp = (int)(selrect.Height / dblGoldenRatio);
				yHorUpNext = (int)selrect.Y + yHorUp;

				yHorDown = (int)(selrect.Y + selrect.Height - yHorUp);

				MoveToEx(hdc, xVertLeftNext, selrect.Y, ip);
				LineTo(hdc, xVertLeftNext, (int)selrect.Y + selrect.Height);

				MoveToEx(hdc, xVertRight, selrect.Y, ip);
				LineTo(hdc, xVertRight, (int)selrect.Y + selrect.Height);

				MoveToEx(hdc, selrect.X, yHorUpNext, ip);
				LineTo(hdc, (int)selrect.X + selrect.Width, yHorUpNext);

				MoveToEx(hdc, selrect.X, yHorDown, ip);
				LineTo(hdc, (int)selrect.X + selrect.Width, yHorDown);
			}
			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldTmp2);

			// Both pens are deselected by now, so both can be deleted.
			DeleteObject(hPen);
			DeleteObject(hDotPen);
			grp.ReleaseHdc(hdc);
		}
		public void DrawXORRectangleWithSize(Graphics grp, int X1, int Y1, int X2, int Y2, int sizeofPen)
		{
			IntPtr hdc = grp.GetHdc();

			IntPtr hPen;

			// sizeofPen becomes the pen width, so the outline thickness follows the caller.
			hPen = CreatePen(penStyle, sizeofPen, BLACK_PEN);

			SetROP2(hdc, R2_XOR);
			IntPtr hOldPen = SelectObject(hdc, hPen);
			IntPtr hOldBrush = SelectObject(hdc, GetStockObject(NULL_BRUSH));

			Rectangle(hdc, X1, Y1, X2, Y2);

			SelectObject(hdc, hOldBrush);
			SelectObject(hdc, hOldPen);

			DeleteObject(hPen);
			grp.ReleaseHdc(hdc);
		}
		/// <summary>
		/// Packs red into the low byte, green into the next and blue into the third. Inputs are not
		/// masked, so a component above 255 spills into the neighbouring byte: R = 256 reads as
		/// green 1.
		/// </summary>
		private static int RGB(int R, int G, int B)
		{
			return R | (G << 8) | (B << 16);
		}
	}
}
