/*
 * Keeps the shared state for two trial-run panels, a main panel and a terminal panel, and switches
 * them on and off. Each panel, its menu item and its toolbar button sit in enum-keyed dictionaries
 * whose lookups give null or false for a missing key. switchControlVisible and closeAllControls
 * handle the access check, the quit prompt and the start or end of communication, then set the
 * panel's Visible flag and call changeControlVisible. That call orders the panels on screen,
 * starts the monitor or requests the quit, and refreshes the stored visibility and check marks.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{
    public static class TrialRunGlobal
    {
        /// <summary>
        /// Registered panels by kind; the switch methods and changeControlVisible read both entries
        /// directly, so both panels have to be set before any switch.
        /// </summary>
        private static CustomDictionary<TrialRunControlBase> m_oControlRef = new CustomDictionary<TrialRunControlBase>();
        /// <summary>
        /// Visibility of each panel as of the last refresh; changeControlVisible reads it before
        /// refreshing it, so during a switch it holds the state from before that switch.
        /// </summary>
        private static CustomDictionary<bool> m_oControlBeforeVisible = new CustomDictionary<bool>();
        /// <summary>
        /// Menu items and buttons whose Checked state mirrors the matching panel's visibility, set
        /// in updateMemuChecked.
        /// </summary>
        private static CustomDictionary<ToolStripMenuItem> m_oToolStripMenuItem = new CustomDictionary<ToolStripMenuItem>();
        private static CustomDictionary<ToolStripButton> m_oToolStripButton = new CustomDictionary<ToolStripButton>();
        private static DockPanel m_dockPanelRef = null;

        public static TrialRunMainControl MainControlRef
        {
            get { return m_oControlRef[TrialRunDef.Control.MainControl] as TrialRunMainControl; }
            set
            {
                // Registering records the panel's current visibility and syncs its check marks; a
                // menu item registered later is only checked at the next visibility change.
                m_oControlRef[TrialRunDef.Control.MainControl] = value;
                updateControlBeforeVisible(TrialRunDef.Control.MainControl);
                updateMemuChecked(TrialRunDef.Control.MainControl);
            }
        }

        public static TrialRunTerminalControl TerminalControlRef
        {
            get { return m_oControlRef[TrialRunDef.Control.TerminalControl] as TrialRunTerminalControl; }
            set
            {
                m_oControlRef[TrialRunDef.Control.TerminalControl] = value;
                updateControlBeforeVisible(TrialRunDef.Control.TerminalControl);
                updateMemuChecked(TrialRunDef.Control.TerminalControl);
            }
        }

        public static DockPanel DockPanelRef
        {
            get { return m_dockPanelRef; }
            set { m_dockPanelRef = value; }
        }

        /// <summary>
        /// Visibility before the current switch; false when the panel was never registered.
        /// </summary>
        public static bool IsMainControlBeforeVisible
        {
            get { return m_oControlBeforeVisible[TrialRunDef.Control.MainControl]; }
        }

        public static bool IsTerminalControlBeforeVisible
        {
            get { return m_oControlBeforeVisible[TrialRunDef.Control.TerminalControl]; }
        }

        public static ToolStripMenuItem MainControlMenu
        {
            get { return m_oToolStripMenuItem[TrialRunDef.Control.MainControl]; }
            set { m_oToolStripMenuItem[TrialRunDef.Control.MainControl] = value; }
        }

        public static ToolStripMenuItem TerminalControlMenu
        {
            get { return m_oToolStripMenuItem[TrialRunDef.Control.TerminalControl]; }
            set { m_oToolStripMenuItem[TrialRunDef.Control.TerminalControl] = value; }
        }

        public static ToolStripButton MainControlButton
        {
            get { return m_oToolStripButton[TrialRunDef.Control.MainControl]; }
            set { m_oToolStripButton[TrialRunDef.Control.MainControl] = value; }
        }
        
        /// <summary>
        /// Shows or hides one panel. Returns false when access is refused or the quit prompt is
        /// cancelled, and true once the switch is done. Showing starts communication before
        /// anything else; hiding ends it only after the prompt. Example: main shown and terminal
        /// hidden, hiding main sets bAlert and asks; with terminal also shown, no prompt appears
        /// and only main's communication ends.
        /// </summary>
        public static bool switchControlVisible(TrialRunDef.Control eControl, bool bVisible)
        {
            bool bAlert = false;

            if (bVisible)
            {
                //AnyFormsインバータアクセスが有効か確認
                if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
                {
                    return false;
                }

                //通信を開始
                PrdAdaptor.StartCommunicationWithoutPortLock(eControl);

                //端子入力モニタでポートロックを外す
                if (eControl == TrialRunDef.Control.MainControl)
                {
                    // Showing the main panel makes the terminal panel's menu item usable.
                    TerminalControlMenu.Enabled = true;
                }
            }

            //終了時に警告があるか確認
            switch(eControl)
            {
            case TrialRunDef.Control.MainControl:
                // A prompt is needed only when the panel being hidden is the last one still
                // visible.
                bAlert = (MainControlRef.Visible) && (!TerminalControlRef.Visible) && (bVisible == false);
                break;
            case TrialRunDef.Control.TerminalControl:
                bAlert = (!MainControlRef.Visible) && (TerminalControlRef.Visible) && (bVisible == false);
                break;
            }

            //警告がある場合はメッセージを表示
            if (bAlert)
            {
                // Communication is ended only after this prompt, so a cancel here returns with the
                // panel still shown and communication still running.
                if (showQuitMessageBox() != DialogResult.OK)
                {
                    return false;
                }
            }

            // From here the switch always completes: communication ends on hide, the active MDI
            // child is reasserted, the flag is set, and then changeControlVisible runs, which
            // reads both flags.
            if (!bVisible)
            {
                //通信を終了
                PrdAdaptor.EndCommunication(eControl);
            }

            //ドッキングパネルのアクティブ状態を元に戻すため、MdiFormのアクティブ状態を一旦外して記憶し、表示処理完了後に復帰する
            restoreActiveMdiForm();

            //表示を切り替え
            m_oControlRef[eControl].Visible = bVisible;

            //表示切り替え時の共通処理
            changeControlVisible();

            return true;
        }

        /// <summary>
        /// Toggles the panel, showing a hidden one and hiding a visible one; the panel must be
        /// registered, since a missing entry gives null here.
        /// </summary>
        public static bool switchControlVisible(TrialRunDef.Control eControl)
        {
            return switchControlVisible(eControl, (m_oControlRef[eControl].Visible == false));
        }
        /// <summary>
        /// Hides every registered panel and asks at most once. eResult starts as No, the first
        /// visible panel triggers the prompt, and after OK later panels skip it. A cancel returns
        /// false before any visible panel is hidden. EndCommunication is not called here;
        /// changeControlVisible runs once, after the loop.
        /// </summary>
        public static bool closeAllControls()
        {
            //コントロールが表示されていて警告がある場合
            //最初に警告を表示し、それ以外のコントロールは警告表示を省略
            DialogResult eResult = DialogResult.No;

            //表示内容はコントロールの種類に関わらず同一なので
            //すべてのパターンを網羅する為、何もせず各々が持つ共通コントロールのみを扱う
            foreach (TrialRunControlBase oControl in m_oControlRef.Values)
            {
                //警告を表示するか確認
                if ((oControl.Visible) && (eResult == DialogResult.No))
                {
                    eResult = showQuitMessageBox();
                    if (eResult != DialogResult.OK)
                    {
                        return false;
                    }
                }

                //ドッキングパネルのアクティブ状態を元に戻すため、MdiFormのアクティブ状態を一旦外して記憶し、表示処理完了後に復帰する
                restoreActiveMdiForm();

                //表示終了
                oControl.Visible = false;
            }
            
            //すべて終了したら、表示切り替え時の共通処理を実行
            changeControlVisible();
            return true;
        }

        /// <summary>
        /// Only OK counts as confirmation; both callers treat any other result as cancel.
        /// </summary>
        public static DialogResult showQuitMessageBox()
        {
            return Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_TrialRun_Quit);
        }

        /// <summary>
        /// Sets the main form's ActiveControl to its active MDI child, if there is one. Any
        /// exception is swallowed, so the switch goes on.
        /// </summary>
        public static void restoreActiveMdiForm()
        {
            try
            {
                //ドッキングパネルのアクティブ状態を元に戻すため、MdiFormのアクティブ状態を一旦外して記憶
                Form oMdiForm = getActiveMdiForm();
                if (oMdiForm != null)
                {
                    TrialRunGlobal.getMainForm().ActiveControl = oMdiForm;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the first open form of type MainForm, or null when none is open.
        /// </summary>
        public static MainForm getMainForm()
        {
            foreach (Form oForm in Application.OpenForms)
            {
                if (oForm is MainForm)
                {
                    return oForm as MainForm;
                }
            }
            return null;
        }

        public static Form getActiveMdiForm()
        {
            MainForm oMainForm = getMainForm();
            if (oMainForm != null)
            {
                return oMainForm.ActiveMdiChild;
            }
            return null;
        }

        /// <summary>
        /// Dictionary whose indexer returns default(TValue) for a missing key instead of throwing:
        /// null for panels, menus and buttons, and false for visibility flags. Setting adds or
        /// replaces the entry.
        /// </summary>
        private class CustomDictionary<TValue> : Dictionary<TrialRunDef.Control, TValue>
        {
            public new TValue this[TrialRunDef.Control eKey]
            {
                get
                {
                    TValue oValue = default(TValue);

                    this.TryGetValue(eKey, out oValue);
                    return oValue;
                }
                set
                {
                    base[eKey] = value;
                }
            }
        }

        private static void updateControlBeforeVisible(TrialRunDef.Control eCotrol)
        {
            TrialRunControlBase oControlBase = m_oControlRef[eCotrol];
            if (oControlBase != null)
            {
                m_oControlBeforeVisible[eCotrol] = oControlBase.Visible;
            }
        }
        
        /// <summary>
        /// ContainsKey is checked because the indexer would give null for an unregistered menu item
        /// or button.
        /// </summary>
        private static void updateMemuChecked(TrialRunDef.Control eCotrol)
        {
            TrialRunControlBase oControlBase = m_oControlRef[eCotrol];
            if ((oControlBase != null) && (m_oToolStripMenuItem.ContainsKey(eCotrol)))
            {
                m_oToolStripMenuItem[eCotrol].Checked = oControlBase.Visible;
            }

            if ((oControlBase != null) && (m_oToolStripButton.ContainsKey(eCotrol)))
            {
                m_oToolStripButton[eCotrol].Checked = oControlBase.Visible;
            }
        }

        /// <summary>
        /// Runs after every visibility change. When any panel is shown, it stacks main, terminal,
        /// dock panel and MdiClient in that order, enables both panels, and starts the monitor only
        /// if both were hidden before. When none is shown, it requests the trial-run quit and
        /// disables both. Example: both hidden, then main is shown; the flags read false and false,
        /// so the monitor starts, then become true and false, so showing terminal later starts
        /// nothing. An exception skips all later steps, including the refresh.
        /// </summary>
        private static void changeControlVisible()
        {
            try
            {
                if ((MainControlRef.Visible) || (TerminalControlRef.Visible))
                {
                    //コントロールを表示した場合の処理
                    if (MainControlRef.Visible)
                    {
                        MainControlRef.BringToFront();
                    }
                    if (TerminalControlRef.Visible)
                    {
                        TerminalControlRef.BringToFront();
                    }
                    if (DockPanelRef.Visible)
                    {
                        DockPanelRef.BringToFront();
                    }
                    // The MDI children show under Mono only with the MdiClient in front of the DockPanel, as
                    // MainForm.OnLoad puts it; it takes the same area.
                    foreach (Control control in DockPanelRef.Parent.Controls)
                    {
                        if (control is MdiClient)
                        {
                            control.BringToFront();
                            break;
                        }
                    }
                    MainControlRef.Enabled = true;
                    TerminalControlRef.Enabled = true;

                    //元々両方non-Visibleの場合はモニタ再開
                    if ((!IsMainControlBeforeVisible) && (!IsTerminalControlBeforeVisible))
                    {
                        MainControlRef.requestStartMonitor();
                    }
                }
                else if ((!MainControlRef.Visible) && (!TerminalControlRef.Visible))
                {
                    //コントロールを非表示にした場合の処理
                    MainControlRef.requestQuitTrialRun();
                    MainControlRef.Enabled = false;
                    TerminalControlRef.Enabled = false;
                }

                //状態を更新
                updateControlBeforeVisible(TrialRunDef.Control.MainControl);
                updateControlBeforeVisible(TrialRunDef.Control.TerminalControl);
                updateMemuChecked(TrialRunDef.Control.MainControl);
                updateMemuChecked(TrialRunDef.Control.TerminalControl);
            }
            catch
            {
            }
        }
    }
}
