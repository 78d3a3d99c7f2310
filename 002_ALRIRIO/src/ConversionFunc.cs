/*
 * Converts configuration text into numbers, booleans, points, sizes and colors, and turns points
 * and sizes back into text. Every converter starts from the caller's default and returns it when
 * the input is empty or parsing throws, swallowing the exception. The generic helpers find the
 * static Parse or TryParse method by reflection on the runtime type of a default value, so one
 * helper serves every numeric and boolean wrapper.
 */
using System;

namespace ALRIRIO
{
    public static class ConversionFunc
	{
		/// <summary>
		/// The result is the bool returned by TryParse; the parsed value itself is discarded, and
		/// any exception, including a null default for reference types, gives false.
		/// </summary>
		public static bool isParse<T>(string strValue)
		{
			bool retRes = false;
			try
			{
				T tOut = default(T);
				T tType = default(T);
				retRes = (bool)(tType.GetType().InvokeMember("TryParse",
					System.Reflection.BindingFlags.InvokeMethod,
					null, null, new object[] { strValue, tOut }));
			}
			catch
			{
			}
			return retRes;
		}
		/// <summary>
		/// Example: parse&lt;int&gt;("12", 5) gives 12, while parse&lt;int&gt;("abc", 5) gives 5
		/// because the reflected Parse throws and the catch keeps the default.
		/// </summary>
		public static T parse<T>(string strValue, T tdefault)
		{
			T tResult = tdefault;
			try
			{
				if (!string.IsNullOrEmpty(strValue))
				{
					tResult = (T)tResult.GetType().InvokeMember("Parse",
						System.Reflection.BindingFlags.InvokeMethod,
						null, null, new object[] { strValue });
				}			
			}
			catch
			{
			}
			return tResult;
		}

		public static int toInt(string strValue, int nDefault)
		{
			return parse<int>(strValue, nDefault);
		}

		public static bool isDouble(string strValue)
		{
			return isParse<double>(strValue);
		}

		public static double toDouble(string strValue, double dDefault)
		{
			return parse<double>(strValue, dDefault);
		}
		
		public static bool toBool(string strValue, bool bDefault)
		{
			return parse<bool>(strValue, bDefault);
		}

		/// <summary>
		/// Expects exactly "x,y", e.g. "10,20" gives (10,20); "10" or "1,2,3" keeps the default,
		/// and null throws inside the try and also keeps it.
		/// </summary>
		public static System.Drawing.Point toPoint(string strValue, System.Drawing.Point ptDefault)
		{
			System.Drawing.Point ptResult = ptDefault;
			try
			{
				string[] strValues = strValue.Split(',');
				if (strValues.Length == 2)
				{
					ptResult = new System.Drawing.Point(int.Parse(strValues[0]), int.Parse(strValues[1]));
				}
			}
			catch
			{
			}
			return ptResult;
		}

		public static System.Drawing.Size toSize(string strValue, System.Drawing.Size oDefault)
		{
			return new System.Drawing.Size(toPoint(strValue, new System.Drawing.Point(oDefault)));
		}

		/// <summary>
		/// One part is a color name, three parts are "r,g,b" with full alpha, and four are
		/// "r,g,b,a" with alpha last, so "255,0,0,128" gives FromArgb(128,255,0,0). Other part
		/// counts keep the default, as do components outside 0 to 255, which make FromArgb throw.
		/// </summary>
		public static System.Drawing.Color toColor(string strValue, System.Drawing.Color crDefault)
		{
			System.Drawing.Color crResult = crDefault;
			try
			{
				string[] strValues = strValue.Split(',');
				switch (strValues.Length)
				{
				case 1:
					if (!string.IsNullOrEmpty(strValues[0]))
					{
						crResult = System.Drawing.Color.FromName(strValues[0]);
					}
					break;
				case 3:
					crResult = System.Drawing.Color.FromArgb(int.Parse(strValues[0]), int.Parse(strValues[1]), int.Parse(strValues[2]));
					break;
				case 4:
					crResult = System.Drawing.Color.FromArgb(int.Parse(strValues[3]), int.Parse(strValues[0]), int.Parse(strValues[1]), int.Parse(strValues[2]));
					break;
				}
			}
			catch
			{
			}
			return crResult;
		}

		/// <summary>
		/// Writes the same "x,y" form that toPoint reads back.
		/// </summary>
		public static string toString(System.Drawing.Point ptValue)
		{
			return string.Format("{0},{1}", ptValue.X, ptValue.Y);
		}
		public static string toString(System.Drawing.Size oValue)
		{
			return toString(new System.Drawing.Point(oValue));
		}
    }
}
