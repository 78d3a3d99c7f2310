// Stands in for the graph ActiveX control: the properties of _DGrpVGLdr. Per-channel values live in
// the channel tables a (analog 1-8) and d (digital 1-16) that the drawing reads; AxisXOffset and the
// methods are in GrpVGLdrClass.cs.
namespace GRPVGLDRLib
{
	public partial class GrpVGLdrClass
	{
		public sbyte ACh1Enable { get { return a[0].Enable; } set { a[0].Enable = value; } }
		public sbyte ACh1TraceMemType { get { return a[0].MemType; } set { a[0].MemType = value; } }
		public int AchX1Shift { get { return a[0].XShift; } set { a[0].XShift = value; } }
		public float AchY1Amplitude { get { return a[0].Amplitude; } set { a[0].Amplitude = value; } }
		public int AchY1Bias { get { return a[0].Bias; } set { a[0].Bias = value; } }
		public int AchY1Line { get { return a[0].Line; } set { a[0].Line = value; } }
		public int AchY1LnBor { get { return a[0].LnBor; } set { a[0].LnBor = value; } }
		public uint AchY1LnCl { get { return a[0].LnCl; } set { a[0].LnCl = value; } }
		public string AchY1LnName { get { return a[0].LnName; } set { a[0].LnName = value; } }
		public float AchY1ScaleValue { get { return a[0].ScaleValue; } set { a[0].ScaleValue = value; } }
		public sbyte AchY1Show { get { return a[0].Show; } set { a[0].Show = value; } }
		public sbyte AchY1TrgEnable { get { return a[0].TrgEnable; } set { a[0].TrgEnable = value; } }
		public string AchY1UnitText { get { return a[0].UnitText; } set { a[0].UnitText = value; } }
		public string AchY1WaveName { get { return a[0].WaveName; } set { a[0].WaveName = value; } }
		public int AchY1WaveType { get { return a[0].WaveType; } set { a[0].WaveType = value; } }
		public int Y1ConvDivi { get { return a[0].ConvDivi; } set { a[0].ConvDivi = value; } }
		public int Y1ConvMult { get { return a[0].ConvMult; } set { a[0].ConvMult = value; } }
		public int TraceMemCh1 { get { return a[0].Mem; } set { a[0].Mem = value; } }
		public float Ch1DataMax { get { return a[0].DataMax; } set { a[0].DataMax = value; } }
		public float Ch1DataMin { get { return a[0].DataMin; } set { a[0].DataMin = value; } }
		public float YkY1CsYDat { get { return a[0].CsYDat; } set { a[0].CsYDat = value; } }
		public float YkY1CsYDatB { get { return a[0].CsYDatB; } set { a[0].CsYDatB = value; } }
		public sbyte ACh2Enable { get { return a[1].Enable; } set { a[1].Enable = value; } }
		public sbyte ACh2TraceMemType { get { return a[1].MemType; } set { a[1].MemType = value; } }
		public int AchX2Shift { get { return a[1].XShift; } set { a[1].XShift = value; } }
		public float AchY2Amplitude { get { return a[1].Amplitude; } set { a[1].Amplitude = value; } }
		public int AchY2Bias { get { return a[1].Bias; } set { a[1].Bias = value; } }
		public int AchY2Line { get { return a[1].Line; } set { a[1].Line = value; } }
		public int AchY2LnBor { get { return a[1].LnBor; } set { a[1].LnBor = value; } }
		public uint AchY2LnCl { get { return a[1].LnCl; } set { a[1].LnCl = value; } }
		public string AchY2LnName { get { return a[1].LnName; } set { a[1].LnName = value; } }
		public float AchY2ScaleValue { get { return a[1].ScaleValue; } set { a[1].ScaleValue = value; } }
		public sbyte AchY2Show { get { return a[1].Show; } set { a[1].Show = value; } }
		public sbyte AchY2TrgEnable { get { return a[1].TrgEnable; } set { a[1].TrgEnable = value; } }
		public string AchY2UnitText { get { return a[1].UnitText; } set { a[1].UnitText = value; } }
		public string AchY2WaveName { get { return a[1].WaveName; } set { a[1].WaveName = value; } }
		public int AchY2WaveType { get { return a[1].WaveType; } set { a[1].WaveType = value; } }
		public int Y2ConvDivi { get { return a[1].ConvDivi; } set { a[1].ConvDivi = value; } }
		public int Y2ConvMult { get { return a[1].ConvMult; } set { a[1].ConvMult = value; } }
		public int TraceMemCh2 { get { return a[1].Mem; } set { a[1].Mem = value; } }
		public float Ch2DataMax { get { return a[1].DataMax; } set { a[1].DataMax = value; } }
		public float Ch2DataMin { get { return a[1].DataMin; } set { a[1].DataMin = value; } }
		public float YkY2CsYDat { get { return a[1].CsYDat; } set { a[1].CsYDat = value; } }
		public float YkY2CsYDatB { get { return a[1].CsYDatB; } set { a[1].CsYDatB = value; } }
		public sbyte ACh3Enable { get { return a[2].Enable; } set { a[2].Enable = value; } }
		public sbyte ACh3TraceMemType { get { return a[2].MemType; } set { a[2].MemType = value; } }
		public int AchX3Shift { get { return a[2].XShift; } set { a[2].XShift = value; } }
		public float AchY3Amplitude { get { return a[2].Amplitude; } set { a[2].Amplitude = value; } }
		public int AchY3Bias { get { return a[2].Bias; } set { a[2].Bias = value; } }
		public int AchY3Line { get { return a[2].Line; } set { a[2].Line = value; } }
		public int AchY3LnBor { get { return a[2].LnBor; } set { a[2].LnBor = value; } }
		public uint AchY3LnCl { get { return a[2].LnCl; } set { a[2].LnCl = value; } }
		public string AchY3LnName { get { return a[2].LnName; } set { a[2].LnName = value; } }
		public float AchY3ScaleValue { get { return a[2].ScaleValue; } set { a[2].ScaleValue = value; } }
		public sbyte AchY3Show { get { return a[2].Show; } set { a[2].Show = value; } }
		public sbyte AchY3TrgEnable { get { return a[2].TrgEnable; } set { a[2].TrgEnable = value; } }
		public string AchY3UnitText { get { return a[2].UnitText; } set { a[2].UnitText = value; } }
		public string AchY3WaveName { get { return a[2].WaveName; } set { a[2].WaveName = value; } }
		public int AchY3WaveType { get { return a[2].WaveType; } set { a[2].WaveType = value; } }
		public int Y3ConvDivi { get { return a[2].ConvDivi; } set { a[2].ConvDivi = value; } }
		public int Y3ConvMult { get { return a[2].ConvMult; } set { a[2].ConvMult = value; } }
		public int TraceMemCh3 { get { return a[2].Mem; } set { a[2].Mem = value; } }
		public float Ch3DataMax { get { return a[2].DataMax; } set { a[2].DataMax = value; } }
		public float Ch3DataMin { get { return a[2].DataMin; } set { a[2].DataMin = value; } }
		public float YkY3CsYDat { get { return a[2].CsYDat; } set { a[2].CsYDat = value; } }
		public float YkY3CsYDatB { get { return a[2].CsYDatB; } set { a[2].CsYDatB = value; } }
		public sbyte ACh4Enable { get { return a[3].Enable; } set { a[3].Enable = value; } }
		public sbyte ACh4TraceMemType { get { return a[3].MemType; } set { a[3].MemType = value; } }
		public int AchX4Shift { get { return a[3].XShift; } set { a[3].XShift = value; } }
		public float AchY4Amplitude { get { return a[3].Amplitude; } set { a[3].Amplitude = value; } }
		public int AchY4Bias { get { return a[3].Bias; } set { a[3].Bias = value; } }
		public int AchY4Line { get { return a[3].Line; } set { a[3].Line = value; } }
		public int AchY4LnBor { get { return a[3].LnBor; } set { a[3].LnBor = value; } }
		public uint AchY4LnCl { get { return a[3].LnCl; } set { a[3].LnCl = value; } }
		public string AchY4LnName { get { return a[3].LnName; } set { a[3].LnName = value; } }
		public float AchY4ScaleValue { get { return a[3].ScaleValue; } set { a[3].ScaleValue = value; } }
		public sbyte AchY4Show { get { return a[3].Show; } set { a[3].Show = value; } }
		public sbyte AchY4TrgEnable { get { return a[3].TrgEnable; } set { a[3].TrgEnable = value; } }
		public string AchY4UnitText { get { return a[3].UnitText; } set { a[3].UnitText = value; } }
		public string AchY4WaveName { get { return a[3].WaveName; } set { a[3].WaveName = value; } }
		public int AchY4WaveType { get { return a[3].WaveType; } set { a[3].WaveType = value; } }
		public int Y4ConvDivi { get { return a[3].ConvDivi; } set { a[3].ConvDivi = value; } }
		public int Y4ConvMult { get { return a[3].ConvMult; } set { a[3].ConvMult = value; } }
		public int TraceMemCh4 { get { return a[3].Mem; } set { a[3].Mem = value; } }
		public float Ch4DataMax { get { return a[3].DataMax; } set { a[3].DataMax = value; } }
		public float Ch4DataMin { get { return a[3].DataMin; } set { a[3].DataMin = value; } }
		public float YkY4CsYDat { get { return a[3].CsYDat; } set { a[3].CsYDat = value; } }
		public float YkY4CsYDatB { get { return a[3].CsYDatB; } set { a[3].CsYDatB = value; } }
		public sbyte ACh5Enable { get { return a[4].Enable; } set { a[4].Enable = value; } }
		public sbyte ACh5TraceMemType { get { return a[4].MemType; } set { a[4].MemType = value; } }
		public int AchX5Shift { get { return a[4].XShift; } set { a[4].XShift = value; } }
		public float AchY5Amplitude { get { return a[4].Amplitude; } set { a[4].Amplitude = value; } }
		public int AchY5Bias { get { return a[4].Bias; } set { a[4].Bias = value; } }
		public int AchY5Line { get { return a[4].Line; } set { a[4].Line = value; } }
		public int AchY5LnBor { get { return a[4].LnBor; } set { a[4].LnBor = value; } }
		public uint AchY5LnCl { get { return a[4].LnCl; } set { a[4].LnCl = value; } }
		public string AchY5LnName { get { return a[4].LnName; } set { a[4].LnName = value; } }
		public float AchY5ScaleValue { get { return a[4].ScaleValue; } set { a[4].ScaleValue = value; } }
		public sbyte AchY5Show { get { return a[4].Show; } set { a[4].Show = value; } }
		public sbyte AchY5TrgEnable { get { return a[4].TrgEnable; } set { a[4].TrgEnable = value; } }
		public string AchY5UnitText { get { return a[4].UnitText; } set { a[4].UnitText = value; } }
		public string AchY5WaveName { get { return a[4].WaveName; } set { a[4].WaveName = value; } }
		public int AchY5WaveType { get { return a[4].WaveType; } set { a[4].WaveType = value; } }
		public int Y5ConvDivi { get { return a[4].ConvDivi; } set { a[4].ConvDivi = value; } }
		public int Y5ConvMult { get { return a[4].ConvMult; } set { a[4].ConvMult = value; } }
		public int TraceMemCh5 { get { return a[4].Mem; } set { a[4].Mem = value; } }
		public float Ch5DataMax { get { return a[4].DataMax; } set { a[4].DataMax = value; } }
		public float Ch5DataMin { get { return a[4].DataMin; } set { a[4].DataMin = value; } }
		public float YkY5CsYDat { get { return a[4].CsYDat; } set { a[4].CsYDat = value; } }
		public float YkY5CsYDatB { get { return a[4].CsYDatB; } set { a[4].CsYDatB = value; } }
		public sbyte ACh6Enable { get { return a[5].Enable; } set { a[5].Enable = value; } }
		public sbyte ACh6TraceMemType { get { return a[5].MemType; } set { a[5].MemType = value; } }
		public int AchX6Shift { get { return a[5].XShift; } set { a[5].XShift = value; } }
		public float AchY6Amplitude { get { return a[5].Amplitude; } set { a[5].Amplitude = value; } }
		public int AchY6Bias { get { return a[5].Bias; } set { a[5].Bias = value; } }
		public int AchY6Line { get { return a[5].Line; } set { a[5].Line = value; } }
		public int AchY6LnBor { get { return a[5].LnBor; } set { a[5].LnBor = value; } }
		public uint AchY6LnCl { get { return a[5].LnCl; } set { a[5].LnCl = value; } }
		public string AchY6LnName { get { return a[5].LnName; } set { a[5].LnName = value; } }
		public float AchY6ScaleValue { get { return a[5].ScaleValue; } set { a[5].ScaleValue = value; } }
		public sbyte AchY6Show { get { return a[5].Show; } set { a[5].Show = value; } }
		public sbyte AchY6TrgEnable { get { return a[5].TrgEnable; } set { a[5].TrgEnable = value; } }
		public string AchY6UnitText { get { return a[5].UnitText; } set { a[5].UnitText = value; } }
		public string AchY6WaveName { get { return a[5].WaveName; } set { a[5].WaveName = value; } }
		public int AchY6WaveType { get { return a[5].WaveType; } set { a[5].WaveType = value; } }
		public int Y6ConvDivi { get { return a[5].ConvDivi; } set { a[5].ConvDivi = value; } }
		public int Y6ConvMult { get { return a[5].ConvMult; } set { a[5].ConvMult = value; } }
		public int TraceMemCh6 { get { return a[5].Mem; } set { a[5].Mem = value; } }
		public float Ch6DataMax { get { return a[5].DataMax; } set { a[5].DataMax = value; } }
		public float Ch6DataMin { get { return a[5].DataMin; } set { a[5].DataMin = value; } }
		public float YkY6CsYDat { get { return a[5].CsYDat; } set { a[5].CsYDat = value; } }
		public float YkY6CsYDatB { get { return a[5].CsYDatB; } set { a[5].CsYDatB = value; } }
		public sbyte ACh7Enable { get { return a[6].Enable; } set { a[6].Enable = value; } }
		public sbyte ACh7TraceMemType { get { return a[6].MemType; } set { a[6].MemType = value; } }
		public int AchX7Shift { get { return a[6].XShift; } set { a[6].XShift = value; } }
		public float AchY7Amplitude { get { return a[6].Amplitude; } set { a[6].Amplitude = value; } }
		public int AchY7Bias { get { return a[6].Bias; } set { a[6].Bias = value; } }
		public int AchY7Line { get { return a[6].Line; } set { a[6].Line = value; } }
		public int AchY7LnBor { get { return a[6].LnBor; } set { a[6].LnBor = value; } }
		public uint AchY7LnCl { get { return a[6].LnCl; } set { a[6].LnCl = value; } }
		public string AchY7LnName { get { return a[6].LnName; } set { a[6].LnName = value; } }
		public float AchY7ScaleValue { get { return a[6].ScaleValue; } set { a[6].ScaleValue = value; } }
		public sbyte AchY7Show { get { return a[6].Show; } set { a[6].Show = value; } }
		public sbyte AchY7TrgEnable { get { return a[6].TrgEnable; } set { a[6].TrgEnable = value; } }
		public string AchY7UnitText { get { return a[6].UnitText; } set { a[6].UnitText = value; } }
		public string AchY7WaveName { get { return a[6].WaveName; } set { a[6].WaveName = value; } }
		public int AchY7WaveType { get { return a[6].WaveType; } set { a[6].WaveType = value; } }
		public int Y7ConvDivi { get { return a[6].ConvDivi; } set { a[6].ConvDivi = value; } }
		public int Y7ConvMult { get { return a[6].ConvMult; } set { a[6].ConvMult = value; } }
		public int TraceMemCh7 { get { return a[6].Mem; } set { a[6].Mem = value; } }
		public float Ch7DataMax { get { return a[6].DataMax; } set { a[6].DataMax = value; } }
		public float Ch7DataMin { get { return a[6].DataMin; } set { a[6].DataMin = value; } }
		public float YkY7CsYDat { get { return a[6].CsYDat; } set { a[6].CsYDat = value; } }
		public float YkY7CsYDatB { get { return a[6].CsYDatB; } set { a[6].CsYDatB = value; } }
		public sbyte ACh8Enable { get { return a[7].Enable; } set { a[7].Enable = value; } }
		public sbyte ACh8TraceMemType { get { return a[7].MemType; } set { a[7].MemType = value; } }
		public int AchX8Shift { get { return a[7].XShift; } set { a[7].XShift = value; } }
		public float AchY8Amplitude { get { return a[7].Amplitude; } set { a[7].Amplitude = value; } }
		public int AchY8Bias { get { return a[7].Bias; } set { a[7].Bias = value; } }
		public int AchY8Line { get { return a[7].Line; } set { a[7].Line = value; } }
		public int AchY8LnBor { get { return a[7].LnBor; } set { a[7].LnBor = value; } }
		public uint AchY8LnCl { get { return a[7].LnCl; } set { a[7].LnCl = value; } }
		public string AchY8LnName { get { return a[7].LnName; } set { a[7].LnName = value; } }
		public float AchY8ScaleValue { get { return a[7].ScaleValue; } set { a[7].ScaleValue = value; } }
		public sbyte AchY8Show { get { return a[7].Show; } set { a[7].Show = value; } }
		public sbyte AchY8TrgEnable { get { return a[7].TrgEnable; } set { a[7].TrgEnable = value; } }
		public string AchY8UnitText { get { return a[7].UnitText; } set { a[7].UnitText = value; } }
		public string AchY8WaveName { get { return a[7].WaveName; } set { a[7].WaveName = value; } }
		public int AchY8WaveType { get { return a[7].WaveType; } set { a[7].WaveType = value; } }
		public int Y8ConvDivi { get { return a[7].ConvDivi; } set { a[7].ConvDivi = value; } }
		public int Y8ConvMult { get { return a[7].ConvMult; } set { a[7].ConvMult = value; } }
		public int TraceMemCh8 { get { return a[7].Mem; } set { a[7].Mem = value; } }
		public float Ch8DataMax { get { return a[7].DataMax; } set { a[7].DataMax = value; } }
		public float Ch8DataMin { get { return a[7].DataMin; } set { a[7].DataMin = value; } }
		public float YkY8CsYDat { get { return a[7].CsYDat; } set { a[7].CsYDat = value; } }
		public float YkY8CsYDatB { get { return a[7].CsYDatB; } set { a[7].CsYDatB = value; } }
		public sbyte DCh1Enable { get { return d[0].Enable; } set { d[0].Enable = value; } }
		public int DchX1Shift { get { return d[0].XShift; } set { d[0].XShift = value; } }
		public float DchY1Amplitude { get { return d[0].Amplitude; } set { d[0].Amplitude = value; } }
		public int DchY1Bias { get { return d[0].Bias; } set { d[0].Bias = value; } }
		public int DchY1Line { get { return d[0].Line; } set { d[0].Line = value; } }
		public int DchY1LnBor { get { return d[0].LnBor; } set { d[0].LnBor = value; } }
		public uint DchY1LnCl { get { return d[0].LnCl; } set { d[0].LnCl = value; } }
		public string DchY1LnName { get { return d[0].LnName; } set { d[0].LnName = value; } }
		public float DchY1ScaleValue { get { return d[0].ScaleValue; } set { d[0].ScaleValue = value; } }
		public sbyte DchY1Show { get { return d[0].Show; } set { d[0].Show = value; } }
		public sbyte DchY1TrgEnable { get { return d[0].TrgEnable; } set { d[0].TrgEnable = value; } }
		public string DchY1UnitText { get { return d[0].UnitText; } set { d[0].UnitText = value; } }
		public string DchY1WaveName { get { return d[0].WaveName; } set { d[0].WaveName = value; } }
		public int DchY1WaveType { get { return d[0].WaveType; } set { d[0].WaveType = value; } }
		public int TraceMemDg1 { get { return d[0].Mem; } set { d[0].Mem = value; } }
		public int TraceMemGrg1 { get { return d[0].Grg; } set { d[0].Grg = value; } }
		public sbyte DCh2Enable { get { return d[1].Enable; } set { d[1].Enable = value; } }
		public int DchX2Shift { get { return d[1].XShift; } set { d[1].XShift = value; } }
		public float DchY2Amplitude { get { return d[1].Amplitude; } set { d[1].Amplitude = value; } }
		public int DchY2Bias { get { return d[1].Bias; } set { d[1].Bias = value; } }
		public int DchY2Line { get { return d[1].Line; } set { d[1].Line = value; } }
		public int DchY2LnBor { get { return d[1].LnBor; } set { d[1].LnBor = value; } }
		public uint DchY2LnCl { get { return d[1].LnCl; } set { d[1].LnCl = value; } }
		public string DchY2LnName { get { return d[1].LnName; } set { d[1].LnName = value; } }
		public float DchY2ScaleValue { get { return d[1].ScaleValue; } set { d[1].ScaleValue = value; } }
		public sbyte DchY2Show { get { return d[1].Show; } set { d[1].Show = value; } }
		public sbyte DchY2TrgEnable { get { return d[1].TrgEnable; } set { d[1].TrgEnable = value; } }
		public string DchY2UnitText { get { return d[1].UnitText; } set { d[1].UnitText = value; } }
		public string DchY2WaveName { get { return d[1].WaveName; } set { d[1].WaveName = value; } }
		public int DchY2WaveType { get { return d[1].WaveType; } set { d[1].WaveType = value; } }
		public int TraceMemDg2 { get { return d[1].Mem; } set { d[1].Mem = value; } }
		public int TraceMemGrg2 { get { return d[1].Grg; } set { d[1].Grg = value; } }
		public sbyte DCh3Enable { get { return d[2].Enable; } set { d[2].Enable = value; } }
		public int DchX3Shift { get { return d[2].XShift; } set { d[2].XShift = value; } }
		public float DchY3Amplitude { get { return d[2].Amplitude; } set { d[2].Amplitude = value; } }
		public int DchY3Bias { get { return d[2].Bias; } set { d[2].Bias = value; } }
		public int DchY3Line { get { return d[2].Line; } set { d[2].Line = value; } }
		public int DchY3LnBor { get { return d[2].LnBor; } set { d[2].LnBor = value; } }
		public uint DchY3LnCl { get { return d[2].LnCl; } set { d[2].LnCl = value; } }
		public string DchY3LnName { get { return d[2].LnName; } set { d[2].LnName = value; } }
		public float DchY3ScaleValue { get { return d[2].ScaleValue; } set { d[2].ScaleValue = value; } }
		public sbyte DchY3Show { get { return d[2].Show; } set { d[2].Show = value; } }
		public sbyte DchY3TrgEnable { get { return d[2].TrgEnable; } set { d[2].TrgEnable = value; } }
		public string DchY3UnitText { get { return d[2].UnitText; } set { d[2].UnitText = value; } }
		public string DchY3WaveName { get { return d[2].WaveName; } set { d[2].WaveName = value; } }
		public int DchY3WaveType { get { return d[2].WaveType; } set { d[2].WaveType = value; } }
		public int TraceMemDg3 { get { return d[2].Mem; } set { d[2].Mem = value; } }
		public int TraceMemGrg3 { get { return d[2].Grg; } set { d[2].Grg = value; } }
		public sbyte DCh4Enable { get { return d[3].Enable; } set { d[3].Enable = value; } }
		public int DchX4Shift { get { return d[3].XShift; } set { d[3].XShift = value; } }
		public float DchY4Amplitude { get { return d[3].Amplitude; } set { d[3].Amplitude = value; } }
		public int DchY4Bias { get { return d[3].Bias; } set { d[3].Bias = value; } }
		public int DchY4Line { get { return d[3].Line; } set { d[3].Line = value; } }
		public int DchY4LnBor { get { return d[3].LnBor; } set { d[3].LnBor = value; } }
		public uint DchY4LnCl { get { return d[3].LnCl; } set { d[3].LnCl = value; } }
		public string DchY4LnName { get { return d[3].LnName; } set { d[3].LnName = value; } }
		public float DchY4ScaleValue { get { return d[3].ScaleValue; } set { d[3].ScaleValue = value; } }
		public sbyte DchY4Show { get { return d[3].Show; } set { d[3].Show = value; } }
		public sbyte DchY4TrgEnable { get { return d[3].TrgEnable; } set { d[3].TrgEnable = value; } }
		public string DchY4UnitText { get { return d[3].UnitText; } set { d[3].UnitText = value; } }
		public string DchY4WaveName { get { return d[3].WaveName; } set { d[3].WaveName = value; } }
		public int DchY4WaveType { get { return d[3].WaveType; } set { d[3].WaveType = value; } }
		public int TraceMemDg4 { get { return d[3].Mem; } set { d[3].Mem = value; } }
		public int TraceMemGrg4 { get { return d[3].Grg; } set { d[3].Grg = value; } }
		public sbyte DCh5Enable { get { return d[4].Enable; } set { d[4].Enable = value; } }
		public int DchX5Shift { get { return d[4].XShift; } set { d[4].XShift = value; } }
		public float DchY5Amplitude { get { return d[4].Amplitude; } set { d[4].Amplitude = value; } }
		public int DchY5Bias { get { return d[4].Bias; } set { d[4].Bias = value; } }
		public int DchY5Line { get { return d[4].Line; } set { d[4].Line = value; } }
		public int DchY5LnBor { get { return d[4].LnBor; } set { d[4].LnBor = value; } }
		public uint DchY5LnCl { get { return d[4].LnCl; } set { d[4].LnCl = value; } }
		public string DchY5LnName { get { return d[4].LnName; } set { d[4].LnName = value; } }
		public float DchY5ScaleValue { get { return d[4].ScaleValue; } set { d[4].ScaleValue = value; } }
		public sbyte DchY5Show { get { return d[4].Show; } set { d[4].Show = value; } }
		public sbyte DchY5TrgEnable { get { return d[4].TrgEnable; } set { d[4].TrgEnable = value; } }
		public string DchY5UnitText { get { return d[4].UnitText; } set { d[4].UnitText = value; } }
		public string DchY5WaveName { get { return d[4].WaveName; } set { d[4].WaveName = value; } }
		public int DchY5WaveType { get { return d[4].WaveType; } set { d[4].WaveType = value; } }
		public int TraceMemDg5 { get { return d[4].Mem; } set { d[4].Mem = value; } }
		public int TraceMemGrg5 { get { return d[4].Grg; } set { d[4].Grg = value; } }
		public sbyte DCh6Enable { get { return d[5].Enable; } set { d[5].Enable = value; } }
		public int DchX6Shift { get { return d[5].XShift; } set { d[5].XShift = value; } }
		public float DchY6Amplitude { get { return d[5].Amplitude; } set { d[5].Amplitude = value; } }
		public int DchY6Bias { get { return d[5].Bias; } set { d[5].Bias = value; } }
		public int DchY6Line { get { return d[5].Line; } set { d[5].Line = value; } }
		public int DchY6LnBor { get { return d[5].LnBor; } set { d[5].LnBor = value; } }
		public uint DchY6LnCl { get { return d[5].LnCl; } set { d[5].LnCl = value; } }
		public string DchY6LnName { get { return d[5].LnName; } set { d[5].LnName = value; } }
		public float DchY6ScaleValue { get { return d[5].ScaleValue; } set { d[5].ScaleValue = value; } }
		public sbyte DchY6Show { get { return d[5].Show; } set { d[5].Show = value; } }
		public sbyte DchY6TrgEnable { get { return d[5].TrgEnable; } set { d[5].TrgEnable = value; } }
		public string DchY6UnitText { get { return d[5].UnitText; } set { d[5].UnitText = value; } }
		public string DchY6WaveName { get { return d[5].WaveName; } set { d[5].WaveName = value; } }
		public int DchY6WaveType { get { return d[5].WaveType; } set { d[5].WaveType = value; } }
		public int TraceMemDg6 { get { return d[5].Mem; } set { d[5].Mem = value; } }
		public int TraceMemGrg6 { get { return d[5].Grg; } set { d[5].Grg = value; } }
		public sbyte DCh7Enable { get { return d[6].Enable; } set { d[6].Enable = value; } }
		public int DchX7Shift { get { return d[6].XShift; } set { d[6].XShift = value; } }
		public float DchY7Amplitude { get { return d[6].Amplitude; } set { d[6].Amplitude = value; } }
		public int DchY7Bias { get { return d[6].Bias; } set { d[6].Bias = value; } }
		public int DchY7Line { get { return d[6].Line; } set { d[6].Line = value; } }
		public int DchY7LnBor { get { return d[6].LnBor; } set { d[6].LnBor = value; } }
		public uint DchY7LnCl { get { return d[6].LnCl; } set { d[6].LnCl = value; } }
		public string DchY7LnName { get { return d[6].LnName; } set { d[6].LnName = value; } }
		public float DchY7ScaleValue { get { return d[6].ScaleValue; } set { d[6].ScaleValue = value; } }
		public sbyte DchY7Show { get { return d[6].Show; } set { d[6].Show = value; } }
		public sbyte DchY7TrgEnable { get { return d[6].TrgEnable; } set { d[6].TrgEnable = value; } }
		public string DchY7UnitText { get { return d[6].UnitText; } set { d[6].UnitText = value; } }
		public string DchY7WaveName { get { return d[6].WaveName; } set { d[6].WaveName = value; } }
		public int DchY7WaveType { get { return d[6].WaveType; } set { d[6].WaveType = value; } }
		public int TraceMemDg7 { get { return d[6].Mem; } set { d[6].Mem = value; } }
		public int TraceMemGrg7 { get { return d[6].Grg; } set { d[6].Grg = value; } }
		public sbyte DCh8Enable { get { return d[7].Enable; } set { d[7].Enable = value; } }
		public int DchX8Shift { get { return d[7].XShift; } set { d[7].XShift = value; } }
		public float DchY8Amplitude { get { return d[7].Amplitude; } set { d[7].Amplitude = value; } }
		public int DchY8Bias { get { return d[7].Bias; } set { d[7].Bias = value; } }
		public int DchY8Line { get { return d[7].Line; } set { d[7].Line = value; } }
		public int DchY8LnBor { get { return d[7].LnBor; } set { d[7].LnBor = value; } }
		public uint DchY8LnCl { get { return d[7].LnCl; } set { d[7].LnCl = value; } }
		public string DchY8LnName { get { return d[7].LnName; } set { d[7].LnName = value; } }
		public float DchY8ScaleValue { get { return d[7].ScaleValue; } set { d[7].ScaleValue = value; } }
		public sbyte DchY8Show { get { return d[7].Show; } set { d[7].Show = value; } }
		public sbyte DchY8TrgEnable { get { return d[7].TrgEnable; } set { d[7].TrgEnable = value; } }
		public string DchY8UnitText { get { return d[7].UnitText; } set { d[7].UnitText = value; } }
		public string DchY8WaveName { get { return d[7].WaveName; } set { d[7].WaveName = value; } }
		public int DchY8WaveType { get { return d[7].WaveType; } set { d[7].WaveType = value; } }
		public int TraceMemDg8 { get { return d[7].Mem; } set { d[7].Mem = value; } }
		public int TraceMemGrg8 { get { return d[7].Grg; } set { d[7].Grg = value; } }
		public sbyte DCh9Enable { get { return d[8].Enable; } set { d[8].Enable = value; } }
		public int DchX9Shift { get { return d[8].XShift; } set { d[8].XShift = value; } }
		public float DchY9Amplitude { get { return d[8].Amplitude; } set { d[8].Amplitude = value; } }
		public int DchY9Bias { get { return d[8].Bias; } set { d[8].Bias = value; } }
		public int DchY9Line { get { return d[8].Line; } set { d[8].Line = value; } }
		public int DchY9LnBor { get { return d[8].LnBor; } set { d[8].LnBor = value; } }
		public uint DchY9LnCl { get { return d[8].LnCl; } set { d[8].LnCl = value; } }
		public string DchY9LnName { get { return d[8].LnName; } set { d[8].LnName = value; } }
		public float DchY9ScaleValue { get { return d[8].ScaleValue; } set { d[8].ScaleValue = value; } }
		public sbyte DchY9Show { get { return d[8].Show; } set { d[8].Show = value; } }
		public sbyte DchY9TrgEnable { get { return d[8].TrgEnable; } set { d[8].TrgEnable = value; } }
		public string DchY9UnitText { get { return d[8].UnitText; } set { d[8].UnitText = value; } }
		public string DchY9WaveName { get { return d[8].WaveName; } set { d[8].WaveName = value; } }
		public int DchY9WaveType { get { return d[8].WaveType; } set { d[8].WaveType = value; } }
		public int TraceMemDg9 { get { return d[8].Mem; } set { d[8].Mem = value; } }
		public int TraceMemGrg9 { get { return d[8].Grg; } set { d[8].Grg = value; } }
		public sbyte DCh10Enable { get { return d[9].Enable; } set { d[9].Enable = value; } }
		public int DchX10Shift { get { return d[9].XShift; } set { d[9].XShift = value; } }
		public float DchY10Amplitude { get { return d[9].Amplitude; } set { d[9].Amplitude = value; } }
		public int DchY10Bias { get { return d[9].Bias; } set { d[9].Bias = value; } }
		public int DchY10Line { get { return d[9].Line; } set { d[9].Line = value; } }
		public int DchY10LnBor { get { return d[9].LnBor; } set { d[9].LnBor = value; } }
		public uint DchY10LnCl { get { return d[9].LnCl; } set { d[9].LnCl = value; } }
		public string DchY10LnName { get { return d[9].LnName; } set { d[9].LnName = value; } }
		public float DchY10ScaleValue { get { return d[9].ScaleValue; } set { d[9].ScaleValue = value; } }
		public sbyte DchY10Show { get { return d[9].Show; } set { d[9].Show = value; } }
		public sbyte DchY10TrgEnable { get { return d[9].TrgEnable; } set { d[9].TrgEnable = value; } }
		public string DchY10UnitText { get { return d[9].UnitText; } set { d[9].UnitText = value; } }
		public string DchY10WaveName { get { return d[9].WaveName; } set { d[9].WaveName = value; } }
		public int DchY10WaveType { get { return d[9].WaveType; } set { d[9].WaveType = value; } }
		public int TraceMemDg10 { get { return d[9].Mem; } set { d[9].Mem = value; } }
		public int TraceMemGrg10 { get { return d[9].Grg; } set { d[9].Grg = value; } }
		public sbyte DCh11Enable { get { return d[10].Enable; } set { d[10].Enable = value; } }
		public int DchX11Shift { get { return d[10].XShift; } set { d[10].XShift = value; } }
		public float DchY11Amplitude { get { return d[10].Amplitude; } set { d[10].Amplitude = value; } }
		public int DchY11Bias { get { return d[10].Bias; } set { d[10].Bias = value; } }
		public int DchY11Line { get { return d[10].Line; } set { d[10].Line = value; } }
		public int DchY11LnBor { get { return d[10].LnBor; } set { d[10].LnBor = value; } }
		public uint DchY11LnCl { get { return d[10].LnCl; } set { d[10].LnCl = value; } }
		public string DchY11LnName { get { return d[10].LnName; } set { d[10].LnName = value; } }
		public float DchY11ScaleValue { get { return d[10].ScaleValue; } set { d[10].ScaleValue = value; } }
		public sbyte DchY11Show { get { return d[10].Show; } set { d[10].Show = value; } }
		public sbyte DchY11TrgEnable { get { return d[10].TrgEnable; } set { d[10].TrgEnable = value; } }
		public string DchY11UnitText { get { return d[10].UnitText; } set { d[10].UnitText = value; } }
		public string DchY11WaveName { get { return d[10].WaveName; } set { d[10].WaveName = value; } }
		public int DchY11WaveType { get { return d[10].WaveType; } set { d[10].WaveType = value; } }
		public int TraceMemDg11 { get { return d[10].Mem; } set { d[10].Mem = value; } }
		public int TraceMemGrg11 { get { return d[10].Grg; } set { d[10].Grg = value; } }
		public sbyte DCh12Enable { get { return d[11].Enable; } set { d[11].Enable = value; } }
		public int DchX12Shift { get { return d[11].XShift; } set { d[11].XShift = value; } }
		public float DchY12Amplitude { get { return d[11].Amplitude; } set { d[11].Amplitude = value; } }
		public int DchY12Bias { get { return d[11].Bias; } set { d[11].Bias = value; } }
		public int DchY12Line { get { return d[11].Line; } set { d[11].Line = value; } }
		public int DchY12LnBor { get { return d[11].LnBor; } set { d[11].LnBor = value; } }
		public uint DchY12LnCl { get { return d[11].LnCl; } set { d[11].LnCl = value; } }
		public string DchY12LnName { get { return d[11].LnName; } set { d[11].LnName = value; } }
		public float DchY12ScaleValue { get { return d[11].ScaleValue; } set { d[11].ScaleValue = value; } }
		public sbyte DchY12Show { get { return d[11].Show; } set { d[11].Show = value; } }
		public sbyte DchY12TrgEnable { get { return d[11].TrgEnable; } set { d[11].TrgEnable = value; } }
		public string DchY12UnitText { get { return d[11].UnitText; } set { d[11].UnitText = value; } }
		public string DchY12WaveName { get { return d[11].WaveName; } set { d[11].WaveName = value; } }
		public int DchY12WaveType { get { return d[11].WaveType; } set { d[11].WaveType = value; } }
		public int TraceMemDg12 { get { return d[11].Mem; } set { d[11].Mem = value; } }
		public int TraceMemGrg12 { get { return d[11].Grg; } set { d[11].Grg = value; } }
		public sbyte DCh13Enable { get { return d[12].Enable; } set { d[12].Enable = value; } }
		public int DchX13Shift { get { return d[12].XShift; } set { d[12].XShift = value; } }
		public float DchY13Amplitude { get { return d[12].Amplitude; } set { d[12].Amplitude = value; } }
		public int DchY13Bias { get { return d[12].Bias; } set { d[12].Bias = value; } }
		public int DchY13Line { get { return d[12].Line; } set { d[12].Line = value; } }
		public int DchY13LnBor { get { return d[12].LnBor; } set { d[12].LnBor = value; } }
		public uint DchY13LnCl { get { return d[12].LnCl; } set { d[12].LnCl = value; } }
		public string DchY13LnName { get { return d[12].LnName; } set { d[12].LnName = value; } }
		public float DchY13ScaleValue { get { return d[12].ScaleValue; } set { d[12].ScaleValue = value; } }
		public sbyte DchY13Show { get { return d[12].Show; } set { d[12].Show = value; } }
		public sbyte DchY13TrgEnable { get { return d[12].TrgEnable; } set { d[12].TrgEnable = value; } }
		public string DchY13UnitText { get { return d[12].UnitText; } set { d[12].UnitText = value; } }
		public string DchY13WaveName { get { return d[12].WaveName; } set { d[12].WaveName = value; } }
		public int DchY13WaveType { get { return d[12].WaveType; } set { d[12].WaveType = value; } }
		public int TraceMemDg13 { get { return d[12].Mem; } set { d[12].Mem = value; } }
		public int TraceMemGrg13 { get { return d[12].Grg; } set { d[12].Grg = value; } }
		public sbyte DCh14Enable { get { return d[13].Enable; } set { d[13].Enable = value; } }
		public int DchX14Shift { get { return d[13].XShift; } set { d[13].XShift = value; } }
		public float DchY14Amplitude { get { return d[13].Amplitude; } set { d[13].Amplitude = value; } }
		public int DchY14Bias { get { return d[13].Bias; } set { d[13].Bias = value; } }
		public int DchY14Line { get { return d[13].Line; } set { d[13].Line = value; } }
		public int DchY14LnBor { get { return d[13].LnBor; } set { d[13].LnBor = value; } }
		public uint DchY14LnCl { get { return d[13].LnCl; } set { d[13].LnCl = value; } }
		public string DchY14LnName { get { return d[13].LnName; } set { d[13].LnName = value; } }
		public float DchY14ScaleValue { get { return d[13].ScaleValue; } set { d[13].ScaleValue = value; } }
		public sbyte DchY14Show { get { return d[13].Show; } set { d[13].Show = value; } }
		public sbyte DchY14TrgEnable { get { return d[13].TrgEnable; } set { d[13].TrgEnable = value; } }
		public string DchY14UnitText { get { return d[13].UnitText; } set { d[13].UnitText = value; } }
		public string DchY14WaveName { get { return d[13].WaveName; } set { d[13].WaveName = value; } }
		public int DchY14WaveType { get { return d[13].WaveType; } set { d[13].WaveType = value; } }
		public int TraceMemDg14 { get { return d[13].Mem; } set { d[13].Mem = value; } }
		public int TraceMemGrg14 { get { return d[13].Grg; } set { d[13].Grg = value; } }
		public sbyte DCh15Enable { get { return d[14].Enable; } set { d[14].Enable = value; } }
		public int DchX15Shift { get { return d[14].XShift; } set { d[14].XShift = value; } }
		public float DchY15Amplitude { get { return d[14].Amplitude; } set { d[14].Amplitude = value; } }
		public int DchY15Bias { get { return d[14].Bias; } set { d[14].Bias = value; } }
		public int DchY15Line { get { return d[14].Line; } set { d[14].Line = value; } }
		public int DchY15LnBor { get { return d[14].LnBor; } set { d[14].LnBor = value; } }
		public uint DchY15LnCl { get { return d[14].LnCl; } set { d[14].LnCl = value; } }
		public string DchY15LnName { get { return d[14].LnName; } set { d[14].LnName = value; } }
		public float DchY15ScaleValue { get { return d[14].ScaleValue; } set { d[14].ScaleValue = value; } }
		public sbyte DchY15Show { get { return d[14].Show; } set { d[14].Show = value; } }
		public sbyte DchY15TrgEnable { get { return d[14].TrgEnable; } set { d[14].TrgEnable = value; } }
		public string DchY15UnitText { get { return d[14].UnitText; } set { d[14].UnitText = value; } }
		public string DchY15WaveName { get { return d[14].WaveName; } set { d[14].WaveName = value; } }
		public int DchY15WaveType { get { return d[14].WaveType; } set { d[14].WaveType = value; } }
		public int TraceMemDg15 { get { return d[14].Mem; } set { d[14].Mem = value; } }
		public int TraceMemGrg15 { get { return d[14].Grg; } set { d[14].Grg = value; } }
		public sbyte DCh16Enable { get { return d[15].Enable; } set { d[15].Enable = value; } }
		public int DchX16Shift { get { return d[15].XShift; } set { d[15].XShift = value; } }
		public float DchY16Amplitude { get { return d[15].Amplitude; } set { d[15].Amplitude = value; } }
		public int DchY16Bias { get { return d[15].Bias; } set { d[15].Bias = value; } }
		public int DchY16Line { get { return d[15].Line; } set { d[15].Line = value; } }
		public int DchY16LnBor { get { return d[15].LnBor; } set { d[15].LnBor = value; } }
		public uint DchY16LnCl { get { return d[15].LnCl; } set { d[15].LnCl = value; } }
		public string DchY16LnName { get { return d[15].LnName; } set { d[15].LnName = value; } }
		public float DchY16ScaleValue { get { return d[15].ScaleValue; } set { d[15].ScaleValue = value; } }
		public sbyte DchY16Show { get { return d[15].Show; } set { d[15].Show = value; } }
		public sbyte DchY16TrgEnable { get { return d[15].TrgEnable; } set { d[15].TrgEnable = value; } }
		public string DchY16UnitText { get { return d[15].UnitText; } set { d[15].UnitText = value; } }
		public string DchY16WaveName { get { return d[15].WaveName; } set { d[15].WaveName = value; } }
		public int DchY16WaveType { get { return d[15].WaveType; } set { d[15].WaveType = value; } }
		public int TraceMemDg16 { get { return d[15].Mem; } set { d[15].Mem = value; } }
		public int TraceMemGrg16 { get { return d[15].Grg; } set { d[15].Grg = value; } }
		public float AxisY1PScale { get { return a[0].AxisP; } set { a[0].AxisP = value; } }
		public float AxisY1NScale { get { return a[0].AxisN; } set { a[0].AxisN = value; } }
		public float AxisY2PScale { get { return a[1].AxisP; } set { a[1].AxisP = value; } }
		public float AxisY2NScale { get { return a[1].AxisN; } set { a[1].AxisN = value; } }
		public float AxisY3PScale { get { return a[2].AxisP; } set { a[2].AxisP = value; } }
		public float AxisY3NScale { get { return a[2].AxisN; } set { a[2].AxisN = value; } }
		public float AxisY4PScale { get { return a[3].AxisP; } set { a[3].AxisP = value; } }
		public float AxisY4NScale { get { return a[3].AxisN; } set { a[3].AxisN = value; } }
		public sbyte YkCursolEnable { get; set; }
		public sbyte YkCursolEnableB { get; set; }
		public uint YkCursolClr { get; set; }
		public uint YkCursolClrB { get; set; }
		public float YkCursolYDat { get; set; }
		public float YkCursolYDatB { get; set; }
		public uint GrpBackColor { get; set; }
		public sbyte CursolEnable { get; set; }
		public sbyte CursolEnableB { get; set; }
		public int CursolXdat { get; set; }
		public int CursolXdatB { get; set; }
		public sbyte CursolAFollowingGraph { get; set; }
		public uint CursorACl { get; set; }
		public int CursorALn { get; set; }
		public int CursorABo { get; set; }
		public uint CursorBCl { get; set; }
		public int CursorBLn { get; set; }
		public int CursorBBo { get; set; }
		public uint TriggerCl { get; set; }
		public int TriggerLn { get; set; }
		public int TriggerBo { get; set; }
		public int TrgPntX { get; set; }
		public sbyte TrgPointMove { get; set; }
		public sbyte WaveMixture { get; set; }
		public double SampleTime { get; set; }
		public int ScreenTime { get; set; }
		public int GridTime { get; set; }
		public string DispStartTime { get; set; }
		public string DispEndTime { get; set; }
		public int ScrollY { get; set; }
		public uint AxisColor { get; set; }
		public int AxisBorder { get; set; }
		public uint SubXAxisCl { get; set; }
		public int SubXAxisLn { get; set; }
		public int SubXAxisBo { get; set; }
		public int SubXAxisPartValue { get; set; }
		public int SubDrawPtr { get; set; }
		public int Haba { get; set; }
		public int Takasa { get; set; }
		public string XYTxtFont { get; set; }
		public int XYTxtFontSize { get; set; }
		public sbyte MainShow { get; set; }
		public int TraceSelect { get; set; }
		public int TraceRealCont { get; set; }
	}
}
