/*
 * Exposes settings of a hosted ActiveX control to Windows Forms code as typed .NET properties on
 * an AxHost subclass. Every getter and setter first checks the ocx field. When it is null, the
 * accessor throws AxHost.InvalidActiveXStateException naming the property and whether it was a get
 * or a set; otherwise it reads or writes the same-named member on ocx. Color properties pass
 * through AxHost's OLE color converters, so callers see System.Drawing.Color while ocx receives a
 * 32-bit OLE color; float, sbyte and string values pass unchanged. No state is held in these
 * members beyond ocx itself, so the properties can be read or written in any order whenever ocx is
 * set.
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
		/// Hidden stops the Windows Forms designer from writing this property into generated
		/// initialization code, so only running code sets it. DispId(345) ties the property to the
		/// control member with that dispatch identifier. Virtual lets a subclass intercept the
		/// forwarding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(345)]
		public virtual sbyte YkCursolEnableB
		{
			// Each read goes to ocx again and nothing is cached here, so two reads can return
			// different values if the control's state changed between them.
			get
			{
				// Every accessor in this class shares this guard. With ocx null there is no
				// interface to forward to, and throwing a named state exception here takes the
				// place of the NullReferenceException the next line would otherwise raise.
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolEnableB",
						AxHost.ActiveXInvokeKind.PropertyGet);
				// The value stays a signed byte rather than a bool and is not mapped, so callers
				// test the raw number themselves.
				return ocx.YkCursolEnableB;
			}
			set
			{
				// PropertySet here, versus PropertyGet in the getter, tells whoever catches the
				// exception which direction of access failed.
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolEnableB",
						AxHost.ActiveXInvokeKind.PropertySet);
				// There is no range check, so any sbyte from -128 to 127 is handed to the control
				// unchanged.
				ocx.YkCursolEnableB = value;
			}
		}

		/// <summary>
		/// ComAliasName records that the control's side of this property is a 32-bit unsigned OLE
		/// color, while .NET callers work with System.Drawing.Color; the accessors convert in each
		/// direction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(346), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color YkCursolClr
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolClr",
						AxHost.ActiveXInvokeKind.PropertyGet);
				// GetColorFromOleColor reads the value as 0x00BBGGRR, so an OLE value of
				// 0x000000FF comes back with R=255, G=0 and B=0, fully opaque.
				return AxHost.GetColorFromOleColor(ocx.YkCursolClr);
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolClr",
						AxHost.ActiveXInvokeKind.PropertySet);
				// The reverse conversion packs red into the low byte, then green, then blue, so
				// Color.FromArgb(0x12, 0x34, 0x56) is sent as 0x00563412. Alpha is not carried, so
				// any transparency on the Color is dropped. System colors such as
				// SystemColors.Window are sent as a system-color index with the high bit set
				// rather than as fixed RGB.
				ocx.YkCursolClr = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// This color is set independently of YkCursolClr: nothing in this class copies one into
		/// the other. Both use the same OLE conversions in each direction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(347), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color YkCursolClrB
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolClrB",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return AxHost.GetColorFromOleColor(ocx.YkCursolClrB);
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolClrB",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkCursolClrB = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Floats are forwarded without conversion or filtering, so NaN, infinities and values of
		/// any magnitude reach the control as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(348)]
		public virtual float YkCursolYDat
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolYDat",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkCursolYDat;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolYDat",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkCursolYDat = value;
			}
		}

		/// <summary>
		/// This is the B counterpart of YkCursolYDat with its own DispId, 349; reading or writing
		/// one never touches the other in this class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(349)]
		public virtual float YkCursolYDatB
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolYDatB",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkCursolYDatB;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkCursolYDatB",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkCursolYDatB = value;
			}
		}

		/// <summary>
		/// This is the first of four numbered pairs, Y1 to Y4. Each pair has a plain value and a B
		/// value, with DispIds running without gaps from 350 (Y1) to 357 (Y4 B). Any member added
		/// to the series needs the DispId the control defines for it, not simply the next free
		/// number.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(350)]
		public virtual float YkY1CsYDat
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY1CsYDat",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY1CsYDat;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY1CsYDat",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY1CsYDat = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(351)]
		public virtual float YkY1CsYDatB
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY1CsYDatB",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY1CsYDatB;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY1CsYDatB",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY1CsYDatB = value;
			}
		}

		/// <summary>
		/// The plain value of pair n sits at DispId 348 + 2n and its B value one higher. For Y2
		/// that gives 348 + 4 = 352, with B at 353.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(352)]
		public virtual float YkY2CsYDat
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY2CsYDat",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY2CsYDat;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY2CsYDat",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY2CsYDat = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(353)]
		public virtual float YkY2CsYDatB
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY2CsYDatB",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY2CsYDatB;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY2CsYDatB",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY2CsYDatB = value;
			}
		}

		/// <summary>
		/// Y3 follows the same pattern: 348 + 6 = 354 for the plain value and 355 for B.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(354)]
		public virtual float YkY3CsYDat
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY3CsYDat",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY3CsYDat;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY3CsYDat",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY3CsYDat = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(355)]
		public virtual float YkY3CsYDatB
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY3CsYDatB",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY3CsYDatB;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY3CsYDatB",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY3CsYDatB = value;
			}
		}

		/// <summary>
		/// Y4 takes 356 and 357, which closes the numbered series just before the channel limits
		/// begin at 358.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(356)]
		public virtual float YkY4CsYDat
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY4CsYDat",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY4CsYDat;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY4CsYDat",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY4CsYDat = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(357)]
		public virtual float YkY4CsYDatB
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY4CsYDatB",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.YkY4CsYDatB;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("YkY4CsYDatB",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.YkY4CsYDatB = value;
			}
		}

		/// <summary>
		/// Each channel's Max and Min are separate properties, written one call at a time, and
		/// nothing here checks that Max exceeds Min. For example, moving channel 1 from 0–10 to
		/// 20–30 by setting Min first sends Min 20 while Max is still 10, and the control receives
		/// that inverted pair as is. Setting Max first when raising a range, and Min first when
		/// lowering it, avoids that intermediate state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(358)]
		public virtual float Ch1DataMax
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch1DataMax",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch1DataMax;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch1DataMax",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch1DataMax = value;
			}
		}

		/// <summary>
		/// For channel n, Max sits at DispId 356 + 2n and Min at 357 + 2n, so channel 1 gives 358
		/// and 359.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(359)]
		public virtual float Ch1DataMin
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch1DataMin",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch1DataMin;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch1DataMin",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch1DataMin = value;
			}
		}

		/// <summary>
		/// Channel 2 gives 356 + 4 = 360 for Max and 361 for its Min partner.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(360)]
		public virtual float Ch2DataMax
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch2DataMax",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch2DataMax;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch2DataMax",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch2DataMax = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(361)]
		public virtual float Ch2DataMin
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch2DataMin",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch2DataMin;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch2DataMin",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch2DataMin = value;
			}
		}

		/// <summary>
		/// Channel 3 takes DispIds 362 and 363; as with the other channels, its Max and Min can be
		/// written in either order here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(362)]
		public virtual float Ch3DataMax
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch3DataMax",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch3DataMax;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch3DataMax",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch3DataMax = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(363)]
		public virtual float Ch3DataMin
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch3DataMin",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch3DataMin;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch3DataMin",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch3DataMin = value;
			}
		}

		/// <summary>
		/// Channel 4 is the last channel range and ends at DispId 365; the next member,
		/// GrpBackColor, jumps to 381.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(364)]
		public virtual float Ch4DataMax
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch4DataMax",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch4DataMax;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch4DataMax",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch4DataMax = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(365)]
		public virtual float Ch4DataMin
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch4DataMin",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Ch4DataMin;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Ch4DataMin",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Ch4DataMin = value;
			}
		}

		/// <summary>
		/// Color.Empty does not mean "use the default" here. It has R, G and B of zero, so it is
		/// sent as OLE value 0 and reads back as opaque black.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(381), ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color GrpBackColor
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("GrpBackColor",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return AxHost.GetColorFromOleColor(ocx.GrpBackColor);
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("GrpBackColor",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.GrpBackColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Text is forwarded verbatim, with no trimming, length limit or null handling in this
		/// class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(382)]
		public virtual string AchY1LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY1LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY1LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY1LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY1LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(383)]
		public virtual string AchY2LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY2LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY2LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY2LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY2LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(384)]
		public virtual string AchY3LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY3LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY3LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY3LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY3LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(385)]
		public virtual string AchY4LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY4LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY4LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY4LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY4LnName = value;
			}
		}

		/// <summary>
		/// The Dch series has eight line names, Y1 to Y8, at DispIds 386 to 393, against four Ach
		/// line names at 382 to 385.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(386)]
		public virtual string DchY1LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY1LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY1LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY1LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY1LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(387)]
		public virtual string DchY2LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY2LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY2LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY2LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY2LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(388)]
		public virtual string DchY3LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY3LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY3LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY3LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY3LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(389)]
		public virtual string DchY4LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY4LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY4LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY4LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY4LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(390)]
		public virtual string DchY5LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY5LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY5LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY5LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY5LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(391)]
		public virtual string DchY6LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY6LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY6LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY6LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY6LnName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(392)]
		public virtual string DchY7LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY7LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY7LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY7LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY7LnName = value;
			}
		}

		/// <summary>
		/// DchY8 closes the Dch series at DispId 393, right before the Ach wave names start at 394.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(393)]
		public virtual string DchY8LnName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY8LnName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DchY8LnName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("DchY8LnName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DchY8LnName = value;
			}
		}

		/// <summary>
		/// This wave name is a separate control member from AchY1LnName. Writing one leaves the
		/// other as it was, as far as this class is concerned.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(394)]
		public virtual string AchY1WaveName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY1WaveName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY1WaveName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY1WaveName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY1WaveName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(395)]
		public virtual string AchY2WaveName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY2WaveName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY2WaveName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY2WaveName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY2WaveName = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(396)]
		public virtual string AchY3WaveName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY3WaveName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY3WaveName;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY3WaveName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY3WaveName = value;
			}
		}

		/// <summary>
		/// Each Ach wave name's DispId is its line name's plus 12, for example 382 + 12 = 394 for
		/// Y1 and 385 + 12 = 397 for Y4.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(397)]
		public virtual string AchY4WaveName
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY4WaveName",
						AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AchY4WaveName;
			}
			set
			{
				// As in every setter here, the null check runs before the write, so a thrown
				// exception leaves ocx untouched.
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AchY4WaveName",
						AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AchY4WaveName = value;
			}
		}
        #endregion
	}
}
