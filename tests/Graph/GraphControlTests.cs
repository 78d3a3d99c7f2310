using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxGRPVGLDRLib;
using Xunit;

public class GraphControlTests
{
    [DllImport("libc")]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
    [DllImport("libc")]
    private static extern int munmap(IntPtr addr, UIntPtr length);

    // The trace buffers the program hands over are int addresses below 2 GiB.
    private static int LowBuffer(int size)
    {
        for (long hint = 0x30000000; hint < 0x70000000; hint += 0x1000000)
        {
            IntPtr p = mmap(new IntPtr(hint), new UIntPtr((uint)size), 3, 0x22, -1, IntPtr.Zero);
            if (p.ToInt64() > 0 && p.ToInt64() < 0x7FFFFFFF)
                return (int)p.ToInt64();
            munmap(p, new UIntPtr((uint)size));
        }
        throw new OutOfMemoryException("no buffer below 2 GiB");
    }

    private static int CountColour(Bitmap bmp, Color colour, int top, int bottom)
    {
        int n = 0;
        for (int y = Math.Max(top, 0); y <= Math.Min(bottom, bmp.Height - 1); y++)
            for (int x = 0; x < bmp.Width; x++)
                if (bmp.GetPixel(x, y).ToArgb() == colour.ToArgb()) n++;
        return n;
    }

    [Fact]
    public void ShowsTraceDataSetThroughTheWrapper()
    {
        using (Form form = new Form { ClientSize = new Size(800, 412) })
        {
            AxGrpVGLdr graph = new AxGrpVGLdr { Dock = DockStyle.Fill };
            ((ISupportInitialize)graph).BeginInit();
            form.Controls.Add(graph);
            ((ISupportInitialize)graph).EndInit();
            form.Show();
            Application.DoEvents();

            // 100 samples: analog channel 1 flat at 500, digital channel 1 toggling every 10.
            int mem = LowBuffer(4096), analog = mem + 64, digital = mem + 1024;
            Marshal.WriteInt32(new IntPtr(mem), 100);
            for (int i = 0; i < 100; i++)
            {
                Marshal.WriteInt32(new IntPtr(analog), i * 4, 500);
                Marshal.WriteByte(new IntPtr(digital), i, (byte)(i / 10 % 2));
            }
            graph.TraceRealCont = mem;
            graph.TraceMemCh1 = analog;
            graph.TraceMemDg1 = digital;
            graph.ACh1Enable = graph.AchY1Show = graph.DCh1Enable = graph.DchY1Show = 1;
            graph.AchY1LnCl = Color.Lime;
            graph.AchY1ScaleValue = 100;    // 500 lies 50 pixels above the zero line
            graph.SampleTime = 1;
            graph.GridTime = 10;            // 5 pixels a sample
            graph.CursolEnable = 1;
            graph.CursolXdat = 30;
            graph.CursorACl = Color.Yellow;
            graph.FuncGrpDraw(0);

            Assert.Equal(analog, graph.TraceMemCh1);
            Assert.Equal(100f, graph.AchY1ScaleValue);
            Assert.Equal(30, graph.CursolXdat);
            Assert.Equal(Color.Lime.ToArgb(), graph.AchY1LnCl.ToArgb());
            Assert.Equal(500f, graph.Ch1DataMax);

            // Plot height 400 (one 12 pixel text line below): zero line at 200, the trace at 150.
            string file = Path.Combine(Path.GetTempPath(), "graph-test.bmp");
            Assert.Equal(0, graph.FuncGrpSaveTempFile(file));
            using (Bitmap bmp = new Bitmap(file))
            {
                Assert.Equal(graph.Width, bmp.Width);
                Assert.True(CountColour(bmp, Color.Lime, 149, 151) >= 400);
                Assert.True(CountColour(bmp, Color.Yellow, 0, 399) >= 300);
            }

            // Erased, the picture keeps the cursor but not the trace.
            graph.FuncGrpErase(0);
            Assert.Equal(0, graph.FuncGrpSaveTempFile(file));
            using (Bitmap bmp = new Bitmap(file))
                Assert.Equal(0, CountColour(bmp, Color.Lime, 149, 151));
            File.Delete(file);
        }
    }
}
