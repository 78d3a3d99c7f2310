/*
 * Exposes a table of 32 connection-target records, held behind an unmanaged pointer, as managed
 * CONNECTINF objects. ConnectDoc creates a ConnectInfo, calls readConnectInfo on it once when
 * constructed, and hands out that same instance. Disposing the ConnectDoc disposes that instance
 * too. ConnectInfo.getConnectInfo calls readConnectInfo again before looking up a record by ID,
 * while GetCheckedInvList reads the buffer as it stands. getConnectTypeBySetUp maps setup choices
 * to a connection-type number.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Connect関係のドキュメントクラス
/// </summary>
public class CONNECTINF
{
    /// <summary>
    /// index is the 1-based position of the record in the table, or 0 when getConnectInfo fell back
    /// to the first record.
    /// </summary>
    public int index;
    public string szName;
    public byte byKisyuCode;
    public int nID;
    public byte byGenerationCode;
    public int bCheck;
    public int nState;
}

public partial class ConnectInfo : IDisposable
{
    // 対象機器情報のバッファ
    private unsafe stConnectedSetData* m_stData;

    /// <summary>
    /// デストラクタ内で破棄するべきものを記述
    /// </summary>
    private unsafe void ReleaseResources()
    {
        // The buffer is released through Module1.delete and the pointer nulled, so a second
        // Dispose does nothing.
        if (m_stData != null)
        {
            Module1.delete((void*)m_stData, 2544);
            m_stData = null;
        }
    }

    /// <summary>
    /// 通信種別を取得する
    /// </summary>
    public int getConnectTypeBySetUp(int isSx, int modeConnectType, int targetUSB)
    {
        // Non-SX USB gives 0; non-SX Ethernet with target 0, 1 or 2 gives 1, 2 or 6; SX with mode
        // 0, 1 or 2 gives 3, 4 or 5.
        if (isSx == 0)
        {
            if (modeConnectType == 0) // USB
            {
                return 0;
            }
            if (modeConnectType == 1) // Ethernet
            {
                if (targetUSB == 0) // ターゲットUSB:1
                {
                    return 1;
                }
                if (targetUSB == 1) // ターゲットUSB:2
                {
                    return 2;
                }
                if (targetUSB == 2) // ターゲットUSB:3
                {
                    return 6;
                }
            }

        }

        if (isSx == 1) // SX
        {
            if (modeConnectType == 0) // USB
            {
                return 3;
            }
            if (modeConnectType == 1)
            {
                return 4;
            }
            if (modeConnectType == 2)
            {
                return 5; // KENETHER;
            }
        }

        // Any other combination, e.g. isSx 0 with mode 1 and target 3, gives -1.
        return -1;
    }

    /// <summary>
    /// 対象機器情報をテーブルから取得する
    /// nIDをみて返す。なければ、先頭のデータを返却する
    /// </summary>
    public unsafe CONNECTINF getConnectInfo(int nID)
    {
        readConnectInfo();

        CONNECTINF inf = new CONNECTINF();
        unsafe
        {
            stConnectedSetData* p = this.m_stData;
            stConnectedSetData* pe = p + 32;
            int i = 0;
            bool found = false;
            // Scans all 32 records; an ID of 0 never matches, so getConnectInfo(0) always takes
            // the fallback.
            for (; p != pe; p++, i++)
            {
                if (p->nID == nID && p->nID != 0)
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                // The stored index is 1-based: a match in the third record yields index 3.
                inf.index = i + 1;
                inf.bCheck = m_stData[i].bCheck;
                inf.byKisyuCode = m_stData[i].byKisyuCode;
                inf.byGenerationCode = m_stData[i].byGenerationCode;
                inf.nState = m_stData[i].nState;
                inf.nID = m_stData[i].nID;
                inf.szName = new string(m_stData[i].name);
            }
            else
            {
                // The fallback copies the first record but leaves index at its default 0, which is
                // how a caller can tell that no ID matched.
                inf.bCheck = m_stData->bCheck;
                inf.byKisyuCode = m_stData->byKisyuCode;
                inf.byGenerationCode = m_stData->byGenerationCode;
                inf.nState = m_stData->nState;
                inf.nID = m_stData->nID;
                inf.szName = new string(m_stData->name);
            }

            return inf;
        }
    }

    /// <summary>
    /// 対象機器情報をテーブルから取得する
    /// bCheckが1か見て返す。
    /// </summary>
    public CONNECTINF[] GetCheckedInvList()
    {
        unsafe
        {
            List<CONNECTINF> list = new List<CONNECTINF>();
            // Collects, in table order, every record whose bCheck is exactly 1; other nonzero
            // values are left out.
            for (int i = 0; i < 32; i++)
            {
                if (m_stData[i].bCheck == 1)
                {
                    CONNECTINF inf = new CONNECTINF();
                    inf.index = i + 1;
                    inf.bCheck = m_stData[i].bCheck;
                    inf.byKisyuCode = m_stData[i].byKisyuCode;
                    inf.byGenerationCode = m_stData[i].byGenerationCode;
                    inf.nState = m_stData[i].nState;
                    inf.nID = m_stData[i].nID;
                    inf.szName = new string(m_stData[i].name);

                    list.Add(inf);
                }
            }
            return list.ToArray();
        }
    }
    /// <summary>
    /// Shift_JISの先頭バイトかどうかを判定する。
    /// </summary>
    /// <param name="byteVal"></param>
    /// <returns></returns>
    private bool isSJISHead(sbyte byteVal)
    {
        //Shift_JISでの先頭バイトの範囲は16進数で、下表のとおり
        //[開始番号(10進数)] から [終了番号(10進数)]
        //129 -159
        //224 - 252
        unchecked
        {
            byte byteVal2 = (byte)byteVal;

            // The second test subtracts 0xE0 in byte arithmetic, so values below 0xE0 wrap to
            // large numbers. 0xE5 gives 5 and passes; 0x41 gives 0x61 and 0xFD gives 0x1D, and
            // both are rejected because they are above 0x1C.
            if ((byteVal2 >= 0x81 && byteVal2 <= 0x9F) ||
                (byte)(byteVal2 - 0xE0) <= (0xFC - 0xE0))
            {
                return true;
            }
            return false;
        }
    }

    //
    // IDisposable
    //
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // デストラクタ内で破棄するべきもの
            ReleaseResources();
        }
        else
        {
            //ファイナライザから呼ばれた場合は、逆参照のみ設定し
            //他は、GCに任せる
            GC.SuppressFinalize(this);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public class ConnectDoc : System.IDisposable
{
    private ConnectInfo m_info;

    public ConnectDoc()
    {
        // The record table is read once here; callers then receive this same ConnectInfo from
        // getConnectInfo.
        m_info = new ConnectInfo();
        m_info.readConnectInfo();
    }

    /// <summary>
    /// デストラクタ内で破棄するべきものを記述
    /// </summary>
    private void ReleaseResources()
    {
        if (null != m_info)
        {
            // Disposing the document also disposes the ConnectInfo it handed out, and
            // getConnectInfo returns null afterwards.
            m_info.Dispose();
        }
        m_info = null;
    }

    /// <summary>
    ///  対象機器情報更新用
    /// </summary>
    /// <returns></returns>
    public ConnectInfo getConnectInfo()
    {
        return m_info;
    }


    #region IDisposable メンバ

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // デストラクタ内で破棄するべきもの
            ReleaseResources();
        }
        else
        {
            //ファイナライザから呼ばれた場合は、逆参照のみ設定し
            //他は、GCに任せる
            GC.SuppressFinalize(this);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion



}
