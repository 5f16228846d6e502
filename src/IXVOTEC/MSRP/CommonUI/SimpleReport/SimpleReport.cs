/*
 * Copies the visible rows and columns of a DataGridView into strings when it is built, then either
 * previews them for printing or writes them to a CSV file. The two public entry points build this
 * copy, stop when no column is visible, and choose the output. Printing is paged by the PrintPage
 * handler, which advances a row cursor kept in fields; BeginPrint resets that cursor, so it must
 * run before the first page. When no printer is available, the same two handlers are called
 * directly to draw pages into bitmaps, which are shown in a plain form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.CommonUI.SimpleReport
{
    /// <summary>
    /// 简单报表: 将 DataGridView 中可见的行和列打印预览或导出到文件
    /// </summary>
    public class SimpleReport
    {
        private string m_strTitle = "";
        private string[] m_strColumnHeaders = null;
        /// <summary>
        /// These are grid column widths in pixels. They are used as relative widths and scaled down
        /// on the page when they exceed its width.
        /// </summary>
        private int[] m_nColumnWidths = null;
        private List<string[]> m_lstRowTexts = null;
        /// <summary>
        /// This is the index of the next row to print, carried from one PrintPage call to the next.
        /// </summary>
        private int m_nCurRowIdx = 0;
        private int m_nPageNo = 0;

        /// <summary>
        /// 取表格中当前的可见行列内容
        /// </summary>
        /// <param name="pDataGridView">表格</param>
        /// <param name="strTitle">报表标题</param>
        private SimpleReport(DataGridView pDataGridView, string strTitle)
        {
            // A null title becomes "" so that it can be used safely in window captions and file
            // names.
            m_strTitle = strTitle == null ? "" : strTitle;

            // The header, width and cell arrays share one index, following the columns' display
            // order.
            List<DataGridViewColumn> lstColumns = GetVisibleColumns(pDataGridView);
            m_strColumnHeaders = new string[lstColumns.Count];
            m_nColumnWidths = new int[lstColumns.Count];
            for (int i = 0; i < lstColumns.Count; i++)
            {
                m_strColumnHeaders[i] = lstColumns[i].HeaderText;
                m_nColumnWidths[i] = lstColumns[i].Width;
            }

            m_lstRowTexts = new List<string[]>();
            foreach (DataGridViewRow pRow in pDataGridView.Rows)
            {
                // The empty placeholder row for adding records and any hidden rows are left out.
                if (pRow.IsNewRow || !pRow.Visible) continue;

                string[] strCellTexts = new string[lstColumns.Count];
                for (int i = 0; i < lstColumns.Count; i++)
                {
                    // Cells are read by the grid's own column index, while position i follows the
                    // display order.
                    strCellTexts[i] = GetCellText(pRow.Cells[lstColumns[i].Index]);
                }
                m_lstRowTexts.Add(strCellTexts);
            }
        }

        /// <summary>
        /// 打印预览表格中可见的行和列
        /// </summary>
        /// <param name="pDataGridView">表格</param>
        /// <param name="strTitle">报表标题</param>
        public static void PreviewReport(DataGridView pDataGridView, string strTitle)
        {
            try
            {
                SimpleReport pSimpleReport = new SimpleReport(pDataGridView, strTitle);
                if (pSimpleReport.m_strColumnHeaders.Length == 0)
                {
                    MessageBox.Show(pDataGridView.FindForm(), "表格中没有可显示的列!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //列总宽(像素, 约等于百分之一英寸)超过纵向 A4 纸的可打印宽度(约 650)时横向打印
                int nTotalWidth = 0;
                for (int i = 0; i < pSimpleReport.m_nColumnWidths.Length; i++)
                {
                    nTotalWidth += pSimpleReport.m_nColumnWidths[i];
                }
                bool bLandscape = nTotalWidth > 650;

                using (PrintDocument pPrintDocument = new PrintDocument())
                {
                    pPrintDocument.DocumentName = pSimpleReport.m_strTitle;
                    pPrintDocument.BeginPrint += new PrintEventHandler(pSimpleReport.PrintDocument_BeginPrint);
                    pPrintDocument.PrintPage += new PrintPageEventHandler(pSimpleReport.PrintDocument_PrintPage);

                    // IsValid is false when no printer is installed or the default printer cannot
                    // be used.
                    if (!pPrintDocument.PrinterSettings.IsValid)
                    {
                        //没有可用的打印机时 PrintPreviewDialog 无法生成页面, 改为在内存中绘制各页后显示
                        pSimpleReport.PreviewWithoutPrinter(pDataGridView.FindForm(), bLandscape);
                        return;
                    }

                    // Landscape is set only on this printer path. The no-printer path receives it
                    // as an argument instead.
                    pPrintDocument.DefaultPageSettings.Landscape = bLandscape;
                    using (PrintPreviewDialog pPrintPreviewDialog = new PrintPreviewDialog())
                    {
                        pPrintPreviewDialog.Document = pPrintDocument;
                        pPrintPreviewDialog.Text = pSimpleReport.m_strTitle + " - 打印预览";
                        pPrintPreviewDialog.Width = 800;
                        pPrintPreviewDialog.Height = 600;
                        pPrintPreviewDialog.ShowDialog(pDataGridView.FindForm());
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building the data or from previewing are shown as a message
                // rather than thrown.
                MessageBox.Show(pDataGridView.FindForm(), "打印预览失败: " + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 将表格中可见的行和列导出到用户选择的 CSV 文件(UTF-8)
        /// </summary>
        /// <param name="pDataGridView">表格</param>
        /// <param name="strTitle">报表标题, 作为默认文件名</param>
        public static void ExportReport(DataGridView pDataGridView, string strTitle)
        {
            // Unlike the preview, building the data here is outside the try block, so any
            // exception it raises reaches the caller.
            SimpleReport pSimpleReport = new SimpleReport(pDataGridView, strTitle);
            if (pSimpleReport.m_strColumnHeaders.Length == 0)
            {
                MessageBox.Show(pDataGridView.FindForm(), "表格中没有可导出的列!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string strFileName = "";
            using (SaveFileDialog pSaveFileDialog = new SaveFileDialog())
            {
                pSaveFileDialog.Title = "导出" + pSimpleReport.m_strTitle;
                pSaveFileDialog.Filter = "CSV 文件(*.csv)|*.csv|所有文件(*.*)|*.*";
                pSaveFileDialog.DefaultExt = "csv";
                pSaveFileDialog.AddExtension = true;
                pSaveFileDialog.OverwritePrompt = true;
                pSaveFileDialog.FileName = pSimpleReport.m_strTitle + ".csv";
                // Cancelling the dialog writes nothing and shows no message.
                if (pSaveFileDialog.ShowDialog(pDataGridView.FindForm()) != DialogResult.OK) return;
                strFileName = pSaveFileDialog.FileName;
            }

            try
            {
                pSimpleReport.SaveToCsvFile(strFileName);
                MessageBox.Show(pDataGridView.FindForm(), "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(pDataGridView.FindForm(), "导出失败: " + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 写 CSV 文件: 第一行为列标题, 其后每行一条记录
        /// </summary>
        /// <param name="strFileName">文件路径</param>
        private void SaveToCsvFile(string strFileName)
        {
            //带 BOM 的 UTF-8, Excel 可直接识别中文
            using (StreamWriter pWriter = new StreamWriter(strFileName, false, new UTF8Encoding(true)))
            {
                // The false argument overwrites an existing file. The header row always comes
                // first, even when there are no data rows.
                pWriter.WriteLine(JoinCsvLine(m_strColumnHeaders));
                for (int i = 0; i < m_lstRowTexts.Count; i++)
                {
                    pWriter.WriteLine(JoinCsvLine(m_lstRowTexts[i]));
                }
            }
        }

        /// <summary>
        /// 将一行内容连接为 CSV 行, 含逗号, 引号或换行的字段加引号
        /// </summary>
        private static string JoinCsvLine(string[] strFields)
        {
            StringBuilder pBuilder = new StringBuilder();
            for (int i = 0; i < strFields.Length; i++)
            {
                if (i > 0) pBuilder.Append(',');
                string strField = strFields[i] == null ? "" : strFields[i];
                // Example: the field a"b,c is written as "a""b,c". Fields without these characters
                // are written unchanged.
                if (strField.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                {
                    pBuilder.Append('"').Append(strField.Replace("\"", "\"\"")).Append('"');
                }
                else
                {
                    pBuilder.Append(strField);
                }
            }
            return pBuilder.ToString();
        }

        /// <summary>
        /// 表格中可见的列, 按显示顺序
        /// </summary>
        private static List<DataGridViewColumn> GetVisibleColumns(DataGridView pDataGridView)
        {
            List<DataGridViewColumn> lstColumns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn pColumn in pDataGridView.Columns)
            {
                if (pColumn.Visible) lstColumns.Add(pColumn);
            }
            // The column collection keeps creation order, so sorting by DisplayIndex matches what
            // the user sees after reordering columns.
            lstColumns.Sort(delegate (DataGridViewColumn pColumnA, DataGridViewColumn pColumnB)
            {
                return pColumnA.DisplayIndex.CompareTo(pColumnB.DisplayIndex);
            });
            return lstColumns;
        }

        /// <summary>
        /// 单元格显示的文本
        /// </summary>
        private static string GetCellText(DataGridViewCell pCell)
        {
            try
            {
                // FormattedValue applies the cell's format. If formatting throws, the raw value is
                // used instead, and null or DBNull becomes "".
                return Convert.ToString(pCell.FormattedValue);
            }
            catch (Exception)
            {
                return pCell.Value == null || pCell.Value is DBNull ? "" : Convert.ToString(pCell.Value);
            }
        }

        /// <summary>
        /// 无打印机时的预览: 按 A4 纸(百分之一英寸, 页边距 1 英寸)在内存中逐页绘制, 在窗口中依次显示
        /// </summary>
        /// <param name="pOwner">所属窗体</param>
        /// <param name="bLandscape">是否横向</param>
        private void PreviewWithoutPrinter(IWin32Window pOwner, bool bLandscape)
        {
            // 827 × 1169 hundredths of an inch is an A4 sheet (8.27 × 11.69 inches).
            int nPageWidth = bLandscape ? 1169 : 827;
            int nPageHeight = bLandscape ? 827 : 1169;
            Rectangle pPageBounds = new Rectangle(0, 0, nPageWidth, nPageHeight);
            // The margins are 100 units (1 inch) on every side, so the drawable area is 627 × 969
            // in portrait.
            Rectangle pMarginBounds = new Rectangle(100, 100, nPageWidth - 200, nPageHeight - 200);

            List<Bitmap> lstPageImages = new List<Bitmap>();
            try
            {
                // The cursor and page number are reset exactly as the preview dialog would reset
                // them.
                PrintDocument_BeginPrint(this, new PrintEventArgs());
                bool bHasMorePages = true;
                while (bHasMorePages)
                {
                    Bitmap pPageImage = new Bitmap(nPageWidth, nPageHeight);
                    // At 100 dpi, one pixel equals one hundredth of an inch. Font heights and page
                    // sizes then match the units the print path uses.
                    pPageImage.SetResolution(100, 100);
                    lstPageImages.Add(pPageImage);
                    using (Graphics g = Graphics.FromImage(pPageImage))
                    {
                        g.Clear(Color.White);
                        g.PageUnit = GraphicsUnit.Pixel;
                        PrintPageEventArgs pPrintPageEventArgs = new PrintPageEventArgs(g, pMarginBounds, pPageBounds, null);
                        PrintDocument_PrintPage(this, pPrintPageEventArgs);
                        // The loop ends because every page prints at least one row. A grid with no
                        // rows gives a single page showing the title and column headers.
                        bHasMorePages = pPrintPageEventArgs.HasMorePages;
                    }
                }

                // Disposing the form does not dispose the PictureBox images, so the finally block
                // below releases the bitmaps.
                using (Form pfrmPreview = new Form())
                {
                    pfrmPreview.Text = m_strTitle + " - 打印预览";
                    pfrmPreview.Width = 900;
                    pfrmPreview.Height = 700;
                    pfrmPreview.StartPosition = FormStartPosition.CenterScreen;
                    pfrmPreview.ShowInTaskbar = false;

                    FlowLayoutPanel pPagePanel = new FlowLayoutPanel();
                    pPagePanel.Dock = DockStyle.Fill;
                    pPagePanel.AutoScroll = true;
                    pPagePanel.FlowDirection = FlowDirection.TopDown;
                    pPagePanel.WrapContents = false;
                    pPagePanel.BackColor = SystemColors.AppWorkspace;
                    for (int i = 0; i < lstPageImages.Count; i++)
                    {
                        PictureBox pPictureBox = new PictureBox();
                        pPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                        pPictureBox.BorderStyle = BorderStyle.FixedSingle;
                        pPictureBox.Margin = new Padding(10);
                        pPictureBox.Image = lstPageImages[i];
                        pPagePanel.Controls.Add(pPictureBox);
                    }
                    pfrmPreview.Controls.Add(pPagePanel);
                    pfrmPreview.ShowDialog(pOwner);
                }
            }
            finally
            {
                // The bitmaps are released even when drawing or showing the pages throws.
                for (int i = 0; i < lstPageImages.Count; i++)
                {
                    lstPageImages[i].Dispose();
                }
            }
        }

        /// <summary>
        /// 开始打印(预览或打印均从第一行开始)
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Without this reset, a second run, for example the preview's print button, would
            // start after the last row printed.
            m_nCurRowIdx = 0;
            m_nPageNo = 0;
        }

        /// <summary>
        /// 打印一页: 标题, 列标题, 能容纳的记录行, 页码
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle pBounds = e.MarginBounds;
            m_nPageNo++;

            using (Font pTitleFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
            using (Font pHeaderFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold))
            using (Font pCellFont = new Font(FontFamily.GenericSansSerif, 9))
            using (StringFormat pCenterFormat = new StringFormat())
            using (StringFormat pCellFormat = new StringFormat())
            {
                pCenterFormat.Alignment = StringAlignment.Center;
                pCenterFormat.LineAlignment = StringAlignment.Center;
                pCellFormat.LineAlignment = StringAlignment.Center;
                pCellFormat.Trimming = StringTrimming.EllipsisCharacter;
                pCellFormat.FormatFlags = StringFormatFlags.NoWrap;

                float fY = pBounds.Top;

                //标题
                float fTitleHeight = pTitleFont.GetHeight(g) * 1.8f;
                g.DrawString(m_strTitle, pTitleFont, Brushes.Black, new RectangleF(pBounds.Left, fY, pBounds.Width, fTitleHeight), pCenterFormat);
                fY += fTitleHeight;

                //列宽按表格中的列宽, 超过页宽时等比缩小
                float fTotalWidth = 0;
                for (int i = 0; i < m_nColumnWidths.Length; i++) fTotalWidth += m_nColumnWidths[i];
                // Example: a total width of 900 on a 650-wide area gives a scale of about 0.722,
                // and every column is multiplied by it.
                float fScale = fTotalWidth > pBounds.Width ? pBounds.Width / fTotalWidth : 1.0f;
                float fRowHeight = pCellFont.GetHeight(g) * 1.6f;
                // Space is reserved at the bottom for the page number, so rows stop above it.
                float fFooterHeight = pCellFont.GetHeight(g) * 2f;

                //列标题
                float fX = pBounds.Left;
                for (int i = 0; i < m_strColumnHeaders.Length; i++)
                {
                    RectangleF pCellRect = new RectangleF(fX, fY, m_nColumnWidths[i] * fScale, fRowHeight);
                    g.FillRectangle(Brushes.LightGray, pCellRect);
                    g.DrawRectangle(Pens.Black, pCellRect.X, pCellRect.Y, pCellRect.Width, pCellRect.Height);
                    g.DrawString(m_strColumnHeaders[i], pHeaderFont, Brushes.Black, pCellRect, pCenterFormat);
                    fX += pCellRect.Width;
                }
                fY += fRowHeight;

                //记录行, 至少打印一行以免死循环
                int nPrintedCount = 0;
                // The first row of a page is printed even when it does not fit, so a page too
                // small for one row still advances the cursor and ends.
                while (m_nCurRowIdx < m_lstRowTexts.Count && (nPrintedCount == 0 || fY + fRowHeight <= pBounds.Bottom - fFooterHeight))
                {
                    string[] strCellTexts = m_lstRowTexts[m_nCurRowIdx];
                    fX = pBounds.Left;
                    for (int i = 0; i < strCellTexts.Length; i++)
                    {
                        RectangleF pCellRect = new RectangleF(fX, fY, m_nColumnWidths[i] * fScale, fRowHeight);
                        g.DrawRectangle(Pens.Black, pCellRect.X, pCellRect.Y, pCellRect.Width, pCellRect.Height);
                        // The text gets 2 units of padding on each side, with a width of at least
                        // 1, so a very narrow column cannot produce a negative rectangle.
                        RectangleF pTextRect = new RectangleF(pCellRect.X + 2, pCellRect.Y, Math.Max(pCellRect.Width - 4, 1), pCellRect.Height);
                        g.DrawString(strCellTexts[i], pCellFont, Brushes.Black, pTextRect, pCellFormat);
                        fX += pCellRect.Width;
                    }
                    fY += fRowHeight;
                    m_nCurRowIdx++;
                    nPrintedCount++;
                }

                //页码
                g.DrawString("第 " + m_nPageNo + " 页", pCellFont, Brushes.Black,
                    new RectangleF(pBounds.Left, pBounds.Bottom - fFooterHeight, pBounds.Width, fFooterHeight), pCenterFormat);

                // More pages are requested only while unprinted rows remain.
                e.HasMorePages = m_nCurRowIdx < m_lstRowTexts.Count;
            }
        }
    }
}
