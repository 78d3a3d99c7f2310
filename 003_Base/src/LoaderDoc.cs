/*
 * Holds a trace setting, made of a kisyu string, a region spec string and an RTM_WAVEINF, and
 * moves it to and from files with BinaryFormatter. RtmTraceInfo is built with the current values.
 * readRtmTraceFile replaces them with a file's contents and reports which strings differed, while
 * the two save methods write either the whole setting or only its wave part. Loading goes through
 * a nested binder that rejects any type outside an allowed set, so a file naming other types fails
 * as a load error. After Dispose the held setting is null, and the getters then throw
 * NullReferenceException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Instantaneous, Historical and TraceBack are aliases with the same values as RTM, HIM and TBM (0,
/// 1, 2), so they compare equal; MODE_FIRST is 4.
/// </summary>
public enum TraceMode
{
    RTM,
    HIM,
    TBM,
    DHM,
    MODE_FIRST,
    Instantaneous = RTM,
    Historical = HIM,
    TraceBack = TBM
}

/// <summary>
/// Marked serializable so BinaryFormatter can write it; a non-serializable rtmWaveInf value makes
/// saving fail.
/// </summary>
[Serializable]
public class RTM_TRACEINF
{
    public string sKisyu;
    public string sRegionSpec;
    public RTM_WAVEINF rtmWaveInf;
}

public class RtmTraceInfo : IDisposable
{
    public const int RtmTraceInfoResult_OK = 0;
    public const int RtmTraceInfoResult_LoadError = 1;
    public const int RtmTraceInfoResult_SaveError = 2;
    public const int RtmTraceInfoResult_KisyuUnmatch = 4;
    public const int RtmTraceInfoResult_RegionSpecUnmatch = 8;
    public const string ExportFileName = "_TraceSetting";
    /// <summary>
    /// Set in the constructor and cleared to null only by Dispose.
    /// </summary>
    private RTM_TRACEINF m_stRtmTraceInf;

    public RtmTraceInfo(string kisyu, string regionSpec, RTM_WAVEINF rtm)
    {
        this.m_stRtmTraceInf = new RTM_TRACEINF();
        this.m_stRtmTraceInf.sKisyu = kisyu;
        this.m_stRtmTraceInf.sRegionSpec = regionSpec;
        this.m_stRtmTraceInf.rtmWaveInf = rtm;
    }

    /// <summary>
    /// Disposes the held setting only if its runtime type implements IDisposable, then drops the
    /// reference either way.
    /// </summary>
    private void due()
    {
        if (this.m_stRtmTraceInf != null)
        {
            IDisposable disposable = this.m_stRtmTraceInf as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            this.m_stRtmTraceInf = null;
        }
    }
    /// <summary>
    /// Returns 0 on a full match and 1 when the file can't be opened or deserialized. Otherwise it
    /// returns a bit set, 4 for a kisyu difference and 8 for a region spec difference, so both
    /// differing gives 12.
    /// </summary>
    public int readRtmTraceFile(string path)
    {
        int num = 0;
        // A file holding some other allowed type yields null here and is reported as a load
        // error.
        RTM_TRACEINF obj = this.LoadFromBinaryFile(path) as RTM_TRACEINF;
        if (obj != null)
        {
            if (this.m_stRtmTraceInf.sKisyu != obj.sKisyu)
            {
                num = 4;
            }
            // The old values are overwritten even when they differ, so a nonzero mismatch result
            // still means the load took effect.
            this.m_stRtmTraceInf.sKisyu = obj.sKisyu;
            if (this.m_stRtmTraceInf.sRegionSpec != obj.sRegionSpec)
            {
                num |= 8;
            }
            this.m_stRtmTraceInf.sRegionSpec = obj.sRegionSpec;
            this.m_stRtmTraceInf.rtmWaveInf = obj.rtmWaveInf;
        }
        else
        {
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// SaveToBinaryFile reports 1 for success, so this maps success to 0 and any failure to 2
    /// (RtmTraceInfoResult_SaveError).
    /// </summary>
    public int saveRtmTraceFile(string path)
    {
        int num = 0;
        int num2;
        if (this.SaveToBinaryFile(this.m_stRtmTraceInf, path) != 0)
        {
            num2 = num;
        }
        else
        {
            num2 = 2;
        }
        return num2;
    }

    /// <summary>
    /// Uses the same result mapping as saveRtmTraceFile but writes only the wave part.
    /// </summary>
    public int saveRtmWaveFile(string path)
    {
        int num = 0;
        int num2;
        if (this.SaveToBinaryFile(this.m_stRtmTraceInf.rtmWaveInf, path) != 0)
        {
            num2 = num;
        }
        else
        {
            num2 = 2;
        }
        return num2;
    }

    public RTM_WAVEINF getRtmWaveInfo()
    {
        return this.m_stRtmTraceInf.rtmWaveInf;
    }

    public string getKisyu()
    {
        return this.m_stRtmTraceInf.sKisyu;
    }

    public string getRegionSpec()
    {
        return this.m_stRtmTraceInf.sRegionSpec;
    }
    /// <summary>
    /// Returns null on any failure, whether opening, a rejected type or malformed data, since every
    /// exception is swallowed; the finally block closes the stream in each case.
    /// </summary>
    private object LoadFromBinaryFile(string path)
    {
        FileStream fileStream = null;
        object result = null;
        try
        {
            fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            result = new BinaryFormatter { Binder = new TraceSettingBinder() }.Deserialize(fileStream);
        }
        catch (Exception)
        {
        }
        finally
        {
            if (fileStream != null)
            {
                fileStream.Close();
                fileStream.Dispose();
            }
        }
        return result;
    }

    /// <summary>
    /// Returns 1 on success and 0 on any exception. FileMode.Create truncates an existing file
    /// first, so a failed write can leave it empty or partial.
    /// </summary>
    private int SaveToBinaryFile(object obj, string path)
    {
        int num = 0;
        FileStream fileStream = null;
        try
        {
            fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            new BinaryFormatter().Serialize(fileStream, obj);
            num = 1;
        }
        catch (Exception)
        {
        }
        finally
        {
            if (fileStream != null)
            {
                fileStream.Close();
                fileStream.Dispose();
            }
        }
        return num;
    }
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.due();
        }
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The formatter calls BindToType for each type named in the stream, and throwing there aborts
    /// Deserialize.
    /// </summary>
    private sealed class TraceSettingBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // With throwOnError false, an unresolvable name yields null and is rejected like a
            // disallowed type.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            // Arrays are judged by element type, and generics by every argument and then by their
            // definition. For example, List<int> passes because int is a System primitive and
            // List<> sits in System.Collections.Generic.
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            // Checked before the assembly test so that delegate types declared in the allowed
            // assemblies are rejected too.
            if (typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
            {
                return false;
            }
            Assembly assembly = type.Assembly;
            if (assembly == typeof(RTM_TRACEINF).Assembly || assembly == typeof(RTM_WAVEINF).Assembly)
            {
                return true;
            }
            if (assembly == typeof(object).Assembly)
            {
                if (type.Namespace == "System.Collections.Generic")
                {
                    return true;
                }
                return type.Namespace == "System" && IsAllowedSystemType(type);
            }
            return false;
        }

        /// <summary>
        /// Nullable&lt;&gt; can match because IsAllowed has already reduced, for example,
        /// Nullable&lt;int&gt; to its generic definition.
        /// </summary>
        private static bool IsAllowedSystemType(Type type)
        {
            return type.IsPrimitive
                || type.IsEnum
                || type == typeof(object)
                || type == typeof(string)
                || type == typeof(decimal)
                || type == typeof(DateTime)
                || type == typeof(DateTimeOffset)
                || type == typeof(TimeSpan)
                || type == typeof(Guid)
                || type == typeof(Nullable<>);
        }
    }
}
