// Stands in for the event types of the graph ActiveX control's wrapper (aximp output): the mouse event
// arguments and handlers the wrapper AxGrpVGLdr raises, in the wrapper's namespace as its callers name them.
namespace AxGRPVGLDRLib
{
	public delegate void _DGrpVGLdrEvents_MouseDownEventHandler(object sender, _DGrpVGLdrEvents_MouseDownEvent e);

	public class _DGrpVGLdrEvents_MouseDownEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;

		public _DGrpVGLdrEvents_MouseDownEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DGrpVGLdrEvents_MouseUpEventHandler(object sender, _DGrpVGLdrEvents_MouseUpEvent e);

	public class _DGrpVGLdrEvents_MouseUpEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;

		public _DGrpVGLdrEvents_MouseUpEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DGrpVGLdrEvents_MouseMoveEventHandler(object sender, _DGrpVGLdrEvents_MouseMoveEvent e);

	public class _DGrpVGLdrEvents_MouseMoveEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;

		public _DGrpVGLdrEvents_MouseMoveEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}
}
