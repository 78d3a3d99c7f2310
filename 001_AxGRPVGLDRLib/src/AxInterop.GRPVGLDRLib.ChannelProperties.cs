/*
 * Exposes the settings of a hosted ActiveX control as .NET properties on the AxGrpVGLdr wrapper,
 * where each getter and setter forwards directly to the same-named member of the ocx field. Every
 * accessor checks ocx before touching it. If ocx is null, the accessor throws
 * AxHost.InvalidActiveXStateException naming the property and whether a get or a set was
 * attempted, so values can only be read or written while ocx holds a reference. Color-typed
 * members convert between System.Drawing.Color and the unsigned OLE color the control holds, and
 * all other types pass through unchanged. The members are grouped by channel with consecutive
 * DispId values from 398 to 844. All of them are hidden from designer code serialization, so their
 * values have to be set from code at run time.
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
        #region 固有プロパティ

		/// <summary>
		/// ACh1Enable opens the ACh1 group, which runs from DispId 398 to 413. It is an sbyte, so
		/// code holding a bool has to convert it before assigning. Because the member is virtual, a
		/// derived wrapper can override it to intercept the forward. Hidden serialization means a
		/// value entered in the designer is not written into generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(398)]
		public virtual sbyte ACh1Enable
		{
			// The null test runs before ocx is dereferenced, so a read with no control reference
			// fails with an exception that names ACh1Enable and PropertyGet rather than a bare
			// NullReferenceException.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh1Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh1Enable; }
			// A rejected set throws before anything reaches the control. An accepted set passes
			// the value through with no range check of its own, which holds for every setter in
			// this file.
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh1Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh1Enable = value; }
		}

		/// <summary>
		/// DispId 399. An unchecked cast from a wider integer wraps silently, so (sbyte)200 arrives
		/// here as -56. Callers should keep values within -128 to 127.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(399)]
		public virtual sbyte ACh1TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh1TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh1TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh1TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh1TraceMemType = value; }
		}

		/// <summary>
		/// DispId 400. AchX1Shift is the only X-prefixed member of the ACh1 group, and the int is
		/// forwarded to the control unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(400)]
		public virtual int AchX1Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX1Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX1Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX1Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX1Shift = value; }
		}

		/// <summary>
		/// DispId 401. The value is single precision, so assigning 0.1 from a double needs a cast
		/// or an f suffix, and the control then receives 0.100000001 rather than an exact tenth.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(401)]
		public virtual float AchY1Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1Amplitude = value; }
		}

		/// <summary>
		/// DispId 402. The value is an int, so unlike AchY1Amplitude it holds no fraction, and a
		/// caller's cast from double truncates 2.7 to 2.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(402)]
		public virtual int AchY1Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1Bias = value; }
		}

		/// <summary>
		/// DispId 403. The int is forwarded as given, and AchY1LnBor and AchY1LnCl follow it at the
		/// next two DispIds.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(403)]
		public virtual int AchY1Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1Line = value; }
		}

		/// <summary>
		/// DispId 404. The wrapper adds no bounds, so any value from int.MinValue to int.MaxValue
		/// reaches the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(404)]
		public virtual int AchY1LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1LnBor = value; }
		}

		/// <summary>
		/// DispId 405. ComAliasName records the COM-side type as a 32-bit unsigned OLE color, while
		/// .NET callers see a System.Drawing.Color that both accessors convert.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(405), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY1LnCl
		{
			// The stored value is read as blue, green and red bytes from high to low, so a stored
			// 0x000000FF comes back as a Color with red 255, green 0, blue 0 and alpha 255.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY1LnCl); }
			// The OLE form keeps only red, green and blue, so Color.FromArgb(128, 0, 0, 255) is
			// stored as 0x00FF0000. Reading it back gives an opaque blue, which means transparency
			// does not survive a round trip.
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 406. Like Amplitude, this is a float, so a value such as 16777217 is rounded to
		/// 16777216 before the control sees it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(406)]
		public virtual float AchY1ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1ScaleValue = value; }
		}

		/// <summary>
		/// DispId 407. The sbyte is returned exactly as the control reports it, and this wrapper
		/// does not convert it to a bool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(407)]
		public virtual sbyte AchY1Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1Show = value; }
		}

		/// <summary>
		/// DispId 408. The wrapper defines no meaning for particular sbyte values here, so any
		/// comparison with true or false is the caller's own convention.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(408)]
		public virtual sbyte AchY1TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1TrgEnable = value; }
		}

		/// <summary>
		/// DispId 409. The string goes to the control unchanged, with no trimming, length limit or
		/// null substitution in this wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(409)]
		public virtual string AchY1UnitText
		{
			// Whatever string the control returns is handed back directly, with no copy or
			// normalisation made here.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1UnitText = value; }
		}

		/// <summary>
		/// DispId 410. The int code passes straight through, and the wrapper defines no enum or
		/// range for it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(410)]
		public virtual int AchY1WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY1WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY1WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY1WaveType = value; }
		}

		/// <summary>
		/// DispId 411. Unlike its neighbours, this name lacks the Ach prefix, but it still sits
		/// inside the ACh1 DispId run and is forwarded the same way.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(411)]
		public virtual int Y1ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y1ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y1ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y1ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y1ConvDivi = value; }
		}

		/// <summary>
		/// DispId 412. This value and Y1ConvDivi are separate calls, so when both change, the
		/// control sees the first assignment before the second arrives.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(412)]
		public virtual int Y1ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y1ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y1ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y1ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y1ConvMult = value; }
		}

		/// <summary>
		/// DispId 413 closes the ACh1 run. The next group starts at 414 with the same sixteen
		/// members in the same order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(413)]
		public virtual int TraceMemCh1
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh1", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh1; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh1", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh1 = value; }
		}

		/// <summary>
		/// ACh2Enable starts the ACh2 group at DispId 414, exactly sixteen past ACh1Enable. The
		/// group lists the same members in the same order up to TraceMemCh2 at 429.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(414)]
		public virtual sbyte ACh2Enable
		{
			// This getter has the same guard as ACh1Enable but reports ACh2Enable in the
			// exception, so a failure message identifies which channel was touched.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh2Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh2Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh2Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh2Enable = value; }
		}

		/// <summary>
		/// DispId 415. This is the ACh2 counterpart of ACh1TraceMemType, and it wraps the same way
		/// on casts from int: (sbyte)300 becomes 44.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(415)]
		public virtual sbyte ACh2TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh2TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh2TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh2TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh2TraceMemType = value; }
		}

		/// <summary>
		/// DispId 416. The int shift for ACh2 is stored apart from AchX1Shift and forwarded
		/// unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(416)]
		public virtual int AchX2Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX2Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX2Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX2Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX2Shift = value; }
		}

		/// <summary>
		/// DispId 417. Because the value is a float, a double kept by the caller may not match what
		/// reads back: 1.1 comes back as 1.10000002384 when widened to double.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(417)]
		public virtual float AchY2Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2Amplitude = value; }
		}

		/// <summary>
		/// DispId 418. Only an int is accepted, so any fraction is lost in the caller's own cast
		/// before this setter runs.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(418)]
		public virtual int AchY2Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2Bias = value; }
		}

		/// <summary>
		/// DispId 419. The ACh2 line value is independent of the ACh1 value at 403, and each is
		/// written through its own dispatch member.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(419)]
		public virtual int AchY2Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2Line = value; }
		}

		/// <summary>
		/// DispId 420. This is the ACh2 counterpart of AchY1LnBor, an int with no bounds applied
		/// here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(420)]
		public virtual int AchY2LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2LnBor = value; }
		}

		/// <summary>
		/// DispId 421. A system color such as SystemColors.Window is stored as an OLE system-color
		/// index with the high bit set, not as its current RGB, so it can change when the system
		/// palette changes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(421), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY2LnCl
		{
			// Reading back a stored system-color index yields the matching system Color rather
			// than fixed RGB components.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY2LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 422. The float scale for ACh2 is subject to the same single-precision rounding as
		/// AchY1ScaleValue.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(422)]
		public virtual float AchY2ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2ScaleValue = value; }
		}

		/// <summary>
		/// DispId 423. Toggling this flag takes two separate calls, a get and then a set, and
		/// nothing here makes the pair atomic.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(423)]
		public virtual sbyte AchY2Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2Show = value; }
		}

		/// <summary>
		/// DispId 424. Setting this flag does not touch the trigger flags of other channels,
		/// because each one has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(424)]
		public virtual sbyte AchY2TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2TrgEnable = value; }
		}

		/// <summary>
		/// DispId 425. The unit string for ACh2 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(425)]
		public virtual string AchY2UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2UnitText = value; }
		}

		/// <summary>
		/// DispId 426. The int wave-type code for ACh2 has no enum or range applied here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(426)]
		public virtual int AchY2WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY2WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY2WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY2WaveType = value; }
		}

		/// <summary>
		/// DispId 427. The wrapper passes 0 through like any other int, so it makes no check
		/// against a zero value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(427)]
		public virtual int Y2ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y2ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y2ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y2ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y2ConvDivi = value; }
		}

		/// <summary>
		/// DispId 428. This is the partner of Y2ConvDivi, and each of the two is set with its own
		/// call.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(428)]
		public virtual int Y2ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y2ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y2ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y2ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y2ConvMult = value; }
		}

		/// <summary>
		/// DispId 429 closes the ACh2 run, and ACh3 begins at 430.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(429)]
		public virtual int TraceMemCh2
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh2", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh2; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh2", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh2 = value; }
		}

		/// <summary>
		/// ACh3Enable opens ACh3 at DispId 430, again sixteen past the previous group's first
		/// member, with the same member order through TraceMemCh3.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(430)]
		public virtual sbyte ACh3Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh3Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh3Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh3Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh3Enable = value; }
		}

		/// <summary>
		/// DispId 431. An unchecked (sbyte)-129 wraps to 127, so out-of-range casts do not fail but
		/// change sign.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(431)]
		public virtual sbyte ACh3TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh3TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh3TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh3TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh3TraceMemType = value; }
		}

		/// <summary>
		/// DispId 432. The int X shift for ACh3 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(432)]
		public virtual int AchX3Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX3Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX3Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX3Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX3Shift = value; }
		}

		/// <summary>
		/// DispId 433. NaN and infinity are not filtered in this wrapper, so they reach the control
		/// as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(433)]
		public virtual float AchY3Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3Amplitude = value; }
		}

		/// <summary>
		/// DispId 434. The ACh3 bias is an int with no fractional part.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(434)]
		public virtual int AchY3Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3Bias = value; }
		}

		/// <summary>
		/// DispId 435. The int line value for ACh3 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(435)]
		public virtual int AchY3Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3Line = value; }
		}

		/// <summary>
		/// DispId 436. The int border value for ACh3 has no bounds added here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(436)]
		public virtual int AchY3LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3LnBor = value; }
		}

		/// <summary>
		/// DispId 437. The color is converted with red in the lowest byte, so Color.FromArgb(0x12,
		/// 0x34, 0x56) is stored as 0x00563412.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(437), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY3LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY3LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 438. The float scale for ACh3 keeps about seven significant digits.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(438)]
		public virtual float AchY3ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3ScaleValue = value; }
		}

		/// <summary>
		/// DispId 439. The sbyte show flag for ACh3 is returned exactly as the control reports it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(439)]
		public virtual sbyte AchY3Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3Show = value; }
		}

		/// <summary>
		/// DispId 440. The sbyte trigger flag for ACh3 has no bool conversion in the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(440)]
		public virtual sbyte AchY3TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3TrgEnable = value; }
		}

		/// <summary>
		/// DispId 441. The unit string for ACh3 is passed as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(441)]
		public virtual string AchY3UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3UnitText = value; }
		}

		/// <summary>
		/// DispId 442. The int wave-type code for ACh3 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(442)]
		public virtual int AchY3WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY3WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY3WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY3WaveType = value; }
		}

		/// <summary>
		/// DispId 443. This ACh3 int is forwarded with no zero check of its own.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(443)]
		public virtual int Y3ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y3ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y3ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y3ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y3ConvDivi = value; }
		}

		/// <summary>
		/// DispId 444. This ACh3 int pairs with Y3ConvDivi, and the two are set by separate calls.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(444)]
		public virtual int Y3ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y3ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y3ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y3ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y3ConvMult = value; }
		}

		/// <summary>
		/// DispId 445 ends ACh3, and the last of the four sixteen-member analog groups starts next
		/// at 446.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(445)]
		public virtual int TraceMemCh3
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh3", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh3; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh3", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh3 = value; }
		}

		/// <summary>
		/// ACh4Enable opens ACh4 at DispId 446, which is the final group with the sixteen-member
		/// layout. From ACh5 onward each group has more members.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(446)]
		public virtual sbyte ACh4Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh4Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh4Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh4Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh4Enable = value; }
		}

		/// <summary>
		/// DispId 447. This is the sbyte trace setting for ACh4, and unchecked casts such as
		/// (sbyte)255 arrive as -1.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(447)]
		public virtual sbyte ACh4TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh4TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh4TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh4TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh4TraceMemType = value; }
		}

		/// <summary>
		/// DispId 448. The int X shift for ACh4 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(448)]
		public virtual int AchX4Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX4Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX4Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX4Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX4Shift = value; }
		}

		/// <summary>
		/// DispId 449. The float amplitude for ACh4 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(449)]
		public virtual float AchY4Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4Amplitude = value; }
		}

		/// <summary>
		/// DispId 450. The int bias for ACh4 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(450)]
		public virtual int AchY4Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4Bias = value; }
		}

		/// <summary>
		/// DispId 451. The int line value for ACh4 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(451)]
		public virtual int AchY4Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4Line = value; }
		}

		/// <summary>
		/// DispId 452. The int border value for ACh4 has no bounds in the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(452)]
		public virtual int AchY4LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4LnBor = value; }
		}

		/// <summary>
		/// DispId 453. Color.Lime is stored as 0x0000FF00 because green occupies the middle byte in
		/// both directions of the conversion.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(453), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY4LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY4LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 454. The float scale for ACh4 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(454)]
		public virtual float AchY4ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4ScaleValue = value; }
		}

		/// <summary>
		/// DispId 455. The sbyte show flag for ACh4 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(455)]
		public virtual sbyte AchY4Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4Show = value; }
		}

		/// <summary>
		/// DispId 456. The sbyte trigger flag for ACh4 is separate from every other channel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(456)]
		public virtual sbyte AchY4TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4TrgEnable = value; }
		}

		/// <summary>
		/// DispId 457. The unit string for ACh4 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(457)]
		public virtual string AchY4UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4UnitText = value; }
		}

		/// <summary>
		/// DispId 458. The int wave-type code for ACh4 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(458)]
		public virtual int AchY4WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY4WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY4WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY4WaveType = value; }
		}

		/// <summary>
		/// DispId 459. This ACh4 int has no zero check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(459)]
		public virtual int Y4ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y4ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y4ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y4ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y4ConvDivi = value; }
		}

		/// <summary>
		/// DispId 460. This ACh4 int is set separately from Y4ConvDivi.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(460)]
		public virtual int Y4ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y4ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y4ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y4ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y4ConvMult = value; }
		}

		/// <summary>
		/// DispId 461 closes the sixteen-member analog groups, and ACh5 follows with a larger
		/// layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(461)]
		public virtual int TraceMemCh4
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh4", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh4; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh4", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh4 = value; }
		}

		/// <summary>
		/// The ACh5 group starts at DispId 462 and runs 22 members to 483. Compared with ACh1 to
		/// ACh4, it adds AchY5LnName and AchY5WaveName, plus Ch5DataMax, Ch5DataMin, YkY5CsYDat and
		/// YkY5CsYDatB at the end.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(462)]
		public virtual sbyte ACh5Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh5Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh5Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh5Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh5Enable = value; }
		}

		/// <summary>
		/// DispId 463. ACh5TraceMemType keeps the second slot in the group, as in the earlier
		/// groups.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(463)]
		public virtual sbyte ACh5TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh5TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh5TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh5TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh5TraceMemType = value; }
		}

		/// <summary>
		/// DispId 464. The int X shift for ACh5 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(464)]
		public virtual int AchX5Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX5Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX5Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX5Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX5Shift = value; }
		}

		/// <summary>
		/// DispId 465. The float amplitude for ACh5 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(465)]
		public virtual float AchY5Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5Amplitude = value; }
		}

		/// <summary>
		/// DispId 466. The int bias for ACh5 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(466)]
		public virtual int AchY5Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5Bias = value; }
		}

		/// <summary>
		/// DispId 467. The int line value for ACh5 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(467)]
		public virtual int AchY5Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5Line = value; }
		}

		/// <summary>
		/// DispId 468. The int border value for ACh5 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(468)]
		public virtual int AchY5LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5LnBor = value; }
		}

		/// <summary>
		/// DispId 469. Color.Blue is stored as 0x00FF0000 and reads back with blue 255 and alpha
		/// 255.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(469), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY5LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY5LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 470. This string member first appears in this group and is inserted right after
		/// the color, so every later ACh5 member sits one DispId further on than the matching
		/// ACh1-style position.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(470)]
		public virtual string AchY5LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5LnName = value; }
		}

		/// <summary>
		/// DispId 471. The float scale for ACh5 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(471)]
		public virtual float AchY5ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5ScaleValue = value; }
		}

		/// <summary>
		/// DispId 472. The sbyte show flag for ACh5 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(472)]
		public virtual sbyte AchY5Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5Show = value; }
		}

		/// <summary>
		/// DispId 473. The sbyte trigger flag for ACh5 is stored apart from the other channels.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(473)]
		public virtual sbyte AchY5TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5TrgEnable = value; }
		}

		/// <summary>
		/// DispId 474. The unit string for ACh5 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(474)]
		public virtual string AchY5UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5UnitText = value; }
		}

		/// <summary>
		/// DispId 475. This second string member added in this group lies between UnitText and
		/// WaveType and is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(475)]
		public virtual string AchY5WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5WaveName = value; }
		}

		/// <summary>
		/// DispId 476. The int wave-type code for ACh5 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(476)]
		public virtual int AchY5WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY5WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY5WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY5WaveType = value; }
		}

		/// <summary>
		/// DispId 477. This ACh5 int has no zero check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(477)]
		public virtual int Y5ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y5ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y5ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y5ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y5ConvDivi = value; }
		}

		/// <summary>
		/// DispId 478. This ACh5 int is set by its own call, apart from Y5ConvDivi.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(478)]
		public virtual int Y5ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y5ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y5ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y5ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y5ConvMult = value; }
		}

		/// <summary>
		/// DispId 479. TraceMemCh5 no longer ends the group, because four float members follow it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(479)]
		public virtual int TraceMemCh5
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh5", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh5; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh5", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh5 = value; }
		}

		/// <summary>
		/// DispId 480. This float and Ch5DataMin are written separately, so setting a new max below
		/// the old min leaves that pair in between until the second call, with no ordering enforced
		/// here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(480)]
		public virtual float Ch5DataMax
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch5DataMax", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch5DataMax; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch5DataMax", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch5DataMax = value; }
		}

		/// <summary>
		/// DispId 481. This is the float counterpart of Ch5DataMax, rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(481)]
		public virtual float Ch5DataMin
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch5DataMin", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch5DataMin; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch5DataMin", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch5DataMin = value; }
		}

		/// <summary>
		/// DispId 482. This float is one of the two YkY5 members found only in the ACh5 to ACh8
		/// groups.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(482)]
		public virtual float YkY5CsYDat
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY5CsYDat", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY5CsYDat; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY5CsYDat", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY5CsYDat = value; }
		}

		/// <summary>
		/// DispId 483. The B-suffixed float closes the ACh5 group, and ACh6 starts at 484.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(483)]
		public virtual float YkY5CsYDatB
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY5CsYDatB", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY5CsYDatB; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY5CsYDatB", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY5CsYDatB = value; }
		}

		/// <summary>
		/// ACh6Enable opens ACh6 at DispId 484, which is 22 after ACh5Enable, with the same
		/// 22-member order up to YkY6CsYDatB at 505.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(484)]
		public virtual sbyte ACh6Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh6Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh6Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh6Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh6Enable = value; }
		}

		/// <summary>
		/// DispId 485. This is the sbyte trace setting for ACh6.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(485)]
		public virtual sbyte ACh6TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh6TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh6TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh6TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh6TraceMemType = value; }
		}

		/// <summary>
		/// DispId 486. The int X shift for ACh6 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(486)]
		public virtual int AchX6Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX6Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX6Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX6Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX6Shift = value; }
		}

		/// <summary>
		/// DispId 487. The float amplitude for ACh6 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(487)]
		public virtual float AchY6Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6Amplitude = value; }
		}

		/// <summary>
		/// DispId 488. The int bias for ACh6 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(488)]
		public virtual int AchY6Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6Bias = value; }
		}

		/// <summary>
		/// DispId 489. The int line value for ACh6 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(489)]
		public virtual int AchY6Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6Line = value; }
		}

		/// <summary>
		/// DispId 490. The int border value for ACh6 has no bounds in the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(490)]
		public virtual int AchY6LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6LnBor = value; }
		}

		/// <summary>
		/// DispId 491. The color for ACh6 is converted both ways, and alpha is dropped on the way
		/// in.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(491), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY6LnCl
		{
			// The stored OLE value is translated back into a Color on every read, so no cached
			// Color object is kept in this wrapper.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY6LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 492. The string for ACh6 sits between the color and the scale, as in ACh5.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(492)]
		public virtual string AchY6LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6LnName = value; }
		}

		/// <summary>
		/// DispId 493. The float scale for ACh6 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(493)]
		public virtual float AchY6ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6ScaleValue = value; }
		}

		/// <summary>
		/// DispId 494. The sbyte show flag for ACh6 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(494)]
		public virtual sbyte AchY6Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6Show = value; }
		}

		/// <summary>
		/// DispId 495. The sbyte trigger flag for ACh6 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(495)]
		public virtual sbyte AchY6TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6TrgEnable = value; }
		}

		/// <summary>
		/// DispId 496. The unit string for ACh6 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(496)]
		public virtual string AchY6UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6UnitText = value; }
		}

		/// <summary>
		/// DispId 497. The wave-name string for ACh6 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(497)]
		public virtual string AchY6WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6WaveName = value; }
		}

		/// <summary>
		/// DispId 498. The int wave-type code for ACh6 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(498)]
		public virtual int AchY6WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY6WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY6WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY6WaveType = value; }
		}

		/// <summary>
		/// DispId 499. This ACh6 int has no zero check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(499)]
		public virtual int Y6ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y6ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y6ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y6ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y6ConvDivi = value; }
		}

		/// <summary>
		/// DispId 500. This ACh6 int is set separately from Y6ConvDivi.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(500)]
		public virtual int Y6ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y6ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y6ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y6ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y6ConvMult = value; }
		}

		/// <summary>
		/// DispId 501. This is the trace member for ACh6, and it is followed by four floats.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(501)]
		public virtual int TraceMemCh6
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh6", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh6; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh6", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh6 = value; }
		}

		/// <summary>
		/// DispId 502. The float max for ACh6 is written independently of Ch6DataMin.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(502)]
		public virtual float Ch6DataMax
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch6DataMax", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch6DataMax; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch6DataMax", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch6DataMax = value; }
		}

		/// <summary>
		/// DispId 503. The float min for ACh6 has no ordering check against Ch6DataMax.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(503)]
		public virtual float Ch6DataMin
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch6DataMin", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch6DataMin; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch6DataMin", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch6DataMin = value; }
		}

		/// <summary>
		/// DispId 504. This float for ACh6 is paired with YkY6CsYDatB.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(504)]
		public virtual float YkY6CsYDat
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY6CsYDat", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY6CsYDat; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY6CsYDat", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY6CsYDat = value; }
		}

		/// <summary>
		/// DispId 505 ends ACh6, and ACh7 starts at 506.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(505)]
		public virtual float YkY6CsYDatB
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY6CsYDatB", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY6CsYDatB; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY6CsYDatB", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY6CsYDatB = value; }
		}

		/// <summary>
		/// ACh7Enable opens ACh7 at DispId 506, with the same 22-member layout as ACh5 and ACh6,
		/// ending at 527.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(506)]
		public virtual sbyte ACh7Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh7Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh7Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh7Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh7Enable = value; }
		}

		/// <summary>
		/// DispId 507. The sbyte trace setting for ACh7 wraps on unchecked casts.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(507)]
		public virtual sbyte ACh7TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh7TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh7TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh7TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh7TraceMemType = value; }
		}

		/// <summary>
		/// DispId 508. The int X shift for ACh7 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(508)]
		public virtual int AchX7Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX7Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX7Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX7Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX7Shift = value; }
		}

		/// <summary>
		/// DispId 509. The float amplitude for ACh7 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(509)]
		public virtual float AchY7Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7Amplitude = value; }
		}

		/// <summary>
		/// DispId 510. The int bias for ACh7 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(510)]
		public virtual int AchY7Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7Bias = value; }
		}

		/// <summary>
		/// DispId 511. The int line value for ACh7 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(511)]
		public virtual int AchY7Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7Line = value; }
		}

		/// <summary>
		/// DispId 512. The int border value for ACh7 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(512)]
		public virtual int AchY7LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7LnBor = value; }
		}

		/// <summary>
		/// DispId 513. The color for ACh7 is stored in OLE red-green-blue byte order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(513), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY7LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY7LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 514. The string for ACh7 follows the color member.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(514)]
		public virtual string AchY7LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7LnName = value; }
		}

		/// <summary>
		/// DispId 515. The float scale for ACh7 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(515)]
		public virtual float AchY7ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7ScaleValue = value; }
		}

		/// <summary>
		/// DispId 516. The sbyte show flag for ACh7 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(516)]
		public virtual sbyte AchY7Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7Show = value; }
		}

		/// <summary>
		/// DispId 517. The sbyte trigger flag for ACh7 is stored apart from the other channels.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(517)]
		public virtual sbyte AchY7TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7TrgEnable = value; }
		}

		/// <summary>
		/// DispId 518. The unit string for ACh7 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(518)]
		public virtual string AchY7UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7UnitText = value; }
		}

		/// <summary>
		/// DispId 519. The wave-name string for ACh7 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(519)]
		public virtual string AchY7WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7WaveName = value; }
		}

		/// <summary>
		/// DispId 520. The int wave-type code for ACh7 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(520)]
		public virtual int AchY7WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY7WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY7WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY7WaveType = value; }
		}

		/// <summary>
		/// DispId 521. This ACh7 int has no zero check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(521)]
		public virtual int Y7ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y7ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y7ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y7ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y7ConvDivi = value; }
		}

		/// <summary>
		/// DispId 522. This ACh7 int is set by its own call.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(522)]
		public virtual int Y7ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y7ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y7ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y7ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y7ConvMult = value; }
		}

		/// <summary>
		/// DispId 523. This is the trace member for ACh7.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(523)]
		public virtual int TraceMemCh7
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh7", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh7; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh7", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh7 = value; }
		}

		/// <summary>
		/// DispId 524. The float max for ACh7 is written independently of Ch7DataMin.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(524)]
		public virtual float Ch7DataMax
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch7DataMax", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch7DataMax; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch7DataMax", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch7DataMax = value; }
		}

		/// <summary>
		/// DispId 525. The float min for ACh7 is not checked against Ch7DataMax.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(525)]
		public virtual float Ch7DataMin
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch7DataMin", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch7DataMin; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch7DataMin", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch7DataMin = value; }
		}

		/// <summary>
		/// DispId 526. This float for ACh7 is paired with the B member that follows.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(526)]
		public virtual float YkY7CsYDat
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY7CsYDat", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY7CsYDat; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY7CsYDat", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY7CsYDat = value; }
		}

		/// <summary>
		/// DispId 527 ends ACh7, and ACh8 starts at 528.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(527)]
		public virtual float YkY7CsYDatB
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY7CsYDatB", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY7CsYDatB; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY7CsYDatB", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY7CsYDatB = value; }
		}

		/// <summary>
		/// ACh8Enable opens ACh8 at DispId 528, the last analog group. It runs to 549, after which
		/// the digital groups begin at 550.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(528)]
		public virtual sbyte ACh8Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh8Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh8Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh8Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh8Enable = value; }
		}

		/// <summary>
		/// DispId 529. The sbyte trace setting for ACh8 wraps on unchecked casts.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(529)]
		public virtual sbyte ACh8TraceMemType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh8TraceMemType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ACh8TraceMemType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ACh8TraceMemType", AxHost.ActiveXInvokeKind.PropertySet); ocx.ACh8TraceMemType = value; }
		}

		/// <summary>
		/// DispId 530. The int X shift for ACh8 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(530)]
		public virtual int AchX8Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX8Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchX8Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchX8Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchX8Shift = value; }
		}

		/// <summary>
		/// DispId 531. The float amplitude for ACh8 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(531)]
		public virtual float AchY8Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8Amplitude = value; }
		}

		/// <summary>
		/// DispId 532. The int bias for ACh8 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(532)]
		public virtual int AchY8Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8Bias = value; }
		}

		/// <summary>
		/// DispId 533. The int line value for ACh8 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(533)]
		public virtual int AchY8Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8Line = value; }
		}

		/// <summary>
		/// DispId 534. The int border value for ACh8 has no bounds in the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(534)]
		public virtual int AchY8LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8LnBor = value; }
		}

		/// <summary>
		/// DispId 535. The color for ACh8 loses alpha when written and reads back opaque.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(535), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AchY8LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AchY8LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 536. The string for ACh8 follows the color member.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(536)]
		public virtual string AchY8LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8LnName = value; }
		}

		/// <summary>
		/// DispId 537. The float scale for ACh8 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(537)]
		public virtual float AchY8ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8ScaleValue = value; }
		}

		/// <summary>
		/// DispId 538. The sbyte show flag for ACh8 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(538)]
		public virtual sbyte AchY8Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8Show = value; }
		}

		/// <summary>
		/// DispId 539. The sbyte trigger flag for ACh8 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(539)]
		public virtual sbyte AchY8TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8TrgEnable = value; }
		}

		/// <summary>
		/// DispId 540. The unit string for ACh8 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(540)]
		public virtual string AchY8UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8UnitText = value; }
		}

		/// <summary>
		/// DispId 541. The wave-name string for ACh8 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(541)]
		public virtual string AchY8WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8WaveName = value; }
		}

		/// <summary>
		/// DispId 542. The int wave-type code for ACh8 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(542)]
		public virtual int AchY8WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AchY8WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AchY8WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.AchY8WaveType = value; }
		}

		/// <summary>
		/// DispId 543. This ACh8 int has no zero check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(543)]
		public virtual int Y8ConvDivi
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y8ConvDivi", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y8ConvDivi; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y8ConvDivi", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y8ConvDivi = value; }
		}

		/// <summary>
		/// DispId 544. This ACh8 int is set separately from Y8ConvDivi.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(544)]
		public virtual int Y8ConvMult
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y8ConvMult", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Y8ConvMult; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Y8ConvMult", AxHost.ActiveXInvokeKind.PropertySet); ocx.Y8ConvMult = value; }
		}

		/// <summary>
		/// DispId 545. This is the trace member for ACh8.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(545)]
		public virtual int TraceMemCh8
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh8", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemCh8; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemCh8", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemCh8 = value; }
		}

		/// <summary>
		/// DispId 546. The float max for ACh8 is written independently of Ch8DataMin.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(546)]
		public virtual float Ch8DataMax
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch8DataMax", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch8DataMax; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch8DataMax", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch8DataMax = value; }
		}

		/// <summary>
		/// DispId 547. The float min for ACh8 has no ordering check.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(547)]
		public virtual float Ch8DataMin
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch8DataMin", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Ch8DataMin; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Ch8DataMin", AxHost.ActiveXInvokeKind.PropertySet); ocx.Ch8DataMin = value; }
		}

		/// <summary>
		/// DispId 548. This float for ACh8 is paired with YkY8CsYDatB.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(548)]
		public virtual float YkY8CsYDat
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY8CsYDat", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY8CsYDat; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY8CsYDat", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY8CsYDat = value; }
		}

		/// <summary>
		/// DispId 549 is the last analog member, and the next DispId, 550, belongs to DCh1Enable.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(549)]
		public virtual float YkY8CsYDatB
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY8CsYDatB", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkY8CsYDatB; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkY8CsYDatB", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkY8CsYDatB = value; }
		}

		/// <summary>
		/// The DCh1 group spans DispIds 550 to 564 with fifteen members. It has no TraceMemType,
		/// ConvDivi or ConvMult members. Instead of a TraceMemCh member, it ends with TraceMemDg1
		/// and TraceMemGrg1.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(550)]
		public virtual sbyte DCh1Enable
		{
			// The exception names DCh1Enable with a capital C, while the rest of the group uses
			// the Dch spelling, so searches by name need both forms.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh1Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh1Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh1Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh1Enable = value; }
		}

		/// <summary>
		/// DispId 551. The int X shift for DCh1 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(551)]
		public virtual int DchX1Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX1Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX1Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX1Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX1Shift = value; }
		}

		/// <summary>
		/// DispId 552. Digital channels also take a float amplitude, rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(552)]
		public virtual float DchY1Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1Amplitude = value; }
		}

		/// <summary>
		/// DispId 553. The int bias for DCh1 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(553)]
		public virtual int DchY1Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1Bias = value; }
		}

		/// <summary>
		/// DispId 554. The int line value for DCh1 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(554)]
		public virtual int DchY1Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1Line = value; }
		}

		/// <summary>
		/// DispId 555. The int border value for DCh1 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(555)]
		public virtual int DchY1LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1LnBor = value; }
		}

		/// <summary>
		/// DispId 556. The color for DCh1 is converted to and from the OLE form in the same way as
		/// the analog colors.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(556), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY1LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY1LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 557. The float scale for DCh1 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(557)]
		public virtual float DchY1ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1ScaleValue = value; }
		}

		/// <summary>
		/// DispId 558. The sbyte show flag for DCh1 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(558)]
		public virtual sbyte DchY1Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1Show = value; }
		}

		/// <summary>
		/// DispId 559. The sbyte trigger flag for DCh1 is separate from the analog trigger flags.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(559)]
		public virtual sbyte DchY1TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1TrgEnable = value; }
		}

		/// <summary>
		/// DispId 560. The unit string for DCh1 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(560)]
		public virtual string DchY1UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1UnitText = value; }
		}

		/// <summary>
		/// DispId 561. Unlike ACh1 to ACh4, every digital group carries a wave-name string.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(561)]
		public virtual string DchY1WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1WaveName = value; }
		}

		/// <summary>
		/// DispId 562. The int wave-type code for DCh1 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(562)]
		public virtual int DchY1WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY1WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY1WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY1WaveType = value; }
		}

		/// <summary>
		/// DispId 563. This is the first of the two trace ints that end each digital group.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(563)]
		public virtual int TraceMemDg1
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg1", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg1; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg1", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg1 = value; }
		}

		/// <summary>
		/// DispId 564 closes DCh1, and DCh2 starts at 565, fifteen later.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(564)]
		public virtual int TraceMemGrg1
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg1", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg1; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg1", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg1 = value; }
		}

		/// <summary>
		/// DCh2Enable opens DCh2 at DispId 565 with the fifteen-member digital layout, ending at
		/// TraceMemGrg2 at 579.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(565)]
		public virtual sbyte DCh2Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh2Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh2Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh2Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh2Enable = value; }
		}

		/// <summary>
		/// DispId 566. The int X shift for DCh2 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(566)]
		public virtual int DchX2Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX2Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX2Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX2Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX2Shift = value; }
		}

		/// <summary>
		/// DispId 567. The float amplitude for DCh2 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(567)]
		public virtual float DchY2Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2Amplitude = value; }
		}

		/// <summary>
		/// DispId 568. The int bias for DCh2 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(568)]
		public virtual int DchY2Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2Bias = value; }
		}

		/// <summary>
		/// DispId 569. The int line value for DCh2 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(569)]
		public virtual int DchY2Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2Line = value; }
		}

		/// <summary>
		/// DispId 570. The int border value for DCh2 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(570)]
		public virtual int DchY2LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2LnBor = value; }
		}

		/// <summary>
		/// DispId 571. The color for DCh2 is stored with red in the lowest byte.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(571), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY2LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY2LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 572. The float scale for DCh2 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(572)]
		public virtual float DchY2ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2ScaleValue = value; }
		}

		/// <summary>
		/// DispId 573. The sbyte show flag for DCh2 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(573)]
		public virtual sbyte DchY2Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2Show = value; }
		}

		/// <summary>
		/// DispId 574. The sbyte trigger flag for DCh2 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(574)]
		public virtual sbyte DchY2TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2TrgEnable = value; }
		}

		/// <summary>
		/// DispId 575. The unit string for DCh2 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(575)]
		public virtual string DchY2UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2UnitText = value; }
		}

		/// <summary>
		/// DispId 576. The wave-name string for DCh2 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(576)]
		public virtual string DchY2WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2WaveName = value; }
		}

		/// <summary>
		/// DispId 577. The int wave-type code for DCh2 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(577)]
		public virtual int DchY2WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY2WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY2WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY2WaveType = value; }
		}

		/// <summary>
		/// DispId 578. This is the first trace int for DCh2.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(578)]
		public virtual int TraceMemDg2
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg2", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg2; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg2", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg2 = value; }
		}

		/// <summary>
		/// DispId 579 closes DCh2.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(579)]
		public virtual int TraceMemGrg2
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg2", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg2; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg2", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg2 = value; }
		}

		/// <summary>
		/// DCh3Enable opens DCh3 at DispId 580, running to 594.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(580)]
		public virtual sbyte DCh3Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh3Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh3Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh3Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh3Enable = value; }
		}

		/// <summary>
		/// DispId 581. The int X shift for DCh3 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(581)]
		public virtual int DchX3Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX3Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX3Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX3Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX3Shift = value; }
		}

		/// <summary>
		/// DispId 582. The float amplitude for DCh3 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(582)]
		public virtual float DchY3Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3Amplitude = value; }
		}

		/// <summary>
		/// DispId 583. The int bias for DCh3 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(583)]
		public virtual int DchY3Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3Bias = value; }
		}

		/// <summary>
		/// DispId 584. The int line value for DCh3 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(584)]
		public virtual int DchY3Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3Line = value; }
		}

		/// <summary>
		/// DispId 585. The int border value for DCh3 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(585)]
		public virtual int DchY3LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3LnBor = value; }
		}

		/// <summary>
		/// DispId 586. The color for DCh3 drops alpha on write.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(586), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY3LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY3LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 587. The float scale for DCh3 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(587)]
		public virtual float DchY3ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3ScaleValue = value; }
		}

		/// <summary>
		/// DispId 588. The sbyte show flag for DCh3 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(588)]
		public virtual sbyte DchY3Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3Show = value; }
		}

		/// <summary>
		/// DispId 589. The sbyte trigger flag for DCh3 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(589)]
		public virtual sbyte DchY3TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3TrgEnable = value; }
		}

		/// <summary>
		/// DispId 590. The unit string for DCh3 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(590)]
		public virtual string DchY3UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3UnitText = value; }
		}

		/// <summary>
		/// DispId 591. The wave-name string for DCh3 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(591)]
		public virtual string DchY3WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3WaveName = value; }
		}

		/// <summary>
		/// DispId 592. The int wave-type code for DCh3 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(592)]
		public virtual int DchY3WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY3WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY3WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY3WaveType = value; }
		}

		/// <summary>
		/// DispId 593. This is the first trace int for DCh3.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(593)]
		public virtual int TraceMemDg3
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg3", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg3; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg3", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg3 = value; }
		}

		/// <summary>
		/// DispId 594 closes DCh3.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(594)]
		public virtual int TraceMemGrg3
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg3", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg3; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg3", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg3 = value; }
		}

		/// <summary>
		/// DCh4Enable opens DCh4 at DispId 595, running to 609.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(595)]
		public virtual sbyte DCh4Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh4Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh4Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh4Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh4Enable = value; }
		}

		/// <summary>
		/// DispId 596. The int X shift for DCh4 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(596)]
		public virtual int DchX4Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX4Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX4Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX4Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX4Shift = value; }
		}

		/// <summary>
		/// DispId 597. The float amplitude for DCh4 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(597)]
		public virtual float DchY4Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4Amplitude = value; }
		}

		/// <summary>
		/// DispId 598. The int bias for DCh4 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(598)]
		public virtual int DchY4Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4Bias = value; }
		}

		/// <summary>
		/// DispId 599. The int line value for DCh4 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(599)]
		public virtual int DchY4Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4Line = value; }
		}

		/// <summary>
		/// DispId 600. The int border value for DCh4 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(600)]
		public virtual int DchY4LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4LnBor = value; }
		}

		/// <summary>
		/// DispId 601. The color for DCh4 is converted both ways.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(601), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY4LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY4LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 602. The float scale for DCh4 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(602)]
		public virtual float DchY4ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4ScaleValue = value; }
		}

		/// <summary>
		/// DispId 603. The sbyte show flag for DCh4 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(603)]
		public virtual sbyte DchY4Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4Show = value; }
		}

		/// <summary>
		/// DispId 604. The sbyte trigger flag for DCh4 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(604)]
		public virtual sbyte DchY4TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4TrgEnable = value; }
		}

		/// <summary>
		/// DispId 605. The unit string for DCh4 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(605)]
		public virtual string DchY4UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4UnitText = value; }
		}

		/// <summary>
		/// DispId 606. The wave-name string for DCh4 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(606)]
		public virtual string DchY4WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4WaveName = value; }
		}

		/// <summary>
		/// DispId 607. The int wave-type code for DCh4 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(607)]
		public virtual int DchY4WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY4WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY4WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY4WaveType = value; }
		}

		/// <summary>
		/// DispId 608. This is the first trace int for DCh4.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(608)]
		public virtual int TraceMemDg4
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg4", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg4; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg4", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg4 = value; }
		}

		/// <summary>
		/// DispId 609 closes DCh4.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(609)]
		public virtual int TraceMemGrg4
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg4", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg4; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg4", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg4 = value; }
		}

		/// <summary>
		/// DCh5Enable opens DCh5 at DispId 610. Unlike ACh5, it keeps the fifteen-member layout and
		/// runs to 624.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(610)]
		public virtual sbyte DCh5Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh5Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh5Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh5Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh5Enable = value; }
		}

		/// <summary>
		/// DispId 611. The int X shift for DCh5 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(611)]
		public virtual int DchX5Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX5Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX5Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX5Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX5Shift = value; }
		}

		/// <summary>
		/// DispId 612. The float amplitude for DCh5 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(612)]
		public virtual float DchY5Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5Amplitude = value; }
		}

		/// <summary>
		/// DispId 613. The int bias for DCh5 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(613)]
		public virtual int DchY5Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5Bias = value; }
		}

		/// <summary>
		/// DispId 614. The int line value for DCh5 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(614)]
		public virtual int DchY5Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5Line = value; }
		}

		/// <summary>
		/// DispId 615. The int border value for DCh5 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(615)]
		public virtual int DchY5LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5LnBor = value; }
		}

		/// <summary>
		/// DispId 616. The color for DCh5 is stored in OLE byte order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(616), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY5LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY5LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 617. The float scale for DCh5 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(617)]
		public virtual float DchY5ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5ScaleValue = value; }
		}

		/// <summary>
		/// DispId 618. The sbyte show flag for DCh5 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(618)]
		public virtual sbyte DchY5Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5Show = value; }
		}

		/// <summary>
		/// DispId 619. The sbyte trigger flag for DCh5 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(619)]
		public virtual sbyte DchY5TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5TrgEnable = value; }
		}

		/// <summary>
		/// DispId 620. The unit string for DCh5 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(620)]
		public virtual string DchY5UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5UnitText = value; }
		}

		/// <summary>
		/// DispId 621. The wave-name string for DCh5 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(621)]
		public virtual string DchY5WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5WaveName = value; }
		}

		/// <summary>
		/// DispId 622. The int wave-type code for DCh5 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(622)]
		public virtual int DchY5WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY5WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY5WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY5WaveType = value; }
		}

		/// <summary>
		/// DispId 623. This is the first trace int for DCh5.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(623)]
		public virtual int TraceMemDg5
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg5", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg5; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg5", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg5 = value; }
		}

		/// <summary>
		/// DispId 624 closes DCh5.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(624)]
		public virtual int TraceMemGrg5
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg5", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg5; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg5", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg5 = value; }
		}

		/// <summary>
		/// DCh6Enable opens DCh6 at DispId 625, running to 639.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(625)]
		public virtual sbyte DCh6Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh6Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh6Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh6Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh6Enable = value; }
		}

		/// <summary>
		/// DispId 626. The int X shift for DCh6 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(626)]
		public virtual int DchX6Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX6Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX6Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX6Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX6Shift = value; }
		}

		/// <summary>
		/// DispId 627. The float amplitude for DCh6 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(627)]
		public virtual float DchY6Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6Amplitude = value; }
		}

		/// <summary>
		/// DispId 628. The int bias for DCh6 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(628)]
		public virtual int DchY6Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6Bias = value; }
		}

		/// <summary>
		/// DispId 629. The int line value for DCh6 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(629)]
		public virtual int DchY6Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6Line = value; }
		}

		/// <summary>
		/// DispId 630. The int border value for DCh6 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(630)]
		public virtual int DchY6LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6LnBor = value; }
		}

		/// <summary>
		/// DispId 631. The color for DCh6 reads back opaque.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(631), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY6LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY6LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 632. The float scale for DCh6 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(632)]
		public virtual float DchY6ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6ScaleValue = value; }
		}

		/// <summary>
		/// DispId 633. The sbyte show flag for DCh6 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(633)]
		public virtual sbyte DchY6Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6Show = value; }
		}

		/// <summary>
		/// DispId 634. The sbyte trigger flag for DCh6 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(634)]
		public virtual sbyte DchY6TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6TrgEnable = value; }
		}

		/// <summary>
		/// DispId 635. The unit string for DCh6 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(635)]
		public virtual string DchY6UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6UnitText = value; }
		}

		/// <summary>
		/// DispId 636. The wave-name string for DCh6 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(636)]
		public virtual string DchY6WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6WaveName = value; }
		}

		/// <summary>
		/// DispId 637. The int wave-type code for DCh6 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(637)]
		public virtual int DchY6WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY6WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY6WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY6WaveType = value; }
		}

		/// <summary>
		/// DispId 638. This is the first trace int for DCh6.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(638)]
		public virtual int TraceMemDg6
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg6", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg6; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg6", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg6 = value; }
		}

		/// <summary>
		/// DispId 639 closes DCh6.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(639)]
		public virtual int TraceMemGrg6
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg6", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg6; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg6", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg6 = value; }
		}

		/// <summary>
		/// DCh7Enable opens DCh7 at DispId 640, running to 654.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(640)]
		public virtual sbyte DCh7Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh7Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh7Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh7Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh7Enable = value; }
		}

		/// <summary>
		/// DispId 641. The int X shift for DCh7 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(641)]
		public virtual int DchX7Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX7Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX7Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX7Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX7Shift = value; }
		}

		/// <summary>
		/// DispId 642. The float amplitude for DCh7 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(642)]
		public virtual float DchY7Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7Amplitude = value; }
		}

		/// <summary>
		/// DispId 643. The int bias for DCh7 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(643)]
		public virtual int DchY7Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7Bias = value; }
		}

		/// <summary>
		/// DispId 644. The int line value for DCh7 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(644)]
		public virtual int DchY7Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7Line = value; }
		}

		/// <summary>
		/// DispId 645. The int border value for DCh7 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(645)]
		public virtual int DchY7LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7LnBor = value; }
		}

		/// <summary>
		/// DispId 646. The color for DCh7 is converted both ways.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(646), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY7LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY7LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 647. The float scale for DCh7 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(647)]
		public virtual float DchY7ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7ScaleValue = value; }
		}

		/// <summary>
		/// DispId 648. The sbyte show flag for DCh7 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(648)]
		public virtual sbyte DchY7Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7Show = value; }
		}

		/// <summary>
		/// DispId 649. The sbyte trigger flag for DCh7 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(649)]
		public virtual sbyte DchY7TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7TrgEnable = value; }
		}

		/// <summary>
		/// DispId 650. The unit string for DCh7 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(650)]
		public virtual string DchY7UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7UnitText = value; }
		}

		/// <summary>
		/// DispId 651. The wave-name string for DCh7 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(651)]
		public virtual string DchY7WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7WaveName = value; }
		}

		/// <summary>
		/// DispId 652. The int wave-type code for DCh7 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(652)]
		public virtual int DchY7WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY7WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY7WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY7WaveType = value; }
		}

		/// <summary>
		/// DispId 653. This is the first trace int for DCh7.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(653)]
		public virtual int TraceMemDg7
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg7", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg7; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg7", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg7 = value; }
		}

		/// <summary>
		/// DispId 654 closes DCh7.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(654)]
		public virtual int TraceMemGrg7
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg7", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg7; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg7", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg7 = value; }
		}

		/// <summary>
		/// DCh8Enable opens DCh8 at DispId 655. This is the last fifteen-member digital group,
		/// running to 669.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(655)]
		public virtual sbyte DCh8Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh8Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh8Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh8Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh8Enable = value; }
		}

		/// <summary>
		/// DispId 656. The int X shift for DCh8 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(656)]
		public virtual int DchX8Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX8Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX8Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX8Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX8Shift = value; }
		}

		/// <summary>
		/// DispId 657. The float amplitude for DCh8 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(657)]
		public virtual float DchY8Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8Amplitude = value; }
		}

		/// <summary>
		/// DispId 658. The int bias for DCh8 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(658)]
		public virtual int DchY8Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8Bias = value; }
		}

		/// <summary>
		/// DispId 659. The int line value for DCh8 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(659)]
		public virtual int DchY8Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8Line = value; }
		}

		/// <summary>
		/// DispId 660. The int border value for DCh8 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(660)]
		public virtual int DchY8LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8LnBor = value; }
		}

		/// <summary>
		/// DispId 661. The color for DCh8 is stored with red in the lowest byte.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(661), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY8LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY8LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 662. The float scale for DCh8 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(662)]
		public virtual float DchY8ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8ScaleValue = value; }
		}

		/// <summary>
		/// DispId 663. The sbyte show flag for DCh8 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(663)]
		public virtual sbyte DchY8Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8Show = value; }
		}

		/// <summary>
		/// DispId 664. The sbyte trigger flag for DCh8 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(664)]
		public virtual sbyte DchY8TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8TrgEnable = value; }
		}

		/// <summary>
		/// DispId 665. The unit string for DCh8 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(665)]
		public virtual string DchY8UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8UnitText = value; }
		}

		/// <summary>
		/// DispId 666. The wave-name string for DCh8 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(666)]
		public virtual string DchY8WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8WaveName = value; }
		}

		/// <summary>
		/// DispId 667. The int wave-type code for DCh8 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(667)]
		public virtual int DchY8WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY8WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY8WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY8WaveType = value; }
		}

		/// <summary>
		/// DispId 668. This is the first trace int for DCh8.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(668)]
		public virtual int TraceMemDg8
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg8", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg8; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg8", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg8 = value; }
		}

		/// <summary>
		/// DispId 669 closes DCh8, and DCh9 starts at 670 with one extra member.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(669)]
		public virtual int TraceMemGrg8
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg8", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg8; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg8", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg8 = value; }
		}

		/// <summary>
		/// DCh9 spans DispIds 670 to 685, which is sixteen members, one more than DCh1 to DCh8,
		/// because DchY9LnName follows DchY9LnCl. DCh10 to DCh16 share this layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(670)]
		public virtual sbyte DCh9Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh9Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh9Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh9Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh9Enable = value; }
		}

		/// <summary>
		/// DispId 671. The int X shift for DCh9 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(671)]
		public virtual int DchX9Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX9Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX9Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX9Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX9Shift = value; }
		}

		/// <summary>
		/// DispId 672. The float amplitude for DCh9 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(672)]
		public virtual float DchY9Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9Amplitude = value; }
		}

		/// <summary>
		/// DispId 673. The int bias for DCh9 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(673)]
		public virtual int DchY9Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9Bias = value; }
		}

		/// <summary>
		/// DispId 674. The int line value for DCh9 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(674)]
		public virtual int DchY9Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9Line = value; }
		}

		/// <summary>
		/// DispId 675. The int border value for DCh9 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(675)]
		public virtual int DchY9LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9LnBor = value; }
		}

		/// <summary>
		/// DispId 676. The color for DCh9 is converted both ways, with alpha dropped.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(676), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY9LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY9LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 677. This is the string member absent from DCh1 to DCh8, and it shifts each later
		/// DCh9 member one DispId further on.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(677)]
		public virtual string DchY9LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9LnName = value; }
		}

		/// <summary>
		/// DispId 678. The float scale for DCh9 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(678)]
		public virtual float DchY9ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9ScaleValue = value; }
		}

		/// <summary>
		/// DispId 679. The sbyte show flag for DCh9 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(679)]
		public virtual sbyte DchY9Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9Show = value; }
		}

		/// <summary>
		/// DispId 680. The sbyte trigger flag for DCh9 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(680)]
		public virtual sbyte DchY9TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9TrgEnable = value; }
		}

		/// <summary>
		/// DispId 681. The unit string for DCh9 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(681)]
		public virtual string DchY9UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9UnitText = value; }
		}

		/// <summary>
		/// DispId 682. The wave-name string for DCh9 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(682)]
		public virtual string DchY9WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9WaveName = value; }
		}

		/// <summary>
		/// DispId 683. The int wave-type code for DCh9 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(683)]
		public virtual int DchY9WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY9WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY9WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY9WaveType = value; }
		}

		/// <summary>
		/// DispId 684. This is the first trace int for DCh9.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(684)]
		public virtual int TraceMemDg9
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg9", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg9; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg9", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg9 = value; }
		}

		/// <summary>
		/// DispId 685 closes DCh9.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(685)]
		public virtual int TraceMemGrg9
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg9", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg9; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg9", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg9 = value; }
		}

		/// <summary>
		/// DCh10Enable opens DCh10 at DispId 686, sixteen after DCh9Enable, and runs to 701.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(686)]
		public virtual sbyte DCh10Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh10Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh10Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh10Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh10Enable = value; }
		}

		/// <summary>
		/// DispId 687. The int X shift for DCh10 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(687)]
		public virtual int DchX10Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX10Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX10Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX10Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX10Shift = value; }
		}

		/// <summary>
		/// DispId 688. The float amplitude for DCh10 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(688)]
		public virtual float DchY10Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10Amplitude = value; }
		}

		/// <summary>
		/// DispId 689. The int bias for DCh10 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(689)]
		public virtual int DchY10Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10Bias = value; }
		}

		/// <summary>
		/// DispId 690. The int line value for DCh10 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(690)]
		public virtual int DchY10Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10Line = value; }
		}

		/// <summary>
		/// DispId 691. The int border value for DCh10 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(691)]
		public virtual int DchY10LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10LnBor = value; }
		}

		/// <summary>
		/// DispId 692. The color for DCh10 is stored in OLE byte order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(692), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY10LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY10LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 693. The line-name string for DCh10 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(693)]
		public virtual string DchY10LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10LnName = value; }
		}

		/// <summary>
		/// DispId 694. The float scale for DCh10 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(694)]
		public virtual float DchY10ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10ScaleValue = value; }
		}

		/// <summary>
		/// DispId 695. The sbyte show flag for DCh10 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(695)]
		public virtual sbyte DchY10Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10Show = value; }
		}

		/// <summary>
		/// DispId 696. The sbyte trigger flag for DCh10 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(696)]
		public virtual sbyte DchY10TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10TrgEnable = value; }
		}

		/// <summary>
		/// DispId 697. The unit string for DCh10 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(697)]
		public virtual string DchY10UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10UnitText = value; }
		}

		/// <summary>
		/// DispId 698. The wave-name string for DCh10 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(698)]
		public virtual string DchY10WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10WaveName = value; }
		}

		/// <summary>
		/// DispId 699. The int wave-type code for DCh10 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(699)]
		public virtual int DchY10WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY10WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY10WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY10WaveType = value; }
		}

		/// <summary>
		/// DispId 700. This is the first trace int for DCh10.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(700)]
		public virtual int TraceMemDg10
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg10", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg10; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg10", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg10 = value; }
		}

		/// <summary>
		/// DispId 701 closes DCh10.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(701)]
		public virtual int TraceMemGrg10
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg10", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg10; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg10", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg10 = value; }
		}

		/// <summary>
		/// DCh11Enable opens DCh11 at DispId 702, running to 717.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(702)]
		public virtual sbyte DCh11Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh11Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh11Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh11Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh11Enable = value; }
		}

		/// <summary>
		/// DispId 703. The int X shift for DCh11 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(703)]
		public virtual int DchX11Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX11Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX11Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX11Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX11Shift = value; }
		}

		/// <summary>
		/// DispId 704. The float amplitude for DCh11 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(704)]
		public virtual float DchY11Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11Amplitude = value; }
		}

		/// <summary>
		/// DispId 705. The int bias for DCh11 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(705)]
		public virtual int DchY11Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11Bias = value; }
		}

		/// <summary>
		/// DispId 706. The int line value for DCh11 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(706)]
		public virtual int DchY11Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11Line = value; }
		}

		/// <summary>
		/// DispId 707. The int border value for DCh11 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(707)]
		public virtual int DchY11LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11LnBor = value; }
		}

		/// <summary>
		/// DispId 708. The color for DCh11 reads back opaque.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(708), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY11LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY11LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 709. The line-name string for DCh11 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(709)]
		public virtual string DchY11LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11LnName = value; }
		}

		/// <summary>
		/// DispId 710. The float scale for DCh11 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(710)]
		public virtual float DchY11ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11ScaleValue = value; }
		}

		/// <summary>
		/// DispId 711. The sbyte show flag for DCh11 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(711)]
		public virtual sbyte DchY11Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11Show = value; }
		}

		/// <summary>
		/// DispId 712. The sbyte trigger flag for DCh11 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(712)]
		public virtual sbyte DchY11TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11TrgEnable = value; }
		}

		/// <summary>
		/// DispId 713. The unit string for DCh11 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(713)]
		public virtual string DchY11UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11UnitText = value; }
		}

		/// <summary>
		/// DispId 714. The wave-name string for DCh11 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(714)]
		public virtual string DchY11WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11WaveName = value; }
		}

		/// <summary>
		/// DispId 715. The int wave-type code for DCh11 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(715)]
		public virtual int DchY11WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY11WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY11WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY11WaveType = value; }
		}

		/// <summary>
		/// DispId 716. This is the first trace int for DCh11.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(716)]
		public virtual int TraceMemDg11
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg11", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg11; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg11", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg11 = value; }
		}

		/// <summary>
		/// DispId 717 closes DCh11.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(717)]
		public virtual int TraceMemGrg11
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg11", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg11; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg11", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg11 = value; }
		}

		/// <summary>
		/// DCh12Enable opens DCh12 at DispId 718, running to 733.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(718)]
		public virtual sbyte DCh12Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh12Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh12Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh12Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh12Enable = value; }
		}

		/// <summary>
		/// DispId 719. The int X shift for DCh12 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(719)]
		public virtual int DchX12Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX12Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX12Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX12Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX12Shift = value; }
		}

		/// <summary>
		/// DispId 720. The float amplitude for DCh12 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(720)]
		public virtual float DchY12Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12Amplitude = value; }
		}

		/// <summary>
		/// DispId 721. The int bias for DCh12 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(721)]
		public virtual int DchY12Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12Bias = value; }
		}

		/// <summary>
		/// DispId 722. The int line value for DCh12 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(722)]
		public virtual int DchY12Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12Line = value; }
		}

		/// <summary>
		/// DispId 723. The int border value for DCh12 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(723)]
		public virtual int DchY12LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12LnBor = value; }
		}

		/// <summary>
		/// DispId 724. The color for DCh12 is converted both ways.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(724), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY12LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY12LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 725. The line-name string for DCh12 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(725)]
		public virtual string DchY12LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12LnName = value; }
		}

		/// <summary>
		/// DispId 726. The float scale for DCh12 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(726)]
		public virtual float DchY12ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12ScaleValue = value; }
		}

		/// <summary>
		/// DispId 727. The sbyte show flag for DCh12 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(727)]
		public virtual sbyte DchY12Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12Show = value; }
		}

		/// <summary>
		/// DispId 728. The sbyte trigger flag for DCh12 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(728)]
		public virtual sbyte DchY12TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12TrgEnable = value; }
		}

		/// <summary>
		/// DispId 729. The unit string for DCh12 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(729)]
		public virtual string DchY12UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12UnitText = value; }
		}

		/// <summary>
		/// DispId 730. The wave-name string for DCh12 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(730)]
		public virtual string DchY12WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12WaveName = value; }
		}

		/// <summary>
		/// DispId 731. The int wave-type code for DCh12 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(731)]
		public virtual int DchY12WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY12WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY12WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY12WaveType = value; }
		}

		/// <summary>
		/// DispId 732. This is the first trace int for DCh12.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(732)]
		public virtual int TraceMemDg12
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg12", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg12; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg12", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg12 = value; }
		}

		/// <summary>
		/// DispId 733 closes DCh12.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(733)]
		public virtual int TraceMemGrg12
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg12", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg12; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg12", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg12 = value; }
		}

		/// <summary>
		/// DCh13Enable opens DCh13 at DispId 734, running to 749.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(734)]
		public virtual sbyte DCh13Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh13Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh13Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh13Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh13Enable = value; }
		}

		/// <summary>
		/// DispId 735. The int X shift for DCh13 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(735)]
		public virtual int DchX13Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX13Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX13Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX13Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX13Shift = value; }
		}

		/// <summary>
		/// DispId 736. The float amplitude for DCh13 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(736)]
		public virtual float DchY13Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13Amplitude = value; }
		}

		/// <summary>
		/// DispId 737. The int bias for DCh13 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(737)]
		public virtual int DchY13Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13Bias = value; }
		}

		/// <summary>
		/// DispId 738. The int line value for DCh13 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(738)]
		public virtual int DchY13Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13Line = value; }
		}

		/// <summary>
		/// DispId 739. The int border value for DCh13 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(739)]
		public virtual int DchY13LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13LnBor = value; }
		}

		/// <summary>
		/// DispId 740. The color for DCh13 is stored with red in the lowest byte.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(740), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY13LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY13LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 741. The line-name string for DCh13 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(741)]
		public virtual string DchY13LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13LnName = value; }
		}

		/// <summary>
		/// DispId 742. The float scale for DCh13 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(742)]
		public virtual float DchY13ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13ScaleValue = value; }
		}

		/// <summary>
		/// DispId 743. The sbyte show flag for DCh13 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(743)]
		public virtual sbyte DchY13Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13Show = value; }
		}

		/// <summary>
		/// DispId 744. The sbyte trigger flag for DCh13 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(744)]
		public virtual sbyte DchY13TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13TrgEnable = value; }
		}

		/// <summary>
		/// DispId 745. The unit string for DCh13 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(745)]
		public virtual string DchY13UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13UnitText = value; }
		}

		/// <summary>
		/// DispId 746. The wave-name string for DCh13 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(746)]
		public virtual string DchY13WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13WaveName = value; }
		}

		/// <summary>
		/// DispId 747. The int wave-type code for DCh13 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(747)]
		public virtual int DchY13WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY13WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY13WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY13WaveType = value; }
		}

		/// <summary>
		/// DispId 748. This is the first trace int for DCh13.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(748)]
		public virtual int TraceMemDg13
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg13", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg13; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg13", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg13 = value; }
		}

		/// <summary>
		/// DispId 749 closes DCh13.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(749)]
		public virtual int TraceMemGrg13
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg13", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg13; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg13", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg13 = value; }
		}

		/// <summary>
		/// DCh14Enable opens DCh14 at DispId 750, running to 765.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(750)]
		public virtual sbyte DCh14Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh14Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh14Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh14Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh14Enable = value; }
		}

		/// <summary>
		/// DispId 751. The int X shift for DCh14 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(751)]
		public virtual int DchX14Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX14Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX14Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX14Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX14Shift = value; }
		}

		/// <summary>
		/// DispId 752. The float amplitude for DCh14 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(752)]
		public virtual float DchY14Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14Amplitude = value; }
		}

		/// <summary>
		/// DispId 753. The int bias for DCh14 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(753)]
		public virtual int DchY14Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14Bias = value; }
		}

		/// <summary>
		/// DispId 754. The int line value for DCh14 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(754)]
		public virtual int DchY14Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14Line = value; }
		}

		/// <summary>
		/// DispId 755. The int border value for DCh14 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(755)]
		public virtual int DchY14LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14LnBor = value; }
		}

		/// <summary>
		/// DispId 756. The color for DCh14 drops alpha on write.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(756), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY14LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY14LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 757. The line-name string for DCh14 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(757)]
		public virtual string DchY14LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14LnName = value; }
		}

		/// <summary>
		/// DispId 758. The float scale for DCh14 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(758)]
		public virtual float DchY14ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14ScaleValue = value; }
		}

		/// <summary>
		/// DispId 759. The sbyte show flag for DCh14 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(759)]
		public virtual sbyte DchY14Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14Show = value; }
		}

		/// <summary>
		/// DispId 760. The sbyte trigger flag for DCh14 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(760)]
		public virtual sbyte DchY14TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14TrgEnable = value; }
		}

		/// <summary>
		/// DispId 761. The unit string for DCh14 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(761)]
		public virtual string DchY14UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14UnitText = value; }
		}

		/// <summary>
		/// DispId 762. The wave-name string for DCh14 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(762)]
		public virtual string DchY14WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14WaveName = value; }
		}

		/// <summary>
		/// DispId 763. The int wave-type code for DCh14 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(763)]
		public virtual int DchY14WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY14WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY14WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY14WaveType = value; }
		}

		/// <summary>
		/// DispId 764. This is the first trace int for DCh14.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(764)]
		public virtual int TraceMemDg14
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg14", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg14; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg14", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg14 = value; }
		}

		/// <summary>
		/// DispId 765 closes DCh14.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(765)]
		public virtual int TraceMemGrg14
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg14", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg14; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg14", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg14 = value; }
		}

		/// <summary>
		/// DCh15Enable opens DCh15 at DispId 766, running to 781.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(766)]
		public virtual sbyte DCh15Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh15Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh15Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh15Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh15Enable = value; }
		}

		/// <summary>
		/// DispId 767. The int X shift for DCh15 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(767)]
		public virtual int DchX15Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX15Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX15Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX15Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX15Shift = value; }
		}

		/// <summary>
		/// DispId 768. The float amplitude for DCh15 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(768)]
		public virtual float DchY15Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15Amplitude = value; }
		}

		/// <summary>
		/// DispId 769. The int bias for DCh15 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(769)]
		public virtual int DchY15Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15Bias = value; }
		}

		/// <summary>
		/// DispId 770. The int line value for DCh15 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(770)]
		public virtual int DchY15Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15Line = value; }
		}

		/// <summary>
		/// DispId 771. The int border value for DCh15 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(771)]
		public virtual int DchY15LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15LnBor = value; }
		}

		/// <summary>
		/// DispId 772. The color for DCh15 is converted both ways.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(772), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY15LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY15LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 773. The line-name string for DCh15 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(773)]
		public virtual string DchY15LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15LnName = value; }
		}

		/// <summary>
		/// DispId 774. The float scale for DCh15 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(774)]
		public virtual float DchY15ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15ScaleValue = value; }
		}

		/// <summary>
		/// DispId 775. The sbyte show flag for DCh15 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(775)]
		public virtual sbyte DchY15Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15Show = value; }
		}

		/// <summary>
		/// DispId 776. The sbyte trigger flag for DCh15 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(776)]
		public virtual sbyte DchY15TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15TrgEnable = value; }
		}

		/// <summary>
		/// DispId 777. The unit string for DCh15 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(777)]
		public virtual string DchY15UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15UnitText = value; }
		}

		/// <summary>
		/// DispId 778. The wave-name string for DCh15 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(778)]
		public virtual string DchY15WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15WaveName = value; }
		}

		/// <summary>
		/// DispId 779. The int wave-type code for DCh15 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(779)]
		public virtual int DchY15WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY15WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY15WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY15WaveType = value; }
		}

		/// <summary>
		/// DispId 780. This is the first trace int for DCh15.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(780)]
		public virtual int TraceMemDg15
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg15", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg15; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg15", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg15 = value; }
		}

		/// <summary>
		/// DispId 781 closes DCh15.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(781)]
		public virtual int TraceMemGrg15
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg15", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg15; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg15", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg15 = value; }
		}

		/// <summary>
		/// DCh16Enable opens DCh16 at DispId 782. This is the last channel group, running to 797,
		/// after which the members are no longer grouped by channel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(782)]
		public virtual sbyte DCh16Enable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh16Enable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DCh16Enable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DCh16Enable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DCh16Enable = value; }
		}

		/// <summary>
		/// DispId 783. The int X shift for DCh16 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(783)]
		public virtual int DchX16Shift
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX16Shift", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchX16Shift; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchX16Shift", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchX16Shift = value; }
		}

		/// <summary>
		/// DispId 784. The float amplitude for DCh16 is rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(784)]
		public virtual float DchY16Amplitude
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Amplitude", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16Amplitude; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Amplitude", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16Amplitude = value; }
		}

		/// <summary>
		/// DispId 785. The int bias for DCh16 has no fraction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(785)]
		public virtual int DchY16Bias
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Bias", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16Bias; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Bias", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16Bias = value; }
		}

		/// <summary>
		/// DispId 786. The int line value for DCh16 is passed straight through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(786)]
		public virtual int DchY16Line
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Line", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16Line; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Line", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16Line = value; }
		}

		/// <summary>
		/// DispId 787. The int border value for DCh16 has no bounds here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(787)]
		public virtual int DchY16LnBor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16LnBor", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16LnBor; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16LnBor", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16LnBor = value; }
		}

		/// <summary>
		/// DispId 788. The color for DCh16 is stored in OLE byte order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(788), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color DchY16LnCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16LnCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.DchY16LnCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16LnCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16LnCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 789. The line-name string for DCh16 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(789)]
		public virtual string DchY16LnName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16LnName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16LnName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16LnName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16LnName = value; }
		}

		/// <summary>
		/// DispId 790. The float scale for DCh16 is subject to single-precision rounding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(790)]
		public virtual float DchY16ScaleValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16ScaleValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16ScaleValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16ScaleValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16ScaleValue = value; }
		}

		/// <summary>
		/// DispId 791. The sbyte show flag for DCh16 is returned as reported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(791)]
		public virtual sbyte DchY16Show
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Show", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16Show; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16Show", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16Show = value; }
		}

		/// <summary>
		/// DispId 792. The sbyte trigger flag for DCh16 has its own DispId.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(792)]
		public virtual sbyte DchY16TrgEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16TrgEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16TrgEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16TrgEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16TrgEnable = value; }
		}

		/// <summary>
		/// DispId 793. The unit string for DCh16 is forwarded as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(793)]
		public virtual string DchY16UnitText
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16UnitText", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16UnitText; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16UnitText", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16UnitText = value; }
		}

		/// <summary>
		/// DispId 794. The wave-name string for DCh16 is forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(794)]
		public virtual string DchY16WaveName
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16WaveName", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16WaveName; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16WaveName", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16WaveName = value; }
		}

		/// <summary>
		/// DispId 795. The int wave-type code for DCh16 passes through.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(795)]
		public virtual int DchY16WaveType
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16WaveType", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DchY16WaveType; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DchY16WaveType", AxHost.ActiveXInvokeKind.PropertySet); ocx.DchY16WaveType = value; }
		}

		/// <summary>
		/// DispId 796. This is the first trace int for DCh16.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(796)]
		public virtual int TraceMemDg16
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg16", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemDg16; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemDg16", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemDg16 = value; }
		}

		/// <summary>
		/// DispId 797 closes DCh16, the last of the per-channel members.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(797)]
		public virtual int TraceMemGrg16
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg16", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceMemGrg16; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceMemGrg16", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceMemGrg16 = value; }
		}

		/// <summary>
		/// Four pairs of float members follow at DispIds 798 to 805, one P member and one N member
		/// for each Y axis index from 1 to 4. Each member is written independently, and the wrapper
		/// applies no check between a pair.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(798)]
		public virtual float AxisY1PScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY1PScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY1PScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY1PScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY1PScale = value; }
		}

		/// <summary>
		/// DispId 799. This is the N partner of AxisY1PScale, rounded to single precision.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(799)]
		public virtual float AxisY1NScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY1NScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY1NScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY1NScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY1NScale = value; }
		}

		/// <summary>
		/// DispId 800. This is the P member for axis index 2.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(800)]
		public virtual float AxisY2PScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY2PScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY2PScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY2PScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY2PScale = value; }
		}

		/// <summary>
		/// DispId 801. This is the N member for axis index 2.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(801)]
		public virtual float AxisY2NScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY2NScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY2NScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY2NScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY2NScale = value; }
		}

		/// <summary>
		/// DispId 802. This is the P member for axis index 3.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(802)]
		public virtual float AxisY3PScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY3PScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY3PScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY3PScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY3PScale = value; }
		}

		/// <summary>
		/// DispId 803. This is the N member for axis index 3.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(803)]
		public virtual float AxisY3NScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY3NScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY3NScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY3NScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY3NScale = value; }
		}

		/// <summary>
		/// DispId 804. This is the P member for axis index 4.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(804)]
		public virtual float AxisY4PScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY4PScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY4PScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY4PScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY4PScale = value; }
		}

		/// <summary>
		/// DispId 805. The N member for axis index 4 closes the axis scale block.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(805)]
		public virtual float AxisY4NScale
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY4NScale", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisY4NScale; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisY4NScale", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisY4NScale = value; }
		}

		/// <summary>
		/// DispId 806. This sbyte starts a block of cursor members running to DispId 817. The names
		/// keep the Cursol spelling up to 811 and switch to Cursor from 812, so searches need both
		/// forms.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(806)]
		public virtual sbyte YkCursolEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkCursolEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.YkCursolEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("YkCursolEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.YkCursolEnable = value; }
		}

		/// <summary>
		/// DispId 807. This sbyte flag has a B-suffixed twin at 808.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(807)]
		public virtual sbyte CursolEnable
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolEnable", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursolEnable; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolEnable", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursolEnable = value; }
		}

		/// <summary>
		/// DispId 808. This is the B counterpart of CursolEnable, set by its own call.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(808)]
		public virtual sbyte CursolEnableB
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolEnableB", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursolEnableB; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolEnableB", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursolEnableB = value; }
		}

		/// <summary>
		/// DispId 809. This int is paired with CursolXdatB, and the wrapper does not enforce any
		/// order between the two.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(809)]
		public virtual int CursolXdat
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolXdat", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursolXdat; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolXdat", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursolXdat = value; }
		}

		/// <summary>
		/// DispId 810. This is the B counterpart of CursolXdat.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(810)]
		public virtual int CursolXdatB
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolXdatB", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursolXdatB; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolXdatB", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursolXdatB = value; }
		}

		/// <summary>
		/// DispId 811. This is an sbyte flag forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(811)]
		public virtual sbyte CursolAFollowingGraph
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolAFollowingGraph", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursolAFollowingGraph; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursolAFollowingGraph", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursolAFollowingGraph = value; }
		}

		/// <summary>
		/// DispId 812. This color uses the same OLE conversion as the channel colors, and it is
		/// followed by int Ln and Bo members for the same cursor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(812), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color CursorACl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorACl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.CursorACl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorACl", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursorACl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 813. This int belongs with CursorACl and CursorABo.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(813)]
		public virtual int CursorALn
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorALn", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursorALn; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorALn", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursorALn = value; }
		}

		/// <summary>
		/// DispId 814. This int closes the A cursor trio.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(814)]
		public virtual int CursorABo
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorABo", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursorABo; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorABo", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursorABo = value; }
		}

		/// <summary>
		/// DispId 815. The B cursor color is converted both ways, with alpha dropped.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(815), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color CursorBCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorBCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.CursorBCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorBCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursorBCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 816. This int belongs with CursorBCl.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(816)]
		public virtual int CursorBLn
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorBLn", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursorBLn; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorBLn", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursorBLn = value; }
		}

		/// <summary>
		/// DispId 817. This int closes the B cursor trio.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(817)]
		public virtual int CursorBBo
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorBBo", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.CursorBBo; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("CursorBBo", AxHost.ActiveXInvokeKind.PropertySet); ocx.CursorBBo = value; }
		}

		/// <summary>
		/// DispId 818. The trigger color follows the same Cl, Ln, Bo pattern as the cursors.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(818), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color TriggerCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TriggerCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.TriggerCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TriggerCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.TriggerCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 819. This int belongs with TriggerCl.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(819)]
		public virtual int TriggerLn
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TriggerLn", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TriggerLn; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TriggerLn", AxHost.ActiveXInvokeKind.PropertySet); ocx.TriggerLn = value; }
		}

		/// <summary>
		/// DispId 820. This int closes the trigger trio.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(820)]
		public virtual int TriggerBo
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TriggerBo", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TriggerBo; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TriggerBo", AxHost.ActiveXInvokeKind.PropertySet); ocx.TriggerBo = value; }
		}

		/// <summary>
		/// DispId 821. This int is passed straight through with no bounds.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(821)]
		public virtual int TrgPntX
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TrgPntX", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TrgPntX; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TrgPntX", AxHost.ActiveXInvokeKind.PropertySet); ocx.TrgPntX = value; }
		}

		/// <summary>
		/// DispId 822. This is an sbyte flag forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(822)]
		public virtual sbyte TrgPointMove
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TrgPointMove", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TrgPointMove; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TrgPointMove", AxHost.ActiveXInvokeKind.PropertySet); ocx.TrgPointMove = value; }
		}

		/// <summary>
		/// DispId 823. This is an sbyte flag, subject to the usual wrap on unchecked casts.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(823)]
		public virtual sbyte WaveMixture
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("WaveMixture", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.WaveMixture; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("WaveMixture", AxHost.ActiveXInvokeKind.PropertySet); ocx.WaveMixture = value; }
		}

		/// <summary>
		/// DispId 824. SampleTime is the only double in this file, so a value such as 0.1 keeps
		/// double precision here, unlike the float members.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(824)]
		public virtual double SampleTime
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SampleTime", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SampleTime; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SampleTime", AxHost.ActiveXInvokeKind.PropertySet); ocx.SampleTime = value; }
		}

		/// <summary>
		/// DispId 825. This is an int, so any fractional time has to be rounded by the caller.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(825)]
		public virtual int ScreenTime
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ScreenTime", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ScreenTime; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ScreenTime", AxHost.ActiveXInvokeKind.PropertySet); ocx.ScreenTime = value; }
		}

		/// <summary>
		/// DispId 826. This is an int forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(826)]
		public virtual int GridTime
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("GridTime", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.GridTime; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("GridTime", AxHost.ActiveXInvokeKind.PropertySet); ocx.GridTime = value; }
		}

		/// <summary>
		/// DispId 827. This is a string rather than a DateTime, and the wrapper does no parsing or
		/// formatting of it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(827)]
		public virtual string DispStartTime
		{
			// Text comes back exactly as the control returns it, so callers must parse it
			// themselves.
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DispStartTime", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DispStartTime; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DispStartTime", AxHost.ActiveXInvokeKind.PropertySet); ocx.DispStartTime = value; }
		}

		/// <summary>
		/// DispId 828. This is a string partner of DispStartTime, with no format check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(828)]
		public virtual string DispEndTime
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DispEndTime", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.DispEndTime; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("DispEndTime", AxHost.ActiveXInvokeKind.PropertySet); ocx.DispEndTime = value; }
		}

		/// <summary>
		/// DispId 829. This is an int forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(829)]
		public virtual int ScrollY
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ScrollY", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.ScrollY; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("ScrollY", AxHost.ActiveXInvokeKind.PropertySet); ocx.ScrollY = value; }
		}

		/// <summary>
		/// DispId 830. This is an int with no bounds in the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(830)]
		public virtual int AxisXOffset
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisXOffset", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisXOffset; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisXOffset", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisXOffset = value; }
		}

		/// <summary>
		/// DispId 831. This color uses the same OLE conversion, so a system color is stored as its
		/// index with the high bit set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(831), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color AxisColor
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisColor", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.AxisColor); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisColor", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisColor = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 832. This is an int forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(832)]
		public virtual int AxisBorder
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisBorder", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.AxisBorder; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("AxisBorder", AxHost.ActiveXInvokeKind.PropertySet); ocx.AxisBorder = value; }
		}

		/// <summary>
		/// DispId 833. This color starts the Cl, Ln, Bo trio for SubXAxis.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(833), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color SubXAxisCl
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisCl", AxHost.ActiveXInvokeKind.PropertyGet); return AxHost.GetColorFromOleColor(ocx.SubXAxisCl); }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisCl", AxHost.ActiveXInvokeKind.PropertySet); ocx.SubXAxisCl = AxHost.GetOleColorFromColor(value); }
		}

		/// <summary>
		/// DispId 834. This int belongs with SubXAxisCl.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(834)]
		public virtual int SubXAxisLn
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisLn", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubXAxisLn; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisLn", AxHost.ActiveXInvokeKind.PropertySet); ocx.SubXAxisLn = value; }
		}

		/// <summary>
		/// DispId 835. This int closes the SubXAxis trio.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(835)]
		public virtual int SubXAxisBo
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisBo", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubXAxisBo; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisBo", AxHost.ActiveXInvokeKind.PropertySet); ocx.SubXAxisBo = value; }
		}

		/// <summary>
		/// DispId 836. This is an int with no zero or range check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(836)]
		public virtual int SubXAxisPartValue
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisPartValue", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubXAxisPartValue; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubXAxisPartValue", AxHost.ActiveXInvokeKind.PropertySet); ocx.SubXAxisPartValue = value; }
		}

		/// <summary>
		/// DispId 837. This is an int forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(837)]
		public virtual int SubDrawPtr
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubDrawPtr", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.SubDrawPtr; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("SubDrawPtr", AxHost.ActiveXInvokeKind.PropertySet); ocx.SubDrawPtr = value; }
		}

		/// <summary>
		/// DispId 838. This is an int forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(838)]
		public virtual int Haba
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Haba", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Haba; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Haba", AxHost.ActiveXInvokeKind.PropertySet); ocx.Haba = value; }
		}

		/// <summary>
		/// DispId 839. This is an int forwarded unchanged, written separately from Haba.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(839)]
		public virtual int Takasa
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Takasa", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.Takasa; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("Takasa", AxHost.ActiveXInvokeKind.PropertySet); ocx.Takasa = value; }
		}

		/// <summary>
		/// DispId 840. The font is passed as a plain string, not a System.Drawing.Font, so the
		/// wrapper does not check whether the name exists.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(840)]
		public virtual string XYTxtFont
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("XYTxtFont", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.XYTxtFont; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("XYTxtFont", AxHost.ActiveXInvokeKind.PropertySet); ocx.XYTxtFont = value; }
		}

		/// <summary>
		/// DispId 841. This int is set independently of XYTxtFont.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(841)]
		public virtual int XYTxtFontSize
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("XYTxtFontSize", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.XYTxtFontSize; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("XYTxtFontSize", AxHost.ActiveXInvokeKind.PropertySet); ocx.XYTxtFontSize = value; }
		}

		/// <summary>
		/// DispId 842. This is an sbyte flag forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(842)]
		public virtual sbyte MainShow
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("MainShow", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.MainShow; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("MainShow", AxHost.ActiveXInvokeKind.PropertySet); ocx.MainShow = value; }
		}

		/// <summary>
		/// DispId 843. This is an int selector with no enum or range applied.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(843)]
		public virtual int TraceSelect
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceSelect", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceSelect; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceSelect", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceSelect = value; }
		}

		/// <summary>
		/// DispId 844 is the highest DispId in this file. This is an int forwarded unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(844)]
		public virtual int TraceRealCont
		{
			get { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceRealCont", AxHost.ActiveXInvokeKind.PropertyGet); return ocx.TraceRealCont; }
			set { if(ocx == null) throw new AxHost.InvalidActiveXStateException("TraceRealCont", AxHost.ActiveXInvokeKind.PropertySet); ocx.TraceRealCont = value; }
		}
        #endregion
	}
}
