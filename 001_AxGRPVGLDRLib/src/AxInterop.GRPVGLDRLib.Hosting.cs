/*
 * Hosts an ActiveX graph control in Windows Forms through AxHost and exposes the control's methods
 * and mouse events as .NET members. AxHost calls AttachInterfaces to store the control's
 * _DGrpVGLdr interface in ocx, then calls CreateSink to connect a nested sink object to the
 * control's event interface. DetachSink disconnects that sink when the control is torn down. Each
 * Func method forwards its arguments unchanged to ocx and throws InvalidActiveXStateException
 * while ocx is still null. Control events reach the sink, which wraps their arguments and calls
 * the Raise methods, so subscribers see this wrapper as the sender.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace AxGRPVGLDRLib
{

	public partial class AxGrpVGLdr : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces succeeds; every forwarding method checks it before calling.
		/// </summary>
		private GRPVGLDRLib._DGrpVGLdr ocx;

		private AxGrpVGLdrEventMulticaster eventMulticaster;

		/// <summary>
		/// Kept so that DetachSink can disconnect the same connection that CreateSink made.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		public AxGrpVGLdr() : base("5c1f3a2e-8d4b-4e6a-9f0c-2b7d6e1a4c93")
		{
		}

		/// <summary>
		/// Raised by RaiseOnMouseDownEvent with this wrapper as sender; all three events carry
		/// button, shift, x and y exactly as the control reported them.
		/// </summary>
		public event _DGrpVGLdrEvents_MouseDownEventHandler MouseDownEvent;

		public event _DGrpVGLdrEvents_MouseUpEventHandler MouseUpEvent;

		public event _DGrpVGLdrEvents_MouseMoveEventHandler MouseMoveEvent;

		#region 固有メソッド

		public virtual void FuncGrpDraw(short nMode)
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("FuncGrpDraw", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.FuncGrpDraw(nMode);
		}

		public virtual void FuncGrpErase(short nKind)
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("FuncGrpErase", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.FuncGrpErase(nKind);
		}

		public virtual void FuncGrpXMove(int nMove, int nMode)
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("FuncGrpXMove", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.FuncGrpXMove(nMove, nMode);
		}

		public virtual void FuncGrpRealRflash()
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("FuncGrpRealRflash", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.FuncGrpRealRflash();
		}

		public virtual void FuncGrpYGraphAdjust()
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("FuncGrpYGraphAdjust", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.FuncGrpYGraphAdjust();
		}

		public virtual void FuncGrpGraphIchiReset(int nCh)
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("FuncGrpGraphIchiReset", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.FuncGrpGraphIchiReset(nCh);
		}

		/// <summary>
		/// Returns the control's int result without interpreting it.
		/// </summary>
		public virtual int FuncGrpSaveTempFile(string fileName)
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("FuncGrpSaveTempFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.FuncGrpSaveTempFile(fileName);
		}
		#endregion

		#region コントロールとの接続

		protected override void CreateSink()
		{
			try
			{
				// The sink must exist before the cookie, because the cookie registers it on ocx;
				// this step also depends on AttachInterfaces having run first.
				this.eventMulticaster = new AxGrpVGLdrEventMulticaster(this);
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(GRPVGLDRLib._DGrpVGLdrEvents));
			}
			catch(Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				this.cookie.Disconnect();
			}
			catch(Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				// If the cast throws, ocx stays null and later method calls raise
				// InvalidActiveXStateException.
				this.ocx = ((GRPVGLDRLib._DGrpVGLdr)(this.GetOcx()));
			}
			catch(Exception)
			{
			}
		}

		internal void RaiseOnMouseDownEvent(object sender, _DGrpVGLdrEvents_MouseDownEvent e)
		{
			// A null delegate means there are no subscribers, so nothing is raised.
			if(this.MouseDownEvent != null)
				this.MouseDownEvent(sender, e);
		}

		internal void RaiseOnMouseUpEvent(object sender, _DGrpVGLdrEvents_MouseUpEvent e)
		{
			if(this.MouseUpEvent != null)
				this.MouseUpEvent(sender, e);
		}

		internal void RaiseOnMouseMoveEvent(object sender, _DGrpVGLdrEvents_MouseMoveEvent e)
		{
			if(this.MouseMoveEvent != null)
				this.MouseMoveEvent(sender, e);
		}

		// コントロールのイベントを受けてラッパーのイベントとして通知するシンク
		public class AxGrpVGLdrEventMulticaster : GRPVGLDRLib._DGrpVGLdrEvents
		{
			private AxGrpVGLdr parent;

			public AxGrpVGLdrEventMulticaster(AxGrpVGLdr parent)
			{
				this.parent = parent;
			}

			public virtual void MouseDown(short button, short shift, int x, int y)
			{
				_DGrpVGLdrEvents_MouseDownEvent mousedownEvent = new _DGrpVGLdrEvents_MouseDownEvent(button, shift, x, y);
				this.parent.RaiseOnMouseDownEvent(this.parent, mousedownEvent);
			}

			public virtual void MouseUp(short button, short shift, int x, int y)
			{
				_DGrpVGLdrEvents_MouseUpEvent mouseupEvent = new _DGrpVGLdrEvents_MouseUpEvent(button, shift, x, y);
				this.parent.RaiseOnMouseUpEvent(this.parent, mouseupEvent);
			}

			public virtual void MouseMove(short button, short shift, int x, int y)
			{
				_DGrpVGLdrEvents_MouseMoveEvent mousemoveEvent = new _DGrpVGLdrEvents_MouseMoveEvent(button, shift, x, y);
				this.parent.RaiseOnMouseMoveEvent(this.parent, mousemoveEvent);
			}
		}
		#endregion
	}
}
