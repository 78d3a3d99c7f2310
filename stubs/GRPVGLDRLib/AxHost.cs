// Stands in for System.Windows.Forms.AxHost as the wrapper AxGrpVGLdr in 001 uses it. Mono's AxHost
// cannot host a control (its CreateHandle throws NotSupportedException off Windows), so this class,
// in the wrapper's own namespace, is what the wrapper's `: AxHost` binds to. It creates the control
// named by the CLSID (a class of this assembly carrying that Guid), hosts it as a child filling the
// host, and gives the wrapper what it calls: GetOcx, AttachInterfaces, CreateSink, DetachSink, the OLE
// colour conversions, ActiveXInvokeKind, InvalidActiveXStateException, ConnectionPointCookie, OcxState
// and ISupportInitialize.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxGRPVGLDRLib
{
	public abstract class AxHost : Control, ISupportInitialize
	{
		public enum ActiveXInvokeKind
		{
			MethodInvoke,
			PropertyGet,
			PropertySet
		}

		public class InvalidActiveXStateException : Exception
		{
			private readonly string name;
			private readonly ActiveXInvokeKind kind;

			public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
			{
				this.name = name;
				this.kind = kind;
			}

			public override string Message
			{
				get { return "The control is not created yet: " + kind + " of " + name + "."; }
			}
		}

		// Connects an event sink to the control, as a COM connection point does.
		public class ConnectionPointCookie
		{
			private GRPVGLDRLib.GrpVGLdrClass source;
			private GRPVGLDRLib._DGrpVGLdrEvents sink;

			public ConnectionPointCookie(object source, object sink, Type eventInterface)
			{
				this.source = source as GRPVGLDRLib.GrpVGLdrClass;
				this.sink = sink as GRPVGLDRLib._DGrpVGLdrEvents;
				if(this.source == null || this.sink == null || !eventInterface.IsInstanceOfType(sink))
					throw new InvalidCastException("No connection point for " + eventInterface.Name + ".");
				this.source.Advise(this.sink);
			}

			public void Disconnect()
			{
				if(source != null)
					source.Unadvise(sink);
				source = null;
			}
		}

		private readonly Guid clsid;
		private object instance;
		private bool initializing;

		protected AxHost(string clsid)
		{
			this.clsid = new Guid(clsid);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public System.Windows.Forms.AxHost.State OcxState { get; set; }

		public object GetOcx()
		{
			return instance;
		}

		protected virtual void AttachInterfaces()
		{
		}

		protected virtual void CreateSink()
		{
		}

		protected virtual void DetachSink()
		{
		}

		protected static Color GetColorFromOleColor(uint color)
		{
			return ColorTranslator.FromOle((int)color);
		}

		protected static uint GetOleColorFromColor(Color color)
		{
			return (uint)ColorTranslator.ToOle(color);
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			if(Parent != null)
				CreateInstance();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if(!initializing)
				CreateInstance();
		}

		// Creates the control once, lets the wrapper take its interface and connect its sink, and
		// shows it as a child of the host.
		private void CreateInstance()
		{
			if(instance != null)
				return;
			Type type = null;
			foreach(Type t in typeof(AxHost).Assembly.GetTypes())
			{
				if(t.IsClass && !t.IsAbstract && t.GUID == clsid && typeof(Control).IsAssignableFrom(t))
					type = t;
			}
			if(type == null)
				throw new System.Runtime.InteropServices.COMException("Class not registered: {" + clsid + "}", unchecked((int)0x80040154));
			Control control = (Control)Activator.CreateInstance(type);
			instance = control;
			AttachInterfaces();
			CreateSink();
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && instance != null)
			{
				DetachSink();
				((Control)instance).Dispose();
				instance = null;
			}
			base.Dispose(disposing);
		}
	}
}
