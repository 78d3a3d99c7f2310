/*
 * Base for trace monitor channels; MakeKey puts the channel header into every {0} slot of a key
 * format.
 */
namespace ALRIRIO
{
    public abstract class CustomizableLogicTraceMonitorInfo
    {
        internal abstract void ReadFromFile(CIniReadCustom reader, string strSection, string strKeyHeader);

        protected string MakeKey(string strKeyHeader, string strKeyFormat)
        {
            return string.Format(strKeyFormat, strKeyHeader);
        }
    }
}
