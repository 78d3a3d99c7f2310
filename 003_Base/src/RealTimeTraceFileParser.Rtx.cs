/*
 * Saves a slice of the trace buffer and the current wave settings as a Shift_JIS text file, and
 * loads such a file back into the same objects. The writer emits a header line and then tagged
 * blocks in a fixed order. The reader finds each block with SearchTag and reads the line two after
 * the tag (tag, comment line, data); the raw samples are the exception and start right after their
 * tag. Both methods store the path in the shared dtn field, and both work on the RTM_WAVEINF held
 * by rtmWave and on the sample arrays reached through traceData.GetReference(). ReadRTX wraps the
 * reader so that any exception becomes a "readerror" result with the sample count set to 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// トレースファイル読込の版数警告（0 は警告なしで読む）
/// </summary>
public enum WRAP_RTREADERROR
{
	ALERT_DOWNVERSION = 1,
	ALERT_UPVERSION = 2,
}

/// <summary>
/// トレースファイル（.RT1/.HT1/.TB1）の読み書き。
/// 1 行目は識別子・版数・開始時刻・トリガ時刻、以降はタグ付きのブロック（基本情報、チャンネル数、
/// バンク情報、アナログ/デジタルチャンネル情報、グラフ表示、グラフ各チャンネル、全サンプルの生データ、コメント）。
/// </summary>
public partial class RealTimeTraceFileParser
{
	/// <summary>書き出すファイルの版数</summary>
	private const int RtxVersion = 1;

	/// <summary>
	/// The same encoding is used for writing and for reading, so non-ASCII names and comments
	/// round-trip.
	/// </summary>
	private static readonly Encoding RtxEncoding = Encoding.GetEncoding("Shift_JIS");

	/// <summary>
	/// トレースファイルを書き込む。startPos から count 個（0 なら endPos まで）のサンプルを保存する。
	/// </summary>
	/// <returns>書いたバイト数。失敗は 0。</returns>
	private unsafe int WriteRTX(string path, int startPos, int endPos, string[] data, int count, int size, int autosave,
		string starttime, string triggertime, string fileinfo)
	{
		dtn = path;
		RTM_WAVEINF w = this.rtmWave.m_stRtmWaveInf;
		// Invariant culture keeps '.' as the decimal separator for the floating values, whatever
		// the machine's locale.
		CultureInfo ci = CultureInfo.InvariantCulture;
		// The range is clipped to the samples actually held and, when count is positive, to count
		// samples from startPos; start is then kept within 0..end. For example, endPos 1000, Count
		// 500, startPos 100 and count 50 give end 150 and start 100, so 50 rows are written. If
		// startPos exceeds end, start equals end and no rows are written.
		int end = Math.Min(endPos, (int)this.traceData.Count);
		if (count > 0)
		{
			end = Math.Min(end, startPos + count);
		}
		int start = Math.Max(0, Math.Min(startPos, end));

		List<string> contents = new List<string>();
		contents.Add(string.Join(",", new string[] { Identifier, RtxVersion.ToString(), starttime, triggertime, autosave.ToString() }));

		contents.Add(ToTag(BaseInfomationTag));
		contents.Add(BaseInfoLineComment);
		contents.Add(string.Join(",", new string[] {
			w.INVModel, w.nSamplingTime.ToString(ci), w.nSamplingIndex.ToString(), w.nHighSamplingTime.ToString(ci),
			w.nHighSamplingIndex.ToString(), w.nNumOfPreTrig.ToString(), w.byTrgCondition.ToString(), w.bySaveKind.ToString() }));

		contents.Add(ToTag(ChannelInfomationTag));
		contents.Add(ChannelInfoComment);
		contents.Add(w.nNumOfAnalogCh + "," + w.nNumOfDigitalCh);

		contents.Add(ToTag(BankInfomationTag));
		contents.Add(BankInfoComment);
		// A null bank array is written as an empty one.
		contents.Add(CreateBankInfo(data ?? new string[0]));

		contents.Add(ToTag(ChannelInfomationAnalogTag));
		contents.Add(AnalogChannelInfomationComment);
		// All 8 analog channel rows are written whatever nNumOfAnalogCh says, and the reader takes
		// exactly 8 lines back.
		for (int i = 0; i < 8; i++)
		{
			ANALOG_WAVEINF a = w.astAnalogCh[i];
			contents.Add(string.Join(",", new string[] {
				(i + 1).ToString(), a.nInvNo.ToString(), a.szWaveName, a.byItem.ToString(), a.bDispFlg.ToString(),
				a.byFunc.ToString(), a.fLpf.ToString(ci), a.bTrgFlg.ToString(), a.fTrgValue.ToString(ci),
				a.byTrgEdge.ToString(), a.isHighSampling.ToString() }));
		}

		contents.Add(ToTag(ChannelInfomationDigitalTag));
		contents.Add(DigitalChannelInfomationComment);
		contents.Add(CreateDigitalChannelInfo());

		contents.Add(ToTag(WaveDispInfomationTag));
		contents.Add(WaveDispInfomationComment);
		// The first field is the number of sample rows written below.
		contents.Add((end - start) + "," + this.rtmWave.getGraphPosInf().byGraphTime);

		contents.Add(ToTag(WaveDispInfomationChannelTag));
		contents.Add(CreateWaveDispChannel(0, 0));

		contents.Add(ToTag(WaveDispInfomationDataTag));
		tagTRC_DATA* trc = this.traceData.GetReference();
		StringBuilder sb = new StringBuilder();
		for (int n = start; n < end; n++)
		{
			sb.Length = 0;
			for (int ch = 0; ch < w.nNumOfAnalogCh; ch++)
			{
				// Each row holds the first nNumOfAnalogCh analog arrays at index n, with array 8
				// as the last column. The reader expects the same layout, so changing one side
				// means changing the other.
				sb.Append(((int*)trc->anlg[ch])[n]).Append(',');
			}
			sb.Append(((int*)trc->anlg[8])[n]);
			contents.Add(sb.ToString());
		}

		contents.Add(ToTag(FileInfoTag));
		contents.Add(fileinfo ?? string.Empty);

		try
		{
			File.WriteAllLines(dtn, contents.ToArray(), RtxEncoding);
			// The return value is the file size on disk after the write; any exception, including
			// one from File.WriteAllLines, yields 0.
			return (int)new FileInfo(dtn).Length;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	/// <summary>
	/// トレースファイルを読み込む。版数が違うとき、警告フラグが無ければ読まずに
	/// 先頭要素を "err"（古い版）または "true"（新しい版）にして返す。読めないファイル（途中で切れた等）は
	/// 先頭要素を "readerror" にし、データ数を 0 にして返す。
	/// </summary>
	/// <returns>バンク情報（11 要素以上）</returns>
	private string[] ReadRTX(string path, TraceMode mode, int alert)
	{
		try
		{
			return ReadRTXFile(path, mode, alert);
		}
		catch (Exception)
		{
			this.traceData.Count = 0;
			return new string[11] { "readerror", "", "", "", "", "", "", "", "", "", "" };
		}
	}

	private unsafe string[] ReadRTXFile(string path, TraceMode mode, int alert)
	{
		dtn = path;
		string[] result = new string[11] { "", "", "", "", "", "", "", "", "", "", "" };
		string[] lines = File.ReadAllLines(dtn, RtxEncoding);
		string[] head = lines[0].Split(',');
		// A wrong first field, or a header with fewer than four fields, throws; ReadRTX turns that
		// into the readerror result.
		if (head[0] != Identifier || head.Length < 4)
		{
			throw new ArgumentException(RealTimeTraceFileParser.ReadErrorMsg);
		}
		int version = Convert.ToInt32(head[1]);
		// A version mismatch is read through only when alert matches its direction: an older file
		// needs ALERT_DOWNVERSION and a newer one ALERT_UPVERSION. Otherwise the first element
		// reports the mismatch and nothing else is changed.
		if (version < RtxVersion && alert != (int)WRAP_RTREADERROR.ALERT_DOWNVERSION)
		{
			result[0] = "err";
			return result;
		}
		if (version > RtxVersion && alert != (int)WRAP_RTREADERROR.ALERT_UPVERSION)
		{
			result[0] = "true";
			return result;
		}
		RTM_WAVEINF w = this.rtmWave.m_stRtmWaveInf;
		w.Starttime = head[2];
		w.Triggertime = head[3];

		// +2 skips the tag line and its comment line, matching the writer's tag, comment, data
		// order.
		ReadBaseInfo(lines[SearchTag(BaseInfomationTag, lines) + 2]);
		ReadChannelInfo(lines[SearchTag(ChannelInfomationTag, lines) + 2]);
		string[] bank = ReadBankInfo(lines[SearchTag(BankInfomationTag, lines) + 2]);
		// Only TBM mode passes the bank fields out. A bank longer than 11 replaces result
		// entirely, so the result always has at least 11 elements.
		if (mode == TraceMode.TBM)
		{
			Array.Copy(bank, result, Math.Min(bank.Length, result.Length));
			if (bank.Length > result.Length)
			{
				result = bank;
			}
		}
		ReadAnnalogChannelInfo(Block(lines, ChannelInfomationAnalogTag, 2, 8));
		ReadDigitalChannelInfo(Block(lines, ChannelInfomationDigitalTag, 2, 16));
		ReadWaveDisp(lines[SearchTag(WaveDispInfomationTag, lines) + 2]);
		ReadWaveDispChannel(Block(lines, WaveDispInfomationChannelTag, 2, System.Enum.GetNames(typeof(WaveDispChannel)).Length));

		// num is the sample count as it stands after the block readers above. Count is set back to
		// num after the buffers are made, so it matches the rows read below.
		int num = (int)this.traceData.Count;
		this.traceData.CreateChannelBuffer(num * 4);
		this.traceDigitalData.CreateBuffer(num);
		this.traceDigitalGritch.CreateBuffer(num);
		this.traceData.Count = (uint)num;
		tagTRC_DATA* trc = this.traceData.GetReference();
		// +1 because the sample rows have no comment line after their tag.
		int first = SearchTag(WaveDispInfomationDataTag, lines) + 1;
		for (int n = 0; n < num; n++)
		{
			string[] v = lines[first + n].Split(',');
			for (int ch = 0; ch < w.nNumOfAnalogCh; ch++)
			{
				((int*)trc->anlg[ch])[n] = Convert.ToInt32(v[ch]);
			}
			((int*)trc->anlg[8])[n] = Convert.ToInt32(v[w.nNumOfAnalogCh]);
		}

		int comment = SearchTag(FileInfoTag, lines) + 1;
		// Every line after the comment tag is joined with CRLF, so a multi-line comment written as
		// one string comes back the same. When nothing follows the tag, the result is an empty
		// string.
		w.Fileinfo = comment < lines.Length ? string.Join("\r\n", lines, comment, lines.Length - comment) : string.Empty;
		return result;
	}

	/// <summary>タグの行から offset 行後の count 行（グラフ各チャンネルは見出し "Ch" 行の次から）</summary>
	private string[] Block(string[] lines, string tag, int offset, int count)
	{
		string[] block = new string[count];
		// Array.Copy throws when the file has fewer than count lines past the tag, and ReadRTX
		// reports that as readerror.
		Array.Copy(lines, SearchTag(tag, lines) + offset, block, 0, count);
		return block;
	}
}
