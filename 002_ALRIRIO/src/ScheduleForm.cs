/*
 * Shows a schedule CSV as two read-only grids, one for weekly rows and one for holidays. readCSV
 * collects the rows into local lists and checks each one. It replaces the grid contents and the
 * title only after the whole file has passed, so a failed read leaves the display as it was.
 * Reading moves through sections: none, then [Schedule], then an optional [Holiday]. The line
 * after each section marker is taken as a header and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO
{
    /// <summary>
    /// スケジュール画面(週間スケジュールと休日の一覧)
    /// </summary>
    /// <remarks>
    /// CSV形式:
    /// [Schedule]                          (Resources.Schedule_CSVSchedule)
    /// No.,Week,Start,End,Operation        (Resources.Schedule_CSVScheduleHeader)
    /// 1,Monday,08:00,17:00,1              曜日は WeekName、時刻は HH:mm (開始 &lt; 終了)
    /// [Holiday]                           (Resources.Schedule_CSVHoliday)
    /// No.,Month,Day                       (Resources.Schedule_CSVHolidayHeader)
    /// 1,1,1                               月は MonthName の値
    /// </remarks>
    public class ScheduleForm : Form
    {
        private SplitContainer splitContainer;
        private DataGridView dataGridView_Schedule;
        private DataGridView dataGridView_Holiday;

        public ScheduleForm()
        {
            Text = Resources.Schedule_DefaultTitle;
            Icon = Resources.idr_main;
            Size = new System.Drawing.Size(560, 420);

            // The column names come from the header resources, one column for each comma-separated
            // field.
            dataGridView_Schedule = MakeGrid(Resources.Schedule_CSVScheduleHeader);
            dataGridView_Holiday = MakeGrid(Resources.Schedule_CSVHolidayHeader);

            splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(dataGridView_Schedule);
            splitContainer.Panel2.Controls.Add(dataGridView_Holiday);
            Controls.Add(splitContainer);
        }

        private static DataGridView MakeGrid(string header)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            // The grids are read-only and have no add-row, so they only display what readCSV
            // loaded.
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string name in header.Split(','))
            {
                grid.Columns.Add(name, name);
            }
            return grid;
        }

        /// <summary>
        /// スケジュールCSVを読み込んで表示する
        /// </summary>
        /// <returns>false:スケジュールファイルではない/内容が不正(表示は変えない)</returns>
        public bool readCSV(string fileName)
        {
            List<string[]> schedule = new List<string[]>();
            List<string[]> holiday = new List<string[]>();
            try
            {
                List<string[]> target = null;
                bool bHeader = false;
                // Lines are decoded with the encoding named by Str_ShiftJIS and then trimmed.
                // Blank lines are skipped anywhere in the file.
                foreach (string raw in File.ReadAllLines(fileName, Encoding.GetEncoding(Resources.Str_ShiftJIS)))
                {
                    string line = raw.Trim();
                    if (line == "")
                    {
                        continue;
                    }
                    // [Schedule] counts as a marker only as the first non-blank line. A repeated
                    // [Schedule] later is read as a one-field data row and fails the row check.
                    if (line == Resources.Schedule_CSVSchedule && target == null)
                    {
                        target = schedule;
                        bHeader = true;
                        continue;
                    }
                    // [Holiday] counts as a marker only inside the schedule section, and the
                    // holiday section may be left out.
                    if (line == Resources.Schedule_CSVHoliday && target == schedule)
                    {
                        target = holiday;
                        bHeader = true;
                        continue;
                    }
                    // 先頭は[Schedule]でなければならない
                    if (target == null)
                    {
                        return false;
                    }
                    // The line straight after a marker is skipped without checking what it
                    // contains.
                    if (bHeader)
                    {
                        bHeader = false;
                        continue;
                    }
                    string[] item = line.Split(',');
                    if (!(target == schedule ? CheckSchedule(item) : CheckHoliday(item)))
                    {
                        return false;
                    }
                    target.Add(item);
                }
                // A file with no non-blank lines never reaches a section and is rejected.
                if (target == null)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            // This is reached only after every row has passed validation.
            dataGridView_Schedule.Rows.Clear();
            foreach (string[] item in schedule)
            {
                dataGridView_Schedule.Rows.Add(item);
            }
            dataGridView_Holiday.Rows.Clear();
            foreach (string[] item in holiday)
            {
                dataGridView_Holiday.Rows.Add(item);
            }
            Text = Resources.Schedule_DefaultTitle + " - " + Path.GetFileName(fileName);
            return true;
        }

        // No.,曜日,開始,終了,運転
        private static bool CheckSchedule(string[] item)
        {
            int no, operation;
            WeekName week;
            TimeSpan start, end;
            // The weekday is trimmed and matched case-insensitively. IsDefined rejects numeric
            // text such as "99", which Enum.TryParse would accept. "1.02:00" parses as 26 hours
            // and is rejected by the under-24 check. "17:00,08:00" and equal times fail start <
            // end. No. and Operation only need to be integers.
            return item.Length == 5
                && int.TryParse(item[0], out no)
                && Enum.TryParse(item[1].Trim(), true, out week) && Enum.IsDefined(typeof(WeekName), week) && week != WeekName.Invalid
                && TimeSpan.TryParse(item[2], out start) && TimeSpan.TryParse(item[3], out end)
                && start.TotalHours < 24 && end.TotalHours < 24 && start < end
                && int.TryParse(item[4], out operation);
        }

        // No.,月,日
        private static bool CheckHoliday(string[] item)
        {
            int no, month, day;
            // DaysInMonth uses the year 2000, a leap year, so 2,29 is accepted but 4,31 is
            // rejected.
            return item.Length == 3
                && int.TryParse(item[0], out no)
                && int.TryParse(item[1], out month) && (int)MonthName.January <= month && month <= (int)MonthName.December
                && int.TryParse(item[2], out day) && 1 <= day && day <= DateTime.DaysInMonth(2000, month);
        }
    }
}
