/*
 * Lays out the native connected-device table byte for byte so it can be passed by reference to the
 * native get and set calls, and gives indexed access to its 32 records. With Pack = 1 there is no
 * padding: 32 × 79 = 2528 bytes of records, then 4 for nCount, 4 for nSelect and 8 reserved, 2544
 * in all. The records sit in one fixed byte block that the indexer reads as stConnectedSetData,
 * while CreateData and GetName convert names between strings and the record's NUL-terminated ANSI
 * bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ALRIRIO.FormSource.ConnectionForm
{
    /// <summary>
    /// 接続機器テーブル（Loader_Com_ConectSetGet / Loader_Com_ConectSetSet に渡す、2544 バイト）
    /// 32 件の stConnectedSetData（1 件 79 バイト）と、件数・選択位置・予備
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public unsafe struct stConnectedSetData_View
    {
        /// <summary>テーブルの件数</summary>
        public const int MAX_COUNT = 32;

        /// <summary>1 件のサイズ</summary>
        public const int DATA_SIZE = 79;

        /// <summary>名称の領域（NUL 終端を含む）</summary>
        public const int NAME_SIZE = 65;

        /// <summary>stConnectedSetData data[32]（@0）</summary>
        public fixed byte data[MAX_COUNT * DATA_SIZE];

        /// <summary>使用している件数（Get で入る。Set では見ない）</summary>
        public int nCount;

        /// <summary>チェック済みリストでの現在の対象（Get で入る。Set では見ない）</summary>
        public int nSelect;

        /// <summary>予備</summary>
        public fixed int reserved[2];

        /// <summary>
        /// index 件目（0 から）を読み書きする
        /// </summary>
        public stConnectedSetData this[int index]
        {
            // The block holds MAX_COUNT × DATA_SIZE bytes and the pointer cast steps by the size
            // of stConnectedSetData, so that struct must occupy exactly DATA_SIZE bytes for record
            // i to start at byte i × 79.
            get
            {
                CheckIndex(index);
                fixed (byte* p = data)
                {
                    // Returns a copy of the record; changing it has no effect until it is stored
                    // back through the setter.
                    return ((stConnectedSetData*)p)[index];
                }
            }
            set
            {
                // The whole record is overwritten, including the state and model fields.
                CheckIndex(index);
                fixed (byte* p = data)
                {
                    ((stConnectedSetData*)p)[index] = value;
                }
            }
        }

        private static void CheckIndex(int index)
        {
            // Indexes outside 0 to 31 throw instead of reading or writing outside the block.
            if (index < 0 || index >= MAX_COUNT)
            {
                throw new ArgumentOutOfRangeException("index");
            }
        }

        /// <summary>
        /// 1 件を作る（名称は NAME_SIZE - 1 バイトまで）
        /// </summary>
        public static stConnectedSetData CreateData(bool bCheck, int nID, string name)
        {
            // A new record starts all zero, so the state and model fields stay 0 and the name
            // bytes after the copied part are NUL, which terminates the name.
            stConnectedSetData item = new stConnectedSetData();
            item.bCheck = bCheck ? 1 : 0;
            item.nID = nID;
            byte[] bytes = Encoding.Default.GetBytes(name ?? string.Empty);
            // At most 64 bytes are copied so the final byte stays NUL; a 70-byte name keeps only
            // its first 64 bytes.
            int length = Math.Min(bytes.Length, NAME_SIZE - 1);
            for (int i = 0; i < length; i++)
            {
                item.name[i] = (sbyte)bytes[i];
            }
            return item;
        }

        /// <summary>
        /// 1 件の名称（NUL まで）
        /// </summary>
        public static string GetName(stConnectedSetData item)
        {
            byte[] bytes = new byte[NAME_SIZE];
            int length = 0;
            // Reading stops at the first NUL or after 64 bytes, so the last byte of the field is
            // never read.
            while (length < NAME_SIZE - 1 && item.name[length] != 0)
            {
                bytes[length] = (byte)item.name[length];
                length++;
            }
            return Encoding.Default.GetString(bytes, 0, length);
        }
    }
}
