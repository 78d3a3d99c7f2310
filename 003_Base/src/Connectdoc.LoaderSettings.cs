/*
 * Reads connection settings from the loader layer through Module1. readConnectInfo fills a table
 * that is allocated on first use and kept afterwards. getConnectType reads the communication type
 * and its setting block, then maps them through getConnectTypeBySetUp.
 */
using System;

public partial class ConnectInfo
{
    /// <summary>
    /// 接続機器テーブル（32 件）を FLoader の接続設定から読み込む
    /// </summary>
    public unsafe void readConnectInfo()
    {
        if (m_stData == null)
        {
            m_stData = (stConnectedSetData*)Module1.New(2544);
        }
        // A failed read zeroes the whole table, so no partial data is left in it.
        if (Module1.Loader_Com_ConectSetGet(m_stData) != 0)
        {
            for (int i = 0; i < 2544; i++)
            {
                ((byte*)m_stData)[i] = 0;
            }
        }
    }

    /// <summary>
    /// 現在の通信種別（接続先種別・通信方式・ターゲット USB から getConnectTypeBySetUp で求める）
    /// </summary>
    public unsafe int getConnectType()
    {
        int isSx;
        if (Module1.Loader_Com_TypeGet(&isSx) != 0)
        {
            // Either read failing gives -1, and the temporary block is released in finally on
            // every path.
            return -1;
        }
        int* setting = (int*)Module1.New(558);
        try
        {
            if (Module1.Loader_Com_SettingGet(isSx, setting) != 0)
            {
                return -1;
            }
            // nConnectType @0、nUSBConTarget @32
            return getConnectTypeBySetUp(isSx, setting[0], setting[8]);
        }
        finally
        {
            Module1.delete(setting);
        }
    }
}
