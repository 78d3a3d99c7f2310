// Stands in for the graph ActiveX control (the trace waveform renderer the wrapper AxGrpVGLdr in 001
// hosts). A plain WinForms control implementing _DGrpVGLdr: it keeps every value the program sets and
// draws the channel data it is handed as lines. Sample buffers come as int addresses (allocated below
// 2 GiB by 003): analog channels hold one Int32 per sample (TraceMemCh1..8), digital channels and their
// glitch marks one byte per sample (TraceMemDg1..16, TraceMemGrg1..16), and TraceRealCont is the
// address of the Int32 sample count.
// Layout: a left margin of 25 label characters plus 5 pixels, a bottom band of one text line for the
// displayed times, a grid of 50 pixel divisions worth GridTime each on X. Sample i lies at
// (i - first visible sample) * 50 * SampleTime / GridTime pixels; AxisXOffset is the time of the left
// edge. An analog value v lies v * ScaleValue / 1000 pixels above the channel's zero line, which sits
// Bias pixels above the middle of the plot; digital channels are 0/1 steps in lanes from the bottom.
// ScrollY scrolls the plot up; YkCursolYDat(B) are y positions in the scrolled plot.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GRPVGLDRLib
{
	[Guid("5c1f3a2e-8d4b-4e6a-9f0c-2b7d6e1a4c93")]
	public partial class GrpVGLdrClass : Control, _DGrpVGLdr
	{
		private const int GridSize = 50;
		private const int LaneHeight = 20;
		private const int LaneHigh = 12;

		private class Channel
		{
			public sbyte Enable, Show, TrgEnable, MemType;
			public float Amplitude = 1;
			public int XShift, Bias, Line, LnBor = 1, WaveType, ConvDivi = 1, ConvMult = 1, Mem, Grg;
			public uint LnCl;
			public string LnName = "", UnitText = "", WaveName = "";
			public float ScaleValue, DataMax, DataMin, CsYDat, CsYDatB, AxisP, AxisN;
		}

		private static int drawPtrs;
		private readonly Channel[] a = new Channel[8];
		private readonly Channel[] d = new Channel[16];
		private readonly List<_DGrpVGLdrEvents> sinks = new List<_DGrpVGLdrEvents>();
		private int axisXOffset;
		private int leftIndex;
		private bool erased = true;

		public GrpVGLdrClass()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			Color[] palette = { Color.Red, Color.Lime, Color.DeepSkyBlue, Color.Yellow, Color.Magenta,
				Color.Cyan, Color.Orange, Color.White };
			for(int i = 0; i < a.Length; i++)
				a[i] = new Channel { LnCl = Ole(palette[i]), WaveType = 0 };
			for(int i = 0; i < d.Length; i++)
				d[i] = new Channel { LnCl = Ole(palette[i % palette.Length]), WaveType = 1 };
			GrpBackColor = Ole(Color.Black);
			AxisColor = Ole(Color.Gray);
			SubXAxisCl = Ole(Color.DimGray);
			SubXAxisLn = 2;
			CursorACl = YkCursolClr = Ole(Color.Yellow);
			CursorBCl = YkCursolClrB = Ole(Color.Cyan);
			TriggerCl = Ole(Color.Red);
			CursorABo = CursorBBo = TriggerBo = AxisBorder = 1;
			XYTxtFontSize = 90;
			XYTxtFont = FontFamily.GenericSansSerif.Name;
			DispStartTime = DispEndTime = FormatTime(0);
			SubDrawPtr = ++drawPtrs;
		}

		public int AxisXOffset
		{
			get { return axisXOffset; }
			set
			{
				axisXOffset = value;
				leftIndex = SampleTime > 0 ? (int)Math.Round(value / SampleTime) : value;
			}
		}

		#region methods of _DGrpVGLdr

		public void FuncGrpDraw(short nMode)
		{
			erased = false;
			Recalc();
			Invalidate();
		}

		public void FuncGrpErase(short nKind)
		{
			erased = true;
			Invalidate();
		}

		public void FuncGrpRealRflash()
		{
			FuncGrpDraw(0);
		}

		// nMode 0: to the first sample, 2: to the last screen, otherwise by nMove samples.
		public void FuncGrpXMove(int nMove, int nMode)
		{
			int count = SampleCount();
			int last = Math.Max(0, count - VisibleSamples(PlotArea(ClientSize)));
			int left = nMode == 0 ? 0 : nMode == 2 ? last : leftIndex + nMove;
			leftIndex = Math.Max(0, Math.Min(left, last));
			axisXOffset = (int)Math.Round(leftIndex * SampleTime);
			FuncGrpDraw(0);
		}

		// Shares the plot height among the shown analog channels above the digital lanes.
		public void FuncGrpYGraphAdjust()
		{
			Rectangle plot = PlotArea(ClientSize);
			int digital = 0, analog = 0, j = 0;
			foreach(Channel ch in d)
				if(Shown(ch)) digital++;
			foreach(Channel ch in a)
				if(Shown(ch)) analog++;
			int band = analog > 0 ? (plot.Height - digital * LaneHeight) / analog : 0;
			foreach(Channel ch in a)
			{
				if(!Shown(ch))
					continue;
				ch.Bias = plot.Height / 2 - (band * j++ + band / 2);
				ch.Amplitude = 1;
			}
			foreach(Channel ch in d)
			{
				ch.Bias = 0;
				ch.Amplitude = 1;
			}
			FuncGrpDraw(1);
		}

		// nCh 1-8: analog channel, 9-24: digital channel.
		public void FuncGrpGraphIchiReset(int nCh)
		{
			Channel ch = nCh >= 1 && nCh <= 8 ? a[nCh - 1] : nCh >= 9 && nCh <= 24 ? d[nCh - 9] : null;
			if(ch == null)
				return;
			ch.XShift = 0;
			ch.Bias = 0;
			ch.Amplitude = 1;
			FuncGrpDraw(1);
		}

		// Writes the picture as a BMP; 0 on success.
		public int FuncGrpSaveTempFile(string fileName)
		{
			try
			{
				Size size = ClientSize.Width > 0 && ClientSize.Height > 0 ? ClientSize
					: new Size(Math.Max(Haba, 1), Math.Max(Takasa, 1));
				using(Bitmap bmp = new Bitmap(size.Width, size.Height))
				{
					using(Graphics g = Graphics.FromImage(bmp))
						Render(g, size);
					bmp.Save(fileName, ImageFormat.Bmp);
				}
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}
		#endregion

		#region events

		internal void Advise(_DGrpVGLdrEvents sink)
		{
			sinks.Add(sink);
		}

		internal void Unadvise(_DGrpVGLdrEvents sink)
		{
			sinks.Remove(sink);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			foreach(_DGrpVGLdrEvents s in sinks.ToArray())
				s.MouseDown(Button(e), Shift(), e.X, e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			foreach(_DGrpVGLdrEvents s in sinks.ToArray())
				s.MouseUp(Button(e), Shift(), e.X, e.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			foreach(_DGrpVGLdrEvents s in sinks.ToArray())
				s.MouseMove(Button(e), Shift(), e.X, e.Y);
		}

		private static short Button(MouseEventArgs e)
		{
			return (short)(((e.Button & MouseButtons.Left) != 0 ? 1 : 0) | ((e.Button & MouseButtons.Right) != 0 ? 2 : 0)
				| ((e.Button & MouseButtons.Middle) != 0 ? 4 : 0));
		}

		private static short Shift()
		{
			Keys m = ModifierKeys;
			return (short)(((m & Keys.Shift) != 0 ? 1 : 0) | ((m & Keys.Control) != 0 ? 2 : 0) | ((m & Keys.Alt) != 0 ? 4 : 0));
		}
		#endregion

		#region geometry and data

		private static uint Ole(Color c)
		{
			return (uint)ColorTranslator.ToOle(c);
		}

		private static bool Shown(Channel ch)
		{
			return ch.Enable != 0 && ch.Show != 0;
		}

		private float FontPoints
		{
			get { return XYTxtFontSize > 0 ? XYTxtFontSize / 10f : 9f; }
		}

		// Text height in pixels at 96 dpi, as a LOGFONT height.
		private int TextHeight
		{
			get { return (int)Math.Round(FontPoints * 96 / 72); }
		}

		private Rectangle PlotArea(Size size)
		{
			int left = Math.Max(TextHeight / 2, 1) * 25 + 5;
			return new Rectangle(left, 0, Math.Max(size.Width - left, 1), Math.Max(size.Height - TextHeight, 1));
		}

		private double PixelsPerSample
		{
			get { return GridTime > 0 && SampleTime > 0 ? GridSize * SampleTime / GridTime : 1; }
		}

		private int VisibleSamples(Rectangle plot)
		{
			return Math.Max(1, (int)(plot.Width / PixelsPerSample));
		}

		private float X(Rectangle plot, int index)
		{
			return (float)(plot.Left + (index - leftIndex) * PixelsPerSample);
		}

		private int SampleCount()
		{
			return TraceRealCont != 0 ? Math.Max(0, Marshal.ReadInt32(new IntPtr(TraceRealCont))) : 0;
		}

		private static int Analog(Channel ch, int index)
		{
			return Marshal.ReadInt32(new IntPtr(ch.Mem), index * 4);
		}

		private static bool High(int address, int index)
		{
			return Marshal.ReadByte(new IntPtr(address), index) != 0;
		}

		// Zero line of an analog channel in the scrolled plot.
		private float ZeroLine(Rectangle plot, Channel ch)
		{
			return plot.Height / 2 - ch.Bias;
		}

		private float ValueY(Rectangle plot, Channel ch, int value)
		{
			return ZeroLine(plot, ch) - value * ch.ScaleValue / 1000f - ScrollY;
		}

		private float ValueAt(Rectangle plot, Channel ch, float y)
		{
			return ch.ScaleValue != 0 ? (ZeroLine(plot, ch) - y) * 1000f / ch.ScaleValue : 0;
		}

		// Baseline of the j-th shown digital channel in the scrolled plot.
		private float Lane(Rectangle plot, Channel ch, int j)
		{
			return plot.Height - 4 - j * LaneHeight - ch.Bias;
		}

		private static string FormatTime(double ms)
		{
			if(Math.Abs(ms) < 1000)
				return ms.ToString("0.###") + "ms";
			if(Math.Abs(ms) < 60000)
				return (ms / 1000).ToString("0.###") + "s";
			return (ms / 60000).ToString("0.###") + "min";
		}

		// Updates what the control reports back: displayed times, data range, axis extents, the values
		// under the Y cursors, and cursor A when it follows the graph.
		private void Recalc()
		{
			Rectangle plot = PlotArea(ClientSize);
			int count = SampleCount();
			int visible = VisibleSamples(plot);
			double start = leftIndex * SampleTime;
			DispStartTime = FormatTime(start);
			DispEndTime = FormatTime(start + (GridTime > 0 ? (double)plot.Width / GridSize * GridTime : visible * SampleTime));
			foreach(Channel ch in a)
			{
				float zero = ZeroLine(plot, ch) - ScrollY;
				ch.AxisP = zero - plot.Top;
				ch.AxisN = zero - plot.Bottom;
				ch.CsYDat = ValueAt(plot, ch, YkCursolYDat);
				ch.CsYDatB = ValueAt(plot, ch, YkCursolYDatB);
				if(ch.Mem == 0 || count == 0)
					continue;
				int max = int.MinValue, min = int.MaxValue;
				for(int i = 0; i < count; i++)
				{
					int v = Analog(ch, i);
					max = Math.Max(max, v);
					min = Math.Min(min, v);
				}
				ch.DataMax = max;
				ch.DataMin = min;
			}
			if(CursolAFollowingGraph != 0)
				CursolXdat = Math.Max(leftIndex, Math.Min(CursolXdat, leftIndex + visible - 1));
		}
		#endregion

		#region drawing

		protected override void OnPaint(PaintEventArgs e)
		{
			Render(e.Graphics, ClientSize);
		}

		private static Pen MakePen(uint color, int width, int style)
		{
			Pen pen = new Pen(ColorTranslator.FromOle((int)color), Math.Max(width, 1));
			switch(style)
			{
				case 1: pen.DashStyle = DashStyle.Dash; break;
				case 2: pen.DashStyle = DashStyle.Dot; break;
				case 3: pen.DashStyle = DashStyle.DashDot; break;
				case 4: pen.DashStyle = DashStyle.DashDotDot; break;
			}
			return pen;
		}

		private void Render(Graphics g, Size size)
		{
			Rectangle plot = PlotArea(size);
			g.Clear(ColorTranslator.FromOle((int)GrpBackColor));
			using(Font font = new Font(string.IsNullOrEmpty(XYTxtFont) ? FontFamily.GenericSansSerif.Name : XYTxtFont,
				FontPoints, GraphicsUnit.Point))
			{
				DrawGrid(g, plot, font);
				DrawLabels(g, plot, font);
			}
			g.SetClip(plot);
			if(!erased)
				DrawData(g, plot);
			DrawCursors(g, plot);
			g.ResetClip();
		}

		private void DrawGrid(Graphics g, Rectangle plot, Font font)
		{
			if(SubXAxisPartValue > 1)
			{
				using(Pen pen = MakePen(SubXAxisCl, SubXAxisBo, SubXAxisLn))
				{
					float step = (float)GridSize / SubXAxisPartValue;
					for(float x = plot.Left + step; x < plot.Right; x += step)
						g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
				}
			}
			using(Pen pen = MakePen(AxisColor, 1, AxisBorder))
			{
				for(int x = plot.Left; x <= plot.Right; x += GridSize)
					g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
				for(int y = plot.Top; y <= plot.Bottom; y += GridSize)
					g.DrawLine(pen, plot.Left, y, plot.Right, y);
				g.DrawRectangle(pen, plot.Left, plot.Top, plot.Width - 1, plot.Height - 1);
			}
			using(Brush brush = new SolidBrush(ColorTranslator.FromOle((int)AxisColor)))
			{
				g.DrawString(DispStartTime, font, brush, plot.Left, plot.Bottom);
				SizeF end = g.MeasureString(DispEndTime ?? "", font);
				g.DrawString(DispEndTime, font, brush, plot.Right - end.Width, plot.Bottom);
			}
		}

		// Names and units of the shown channels down the left margin.
		private void DrawLabels(Graphics g, Rectangle plot, Font font)
		{
			float y = 2;
			foreach(Channel ch in a)
				if(Shown(ch)) y = Label(g, font, ch, ch.LnName + " " + ch.WaveName + " " + ch.UnitText, y);
			foreach(Channel ch in d)
				if(Shown(ch)) y = Label(g, font, ch, ch.LnName + " " + ch.WaveName, y);
		}

		private float Label(Graphics g, Font font, Channel ch, string text, float y)
		{
			using(Brush brush = new SolidBrush(ColorTranslator.FromOle((int)ch.LnCl)))
				g.DrawString(text.Trim(), font, brush, 2, y);
			return y + TextHeight + 2;
		}

		private void DrawData(Graphics g, Rectangle plot)
		{
			int count = SampleCount();
			int from = Math.Min(leftIndex, count);
			int to = Math.Min(count, leftIndex + VisibleSamples(plot) + 2);
			if(to - from < 1)
				return;
			foreach(Channel ch in a)
			{
				if(!Shown(ch) || ch.Mem == 0)
					continue;
				PointF[] points = new PointF[Math.Max(to - from, 2)];
				for(int i = from; i < to; i++)
					points[i - from] = new PointF(X(plot, i) + ch.XShift, ValueY(plot, ch, Analog(ch, i)));
				if(to - from == 1)
					points[1] = new PointF(points[0].X + 1, points[0].Y);
				using(Pen pen = MakePen(ch.LnCl, ch.LnBor, ch.Line))
					g.DrawLines(pen, points);
			}
			int lane = 0;
			foreach(Channel ch in d)
			{
				if(!Shown(ch))
					continue;
				float low = Lane(plot, ch, lane++) - ScrollY;
				if(ch.Mem == 0)
					continue;
				List<PointF> points = new List<PointF>();
				float pps = (float)PixelsPerSample;
				for(int i = from; i < to; i++)
				{
					float x = X(plot, i) + ch.XShift;
					float y = High(ch.Mem, i) ? low - LaneHigh : low;
					points.Add(new PointF(x, y));
					points.Add(new PointF(x + pps, y));
				}
				using(Pen pen = MakePen(ch.LnCl, ch.LnBor, ch.Line))
				{
					g.DrawLines(pen, points.ToArray());
					if(ch.Grg == 0)
						continue;
					for(int i = from; i < to; i++)
					{
						float x = X(plot, i) + ch.XShift;
						if(High(ch.Grg, i))
							g.DrawLine(pen, x, low - LaneHigh - 3, x, low + 3);
					}
				}
			}
		}

		private void DrawCursors(Graphics g, Rectangle plot)
		{
			using(Pen pen = MakePen(TriggerCl, TriggerBo, TriggerLn))
				g.DrawLine(pen, X(plot, TrgPntX), plot.Top, X(plot, TrgPntX), plot.Bottom);
			if(CursolEnable != 0)
				using(Pen pen = MakePen(CursorACl, CursorABo, CursorALn))
					g.DrawLine(pen, X(plot, CursolXdat), plot.Top, X(plot, CursolXdat), plot.Bottom);
			if(CursolEnableB != 0)
				using(Pen pen = MakePen(CursorBCl, CursorBBo, CursorBLn))
					g.DrawLine(pen, X(plot, CursolXdatB), plot.Top, X(plot, CursolXdatB), plot.Bottom);
			if(YkCursolEnable != 0)
				using(Pen pen = MakePen(YkCursolClr, 1, 0))
					g.DrawLine(pen, plot.Left, YkCursolYDat - ScrollY, plot.Right, YkCursolYDat - ScrollY);
			if(YkCursolEnableB != 0)
				using(Pen pen = MakePen(YkCursolClrB, 1, 0))
					g.DrawLine(pen, plot.Left, YkCursolYDatB - ScrollY, plot.Right, YkCursolYDatB - ScrollY);
		}
		#endregion
	}
}
