using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.EditorFramework;
using IXVOTEC.MSRP.GGMS.GAPClient;
using Xunit;

namespace GAPClient.Tests
{
    /// <summary>
    /// Driving the program's windows: the main window with seam "3", its menus and dialogs, the map's tools, and the
    /// message boxes and modal dialogs, which a timer ticking inside their message loop answers (under Mono a message box
    /// is a managed form, "MessageBoxForm", among Application.OpenForms).
    /// </summary>
    internal static class TestUi
    {
        /// <summary>A new main window, shown, with seam "3" open.</summary>
        public static frmGGMSMapMain OpenMainWindow()
        {
            frmGGMSMapMain pMapMain = new frmGGMSMapMain();
            pMapMain.Show();
            pMapMain.OpenCoalSeamMapLayers("3");
            return pMapMain;
        }

        /// <summary>The main window's menu item: the menu with the first text, then its items with the next texts.</summary>
        public static ToolStripMenuItem MainMenuItem(frmGGMSMapMain pMapMain, params string[] arrTexts)
        {
            ToolStripMenuItem mnuItem = pMapMain.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == arrTexts[0]);
            foreach (string strText in arrTexts.Skip(1))
            {
                mnuItem = mnuItem.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == strText);
            }
            return mnuItem;
        }

        /// <summary>The dialog that the main window's 数据 menu item opens for the open seam.</summary>
        public static Form OpenDataDialog(frmGGMSMapMain pMapMain, string strMenuItem)
        {
            MainMenuItem(pMapMain, "数据", strMenuItem).PerformClick();
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Last(f => f.Owner == pMapMain);
        }

        /// <summary>Opens the main window (seam "3") and the dialog of the 数据 menu item, runs the job in it, closes both.</summary>
        public static void InDialog(string strMenuItem, Action<frmGGMSMapMain, Form> pJob)
        {
            using (frmGGMSMapMain pMapMain = OpenMainWindow())
            {
                Form pForm = OpenDataDialog(pMapMain, strMenuItem);
                pJob(pMapMain, pForm);
                pForm.Close();
            }
        }

        /// <summary>The form's one control of that name, at any depth.</summary>
        public static T Find<T>(Form pForm, string strName) where T : Control
        {
            return (T)pForm.Controls.Find(strName, true).Single();
        }

        /// <summary>A map point.</summary>
        public static IPoint NewPoint(double dblX, double dblY)
        {
            IPoint pPoint = new PointClass();
            pPoint.X = dblX;
            pPoint.Y = dblY;
            return pPoint;
        }

        /// <summary>Calls a mouse handler of a map tool at the pixel of the map point.</summary>
        public static void Mouse(AxMapControl pAxMapControl, Action<int, int, int, int> pHandler, int nButton, double dblX, double dblY)
        {
            int nX, nY;
            pAxMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(NewPoint(dblX, dblY), out nX, out nY);
            pHandler(nButton, 0, nX, nY);
        }

        /// <summary>Clicks the main window's map at the map point (with the map's current tool).</summary>
        public static void ClickMap(frmGGMSMapMain pMapMain, double dblX, double dblY)
        {
            AxMapControl pAxMapControl = pMapMain.EditorBus.CurEditMapCtrl;
            Mouse(pAxMapControl, ((ITool)pAxMapControl.CurrentTool).OnMouseDown, 1, dblX, dblY);
        }

        /// <summary>The editing tool's right-click menu held in the field.</summary>
        public static ContextMenuStrip ToolContextMenu(ITool pTool, string strField)
        {
            return (ContextMenuStrip)typeof(EditorCmdToolBase).GetField(strField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pTool);
        }

        /// <summary>Calls the target's non-public method (an event raiser such as OnClick) with the argument.</summary>
        public static void Invoke(object pTarget, string strMethod, object objArgument)
        {
            MethodInfo pMethod = pTarget.GetType().GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { objArgument.GetType() }, null);
            pMethod.Invoke(pTarget, new[] { objArgument });
        }

        /// <summary>Selects only the row and clicks the grid.</summary>
        public static void ClickRow(DataGridView grd, int nRow)
        {
            grd.ClearSelection();
            grd.Rows[nRow].Selected = true;
            Invoke(grd, "OnClick", EventArgs.Empty);
        }

        /// <summary>Presses the "..." button of a property-grid item.</summary>
        public static void PressItemButton(AxPropertyGrid pGrid, string strCaption)
        {
            DataGridView dgvItems = pGrid.Controls.OfType<DataGridView>().Single();
            int nRow = dgvItems.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == pGrid.FindItem(strCaption)).Index;
            Invoke(dgvItems, "OnCellClick", new DataGridViewCellEventArgs(2, nRow));
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection pItems)
        {
            foreach (ToolStripItem pItem in pItems)
            {
                yield return pItem;
                ToolStripDropDownItem pDropDown = pItem as ToolStripDropDownItem;
                if (pDropDown != null) foreach (ToolStripItem pChild in Items(pDropDown.DropDownItems)) yield return pChild;
            }
        }

        /// <summary>Clicks the toolbar button (or toolbar menu item) with the name or text; it must be enabled.</summary>
        public static void Press(Form pForm, string strNameOrText)
        {
            ToolStrip pToolStrip = Find<ToolStrip>(pForm, "toolStrip1");
            ToolStripItem pItem = Items(pToolStrip.Items).Single(i => i.Name == strNameOrText || i.Text == strNameOrText);
            Assert.True(pItem.Enabled, strNameOrText + " is disabled");
            pItem.PerformClick();
        }

        /// <summary>Runs the action, answering every message box it shows; returns their texts.</summary>
        public static List<string> AnswerMessageBoxes(Action pAction, DialogResult eAnswer = DialogResult.OK)
        {
            List<string> lstMessages = new List<string>();
            Timer pTimer = new Timer();
            pTimer.Interval = 50;
            pTimer.Tick += delegate
            {
                foreach (Form pMessageBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    lstMessages.Add((string)pMessageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pMessageBox));
                    pMessageBox.DialogResult = eAnswer;
                }
            };
            pTimer.Start();
            try
            {
                pAction();
            }
            finally
            {
                pTimer.Dispose();
            }
            return lstMessages;
        }

        /// <summary>
        /// Runs the action that shows a modal dialog; a timer inside its message loop drives the dialog, which the driving
        /// must end (on an error the dialog is closed and the error thrown here).
        /// </summary>
        public static void DriveModal(Action pShow, Func<Form, bool> pIsDialog, Action<Form> pDrive)
        {
            Exception pError = null;
            Timer pTimer = new Timer();
            pTimer.Interval = 50;
            pTimer.Tick += delegate
            {
                Form pDialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && pIsDialog(f));
                if (pDialog == null) return;
                pTimer.Stop();
                try
                {
                    pDrive(pDialog);
                }
                catch (Exception err)
                {
                    pError = err;
                    pDialog.Close();
                }
            };
            pTimer.Start();
            pShow();
            pTimer.Dispose();
            if (pError != null) ExceptionDispatchInfo.Capture(pError).Throw();
        }
    }
}
