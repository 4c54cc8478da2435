/*
 * Handles the main form's export, filter and list-clearing commands, and keeps crawl state in a
 * per-application temp folder so that a run can be resumed. Export copies the chosen columns of
 * grdEmail, in the order serial, email, title, website, to a padded text file, a comma-separated
 * file or an Excel workbook. SaveProcessedLink and AutoSaveGrid append to LinksProcessed.dat and
 * GridData.csv only while field an equals CDAA0, which startButton_Click sets, and AutoSaveGrid
 * also rewrites stats.dat. LoadAutoSaveData reads these files and UnprocesssedLinks.dat back into
 * the grid, the labels, _fetchedLinks and _previousPages. ClearAutoSaveFiles closes the open
 * writers before truncating, and every path comes from GetTempFilePath.
 */
using Abot.Poco;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace BribeNor
{
  public partial class WebEmailExtracter : Form
  {
    /// <summary>
    /// Export runs its checks in order: IsWorking, row count, CheckGridVals, the options dialog, at
    /// least one chosen field, then the file dialog. A failing check returns before any file is
    /// touched, and the output format is then picked from the chosen file name.
    /// </summary>
    private void exportButton_Click(object sender, EventArgs e)
    {
      // When IsWorking(0) returns true, a message box is shown and nothing is exported.
      if (this.IsWorking(0))
      {
        MessageBox.Show((IWin32Window)this.Parent, "Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly." + Environment.NewLine + "Please contact support@vendor.example with your purchase information.", "Registeraton Cancelled");
        return;
      }
      // Elsewhere Rows.Count - 1 is taken as the number of data rows, so a count below 2 means
      // there is no data row.
      if (this.grdEmail.RowCount < 2)
      {
        MessageBox.Show("Email list is empty.");
        return;
      }
      if (this.ey.CheckGridVals() != this.CDAA0)
        return;
      // Mono keeps a dialog's result from its last showing until a new one is set, so Cancel or
      // the window's close box would still give OK (the filter dialog below too).
      this.objSaveOptions.DialogResult = DialogResult.None;
      if (this.objSaveOptions.ShowDialog() != DialogResult.OK)
        return;
      // With none of the four fields ticked there is nothing to write, so the method returns
      // without a message.
      if (!this.objSaveOptions.title && !this.objSaveOptions.email && !this.objSaveOptions.website && !this.objSaveOptions.serial)
        return;

      // FilterIndex is 1-based, so the Excel entry is preselected.
      SaveFileDialog saveFileDialog = new SaveFileDialog()
      {
        Filter = "Save as Excel file(.xlsx)|*.xlsx | Save as csv file(.csv)|*.csv | Save as text file(.txt)|*.txt",
        FilterIndex = 1,
        RestoreDirectory = true
      };
      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;

      int rowCount = this.grdEmail.Rows.Count;
      StringBuilder stringBuilder = new StringBuilder();
      // i is the serial number for each exported row. It starts at 1 and advances only when a row
      // is actually written, so skipped rows leave no gaps in the numbering.
      int i = 1;

      // The format comes from a substring test on the whole path, with .txt checked first and
      // .xlsx second, and any other name, including a .csv one, falls to the CSV branch. For
      // example, "list.txt.xlsx" is written as text.
      if (saveFileDialog.FileName.Contains(".txt"))
      {
        // With isUnicode set, the writer uses Encoding.UTF8, which also writes a byte order mark;
        // otherwise the StreamWriter default encoding is used. FileMode.Create replaces an
        // existing file.
        StreamWriter streamWriter = this.objSaveOptions.isUnicode ? new StreamWriter(File.Open(saveFileDialog.FileName, FileMode.Create), Encoding.UTF8) : new StreamWriter(File.Open(saveFileDialog.FileName, FileMode.Create));
        for (int index = 0; index < rowCount; ++index)
        {
          // A row is written only when it has an email and a non-empty title or website.
          if (this.grdEmail.Rows[index].Cells[0].Value != null && (!this.grdEmail.Rows[index].Cells[1].Value.Equals("") || !this.grdEmail.Rows[index].Cells[2].Value.Equals("")))
          {
            if (this.objSaveOptions.serial)
            {
              // The layout is fixed-width: the serial is right-aligned in 8 characters, the email
              // left-aligned in 50 and the title in 60, so serial 7 becomes seven spaces then "7".
              // PadLeft and PadRight never cut a longer value, so a long email pushes the later
              // columns right.
              streamWriter.Write(i++.ToString().PadLeft(8, ' '));
              // A tab follows a field only when the field right after it in order is chosen;
              // otherwise a single space follows.
              streamWriter.Write(this.objSaveOptions.email ? "\t" : " ");
            }
            if (this.objSaveOptions.email)
            {
              streamWriter.Write(this.grdEmail.Rows[index].Cells[0].Value.ToString().PadRight(50, ' '));
              streamWriter.Write(this.objSaveOptions.title ? "\t" : " ");
            }
            if (this.objSaveOptions.title)
            {
              streamWriter.Write(this.grdEmail.Rows[index].Cells[1].Value.ToString().PadRight(60, ' '));
              streamWriter.Write(this.objSaveOptions.website ? "\t" : " ");
            }
            if (this.objSaveOptions.website)
              streamWriter.Write(this.grdEmail.Rows[index].Cells[2].Value);
            // Lines end with CRLF whatever the platform.
            streamWriter.Write("\r\n");
          }
        }
        streamWriter.Close();
      }
      else if (saveFileDialog.FileName.Contains(".xlsx"))
      {
        try
        {
          // Excel is started through COM interop and made visible, so the workbook is built in a
          // window the user can see.
          Excel.Application instance = new Excel.Application();
          Excel.Workbook workbook = instance.Workbooks.Add(Type.Missing);
          Excel.Worksheet worksheet = (Excel.Worksheet)workbook.ActiveSheet;
          instance.Visible = true;
          worksheet.Name = "Email Addresses";
          // columnIndex is the 1-based worksheet column for the next chosen field, and
          // columnWidths holds one width per filled column, from the left.
          int columnIndex = 1;
          int[] columnWidths = new int[4]
          {
            0,
            0,
            0,
            0
          };
          // Headers go in row 1. For example, with only email and website chosen, the email header
          // goes in A with width 35 and the website header in B with width 50, leaving widths [35,
          // 50, 0, 0].
          if (this.objSaveOptions.serial)
          {
            columnWidths[columnIndex - 1] = 10;
            worksheet.Cells[1, columnIndex++] = "#Sr";
          }
          if (this.objSaveOptions.email)
          {
            columnWidths[columnIndex - 1] = 35;
            worksheet.Cells[1, columnIndex++] = this.grdEmail.Columns[0].HeaderText;
          }
          if (this.objSaveOptions.title)
          {
            columnWidths[columnIndex - 1] = 35;
            worksheet.Cells[1, columnIndex++] = this.grdEmail.Columns[1].HeaderText;
          }
          if (this.objSaveOptions.website)
          {
            columnWidths[columnIndex - 1] = 50;
            // This is the last possible column, so columnIndex is not advanced.
            worksheet.Cells[1, columnIndex] = this.grdEmail.Columns[2].HeaderText;
          }
          // The last grid row is left out. Grid row rowIndex goes to worksheet row rowIndex + 2,
          // because Excel rows are 1-based and row 1 holds the headers, so a skipped grid row
          // leaves an empty worksheet row while i keeps the serials consecutive.
          for (int rowIndex = 0; rowIndex < this.grdEmail.Rows.Count - 1; ++rowIndex)
          {
            // A row is written only when its title cell has a value, and null email or website
            // cells become empty strings.
            if (this.grdEmail.Rows[rowIndex].Cells[1].Value != null)
            {
              columnIndex = 1;
              if (this.objSaveOptions.serial)
                worksheet.Cells[rowIndex + 2, columnIndex++] = i++.ToString();
              if (this.objSaveOptions.email)
                worksheet.Cells[rowIndex + 2, columnIndex++] = this.grdEmail.Rows[rowIndex].Cells[0].Value != null ? this.grdEmail.Rows[rowIndex].Cells[0].Value.ToString() : "";
              if (this.objSaveOptions.title)
                worksheet.Cells[rowIndex + 2, columnIndex++] = this.grdEmail.Rows[rowIndex].Cells[1].Value != null ? this.grdEmail.Rows[rowIndex].Cells[1].Value.ToString() : "";
              if (this.objSaveOptions.website)
                worksheet.Cells[rowIndex + 2, columnIndex] = this.grdEmail.Rows[rowIndex].Cells[2].Value != null ? this.grdEmail.Rows[rowIndex].Cells[2].Value.ToString() : "";
            }
          }

          // Row 1, the header row, is made bold.
          Excel.Range range = (Excel.Range)worksheet.Rows[1, Missing.Value];
          range.Font.Bold = true;
          // Columns A to D take their widths from columnWidths in order, so a column with no field
          // gets width 0; with three fields chosen, D is set to 0.
          int widthIndex = 0;
          range = worksheet.Range["A:A", Type.Missing];
          range.EntireColumn.ColumnWidth = columnWidths[widthIndex++];
          range = worksheet.Range["B:B", Type.Missing];
          range.EntireColumn.ColumnWidth = columnWidths[widthIndex++];
          range = worksheet.Range["C:C", Type.Missing];
          range.EntireColumn.ColumnWidth = columnWidths[widthIndex++];
          range = worksheet.Range["D:D", Type.Missing];
          range.EntireColumn.ColumnWidth = columnWidths[widthIndex];
          ((Excel._Workbook)workbook).SaveAs(saveFileDialog.FileName, Excel.XlFileFormat.xlOpenXMLWorkbook, Missing.Value, Missing.Value, false, false, Excel.XlSaveAsAccessMode.xlNoChange, Excel.XlSaveConflictResolution.xlUserResolution, true, Missing.Value, Missing.Value, Missing.Value);
          // Saved is set to true and Close is passed 0, so closing neither prompts nor saves
          // again.
          workbook.Saved = true;
          ((Excel._Workbook)workbook).Close(0, Missing.Value, Missing.Value);
          // Excel is quit, and each COM object is then handed to ReleaseObject.
          instance.Quit();
          this.ReleaseObject(instance);
          this.ReleaseObject(workbook);
          this.ReleaseObject(worksheet);
          this.ReleaseObject(range);
        }
        catch (Exception ex)
        {
          // Any COM or file error shows its message and ends the export.
          MessageBox.Show(ex.Message);
        }
      }
      else
      {
        // The encoding choice is the same as in the text branch.
        StreamWriter streamWriter = this.objSaveOptions.isUnicode ? new StreamWriter(File.Open(saveFileDialog.FileName, FileMode.Create), Encoding.UTF8) : new StreamWriter(File.Open(saveFileDialog.FileName, FileMode.Create));
        // The header row uses fixed names. A comma follows a field when any later field is chosen,
        // so serial and website alone give the header "Sr#,Websites".
        if (this.objSaveOptions.serial)
        {
          stringBuilder.Append("Sr#");
          stringBuilder.Append(this.objSaveOptions.email ? "," : (this.objSaveOptions.title ? "," : (this.objSaveOptions.website ? "," : "")));
        }
        if (this.objSaveOptions.email)
        {
          stringBuilder.Append("Email");
          stringBuilder.Append(this.objSaveOptions.title ? "," : (this.objSaveOptions.website ? "," : ""));
        }
        if (this.objSaveOptions.title)
        {
          stringBuilder.Append("Page Title");
          stringBuilder.Append(this.objSaveOptions.website ? "," : "");
        }
        if (this.objSaveOptions.website)
          stringBuilder.Append("Websites");
        stringBuilder.AppendLine("");
        for (int index = 0; index < rowCount; ++index)
        {
          // As in the Excel branch, only rows with a title are written, and the serials keep
          // counting from i.
          if (this.grdEmail.Rows[index].Cells[1].Value != null)
          {
            if (this.objSaveOptions.serial)
            {
              stringBuilder.Append(i++.ToString());
              stringBuilder.Append(this.objSaveOptions.email ? "," : (this.objSaveOptions.title ? "," : (this.objSaveOptions.website ? "," : "")));
            }
            if (this.objSaveOptions.email)
            {
              // Commas in values become semicolons and line feeds become spaces, so each value
              // stays one field and each row one line; no quoting is used.
              stringBuilder.Append(this.grdEmail.Rows[index].Cells[0].Value != null ? this.grdEmail.Rows[index].Cells[0].Value.ToString().Replace(',', ';').Replace('\n', ' ') : "");
              stringBuilder.Append(this.objSaveOptions.title ? "," : (this.objSaveOptions.website ? "," : ""));
            }
            if (this.objSaveOptions.title)
            {
              stringBuilder.Append(this.grdEmail.Rows[index].Cells[1].Value != null ? this.grdEmail.Rows[index].Cells[1].Value.ToString().Replace(',', ';').Replace('\n', ' ') : "");
              stringBuilder.Append(this.objSaveOptions.website ? "," : "");
            }
            if (this.objSaveOptions.website)
              stringBuilder.Append(this.grdEmail.Rows[index].Cells[2].Value != null ? this.grdEmail.Rows[index].Cells[2].Value.ToString().Replace(',', ';').Replace('\n', ' ') : "");
            stringBuilder.AppendLine("");
          }
        }
        // The whole CSV is built in memory and written in a single call.
        streamWriter.Write(stringBuilder);
        streamWriter.Close();
      }
    }

    /// <summary>
    /// Removes every grid row whose lowercased email contains any string returned by
    /// RunTimeFilters. Nothing happens when the dialog is not OK or the list is null or empty.
    /// </summary>
    private void filterButton_Click(object sender, EventArgs e)
    {
      this.objEmailFilters.DialogResult = DialogResult.None;
      if (this.objEmailFilters.ShowDialog() != DialogResult.OK)
        return;

      List<string> stringList = this.objEmailFilters.RunTimeFilters();
      if (stringList == null || stringList.Count <= 0)
        return;

      int count = this.grdEmail.Rows.Count;
      Func<string, bool> predicate = (Func<string, bool>)null;
      for (int index = 0; index < count; ++index)
      {
        if (this.grdEmail.Rows[index].Cells[0].Value != null)
        {
          // The lambda is built once but reads the loop variable index when it runs, so each call
          // tests the current row.
          if (predicate == null)
            predicate = filter => this.grdEmail.Rows[index].Cells[0].Value.ToString().ToLower().Contains(filter);
          if (stringList.Any<string>(predicate))
          {
            // After a removal the rows below shift up by one, so count and index go down and the
            // row that moved into this slot is checked next. For example, removing row 3 of 10
            // makes the old row 4 the new row 3, which is tested on the next pass.
            this.grdEmail.Rows.RemoveAt(index);
            --count;
            --index;
          }
        }
      }
    }

    /// <summary>
    /// This uses two separate prompts, and the second one, for crawl history, is asked whatever the
    /// answer to the first.
    /// </summary>
    private void clearListButton_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("Are you sure to clear the email addresses list?", "Web Email Extactor ", MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        this.grdEmail.Rows.Clear();
        // processedPages, domainEmailCount and lastRowIndex are reset together with the grid rows.
        this.processedPages = new ConcurrentDictionary<string, object>();
        this.domainEmailCount = new ConcurrentDictionary<string, int>();
        this.lastRowIndex = 0;
      }
      if (MessageBox.Show("Would like to clear crawl history?", "Web Email Extactor ", MessageBoxButtons.YesNo) != DialogResult.Yes)
        return;
      // Crawl history here means _fetchedLinks, which LoadAutoSaveData fills from
      // LinksProcessed.dat, together with _previousPages.
      _fetchedLinks = new ConcurrentDictionary<string, object>();
      // _previousPages is set to null rather than emptied. LoadAutoSaveData creates a new queue when it finds
      // null.
      _previousPages = (ConcurrentQueue<PageToCrawl>)null;
    }

    /// <summary>
    /// F1 and the Help menu item both open the same compiled help file.
    /// </summary>
    private void WebEmailExtracter_HelpRequested(object sender, HelpEventArgs e)
    {
      Help.ShowHelp(this, "Web Email Extractor.chm");
    }

    private void helpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(this, "Web Email Extractor.chm");
    }

    /// <summary>
    /// About is shown modally.
    /// </summary>
    private void aboutWebEmailExtractorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      new About().ShowDialog();
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Nothing starts unless ey.Activate() returns 1. Setting an to CDAA0 is what lets
    /// SaveProcessedLink and AutoSaveGrid write their files.
    /// </summary>
    private void startButton_Click(object sender, EventArgs e)
    {
      if (this.ey.Activate() != 1)
        return;
      this.btnRegister.Visible = false;
      this.registerSeparator.Visible = false;
      this.an = this.CDAA0;
      // Copying grid cells to the clipboard leaves out the header text.
      this.grdEmail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
      // cc.RunWorkerAsync is called only when cc.IsBusy is false, so a click during a run changes
      // only the settings above.
      if (this.cc.IsBusy)
        return;
      this.cc.RunWorkerAsync();
    }

    /// <summary>
    /// Enables or disables the toolbar buttons and three menu items together; passing false locks
    /// them during a run.
    /// </summary>
    private void EnableControls(bool enable = true)
    {
      bool bEnable = enable;
      try
      {
        // Invoke runs the changes on the toolStrip's thread, so this method can be called from
        // another thread. Any exception from Invoke is ignored and leaves the controls as they
        // were.
        this.toolStrip.Invoke(new MethodInvoker(() =>
        {
          this.btnStart.Enabled = bEnable;
          this.btnOptions.Enabled = bEnable;
          this.btnHelp.Enabled = bEnable;
          this.btnExport.Enabled = bEnable;
          this.btnRegister.Enabled = bEnable;
          this.btnClearList.Enabled = bEnable;
          this.btnFilter.Enabled = bEnable;
          this.btnViewLog.Enabled = bEnable;
          this.btnAbout.Enabled = bEnable;
          this.btnExit.Enabled = bEnable;
          this.loadLastSearchMenuItem.Enabled = bEnable;
          this.clearCrawlHistoryMenuItem.Enabled = bEnable;
          this.showProcessedLinksMenuItem.Enabled = bEnable;
          // The Pause button is shown only while a run is going.
          this.btnPause.Visible = !bEnable;
        }));
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// This is the same reset as the second prompt of clearListButton_Click, without touching the
    /// grid.
    /// </summary>
    private void clearHistoryToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("Would you like to clear the history of crawled pages?" + Environment.NewLine + Environment.NewLine + "Note:- If you clear crawled pages history then already crawled pages will again be crawled on your new search.", "Cute Web Email Extractor ", MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        _fetchedLinks = new ConcurrentDictionary<string, object>();
        _previousPages = (ConcurrentQueue<PageToCrawl>)null;
      }
    }

    /// <summary>
    /// Each of these menu handlers passes a fixed web page to OpenInBrowser.
    /// </summary>
    private void asLoggerToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenInBrowser("http://vendor.example/10/call-recording-software-aslogger.html");
    }

    private void smsGadgetToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenInBrowser("http://www.vendor.example/87/bulk-sms-sender-smsgadget.html");
    }

    private void leadExtractorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenInBrowser("http://vendor.example/90/top-lead-extractor.html");
    }

    private void asCallRecorderToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      OpenInBrowser("http://www.vendor.example/68/free-telephone-call-recording-system.html");
    }

    private void fastBackupToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenInBrowser("http://vendor.example/56/backup-manager-fastsqlbackup.html");
    }

    private void backupManagerFastSQLBackupToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenInBrowser("http://vendor.example/80/fastbackup-backup-software.html");
    }

    private void intelliRecToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenInBrowser("http://www.vendor.example/55/free-screen-recorder-software-intellirec.html");
    }

    /// <summary>
    /// Checked items are shown in PowderBlue and unchecked items in Azure.
    /// </summary>
    private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
      e.Item.BackColor = e.Item.Checked ? Color.PowderBlue : Color.Azure;
    }

    /// <summary>
    /// Any click while an item is selected toggles the check of the first selected item.
    /// </summary>
    private void listView_MouseClick(object sender, MouseEventArgs e)
    {
      if (this.searchEngineList.SelectedItems.Count <= 0)
        return;
      this.searchEngineList.SelectedItems[0].Checked = !this.searchEngineList.SelectedItems[0].Checked;
    }

    /// <summary>
    /// Appends one link per line to LinksProcessed.dat, only while an equals CDAA0 and both
    /// AutoSave and bSaveFetchedLinks are on. The writer opens on first use in Append mode and
    /// stays open across calls, and exceptions are ignored, so a failed write drops that link.
    /// </summary>
    private void SaveProcessedLink(string link)
    {
      try
      {
        if (this.an != this.CDAA0)
          return;
        if (!this.objSettings.AutoSave || !this.objSettings.bSaveFetchedLinks)
          return;
        if (this.processedLinksWriter == null)
          this.processedLinksWriter = new StreamWriter(File.Open(GetTempFilePath("LinksProcessed.dat"), FileMode.Append), Encoding.UTF8);
        if (this.processedLinksWriter == null)
          return;
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(link);
        stringBuilder.AppendLine("");
        this.processedLinksWriter.Write(stringBuilder);
        // Flushing after each link puts it on disk even while the writer stays open.
        this.processedLinksWriter.Flush();
        stringBuilder.Clear();
        // processedLinksWrites is read before it increments, so the return covers processedLinksWrites values 0 to 20. On the 22nd
        // link the writer is closed and reopened later, and every line is flushed before that.
        if (this.processedLinksWrites++ <= 20)
          return;
        this.processedLinksWriter.Close();
        this.processedLinksWriter = null;
        this.processedLinksWrites = 0;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Appends the grid rows not yet saved to GridData.csv as email,title,website lines, then
    /// rewrites stats.dat with the current counter labels. It does nothing unless an equals CDAA0
    /// and both AutoSave and bAutoSaveGrid are on.
    /// </summary>
    private void AutoSaveGrid()
    {
      try
      {
        if (this.an != this.CDAA0)
          return;
        if (!this.objSettings.AutoSave || !this.objSettings.bAutoSaveGrid)
          return;
        // isAutoSaving stops a second save from starting while one is running. It is cleared after the
        // grid write and again in the catch.
        if (this.isAutoSaving)
          return;
        this.isAutoSaving = true;
        if (this.gridDataWriter == null)
          this.gridDataWriter = new StreamWriter(File.Open(GetTempFilePath("GridData.csv"), FileMode.Append), Encoding.UTF8);
        if (this.gridDataWriter == null)
          return;
        StringBuilder stringBuilder = new StringBuilder();
        int bufferedRows = 0;
        // autoSavedRows is the first grid row not yet written. Only rows added since the last save are
        // appended. For example, with autoSavedRows = 10 and 16 rows, rows 10 to 14 are written and autoSavedRows
        // becomes 15.
        for (int index = this.autoSavedRows; index < this.grdEmail.Rows.Count - 1; ++index)
        {
          if (this.grdEmail.Rows[index].Cells[0].Value != null)
          {
            // Commas become semicolons and newlines are removed, which keeps exactly three
            // comma-separated fields per line for the Split(',') in LoadAutoSaveData.
            stringBuilder.Append(this.grdEmail.Rows[index].Cells[0].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
            stringBuilder.Append(",");
            stringBuilder.Append(this.grdEmail.Rows[index].Cells[1].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
            stringBuilder.Append(",");
            stringBuilder.Append(this.grdEmail.Rows[index].Cells[2].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
            stringBuilder.AppendLine("");
            ++bufferedRows;
            // The buffer is written every 101 rows, because bufferedRows is checked after it
            // increments.
            if (bufferedRows > 100)
            {
              this.gridDataWriter.Write(stringBuilder);
              stringBuilder.Clear();
              bufferedRows = 0;
            }
          }
        }

        this.gridDataWriter.Write(stringBuilder);
        // Closing after each save lets the next call reopen the file in Append mode.
        this.gridDataWriter.Close();
        this.gridDataWriter = null;
        stringBuilder.Clear();
        // Rows.Count - 1 leaves out the last grid row, matching the loop bound.
        this.autoSavedRows = this.grdEmail.Rows.Count - 1;
        this.isAutoSaving = false;
        using (StreamWriter streamWriter = new StreamWriter(File.Open(GetTempFilePath("stats.dat"), FileMode.Create), Encoding.UTF8))
        {
          stringBuilder = new StringBuilder();
          // stats.dat holds one line of five label texts joined by ';', in this order: URLs, pages
          // waiting, pages processed, emails found, domains. FileMode.Create overwrites it on each
          // save.
          stringBuilder.Append(this.lblURLs.Text + ";" + this.lblPagesWaitingCount.Text + ";" + this.lblPagesProcessedCount.Text + ";" + this.lblEmailsFoundCount.Text + ";" + this.lblDomainsCount.Text);
          streamWriter.Write(stringBuilder);
          stringBuilder.Clear();
          streamWriter.Close();
        }
      }
      catch (Exception)
      {
        this.isAutoSaving = false;
      }
    }

    /// <summary>
    /// Restores an earlier session from the temp folder: grid rows from GridData.csv, counters from
    /// stats.dat, fetched links from LinksProcessed.dat and pending pages from
    /// UnprocesssedLinks.dat. Every UI change goes through Invoke, and lblPleaseWait is shown
    /// during the load and hidden at the end or on any error.
    /// </summary>
    private void LoadAutoSaveData()
    {
      try
      {
        this.lblPleaseWait.Invoke(new MethodInvoker(() =>
        {
          // This centres the label in its parent; for example, a parent 800 wide and a label 300
          // wide give Left 250.
          this.lblPleaseWait.Left = (this.lblPleaseWait.Parent.Width - this.lblPleaseWait.Width) / 2;
          this.lblPleaseWait.Top = (this.lblPleaseWait.Parent.Height - this.lblPleaseWait.Height) / 2;
          this.lblPleaseWait.Text = "Loading auto save data. Please Wait...";
          this.lblPleaseWait.Visible = true;
        }));
        string file = GetTempFilePath("GridData.csv");
        if (File.Exists(file))
        {
          this.grdEmail.Invoke(new MethodInvoker(() =>
          {
            // The whole file is read inside one Invoke, so rows are added on the grid's thread.
            // Lines with fewer than three fields are skipped, and any extra fields are ignored.
            foreach (string line in File.ReadLines(file))
            {
              string[] values = line.Split(',');
              if (values.Length >= 3)
                this.grdEmail.Rows.Add(values[0], values[1], values[2]);
            }
          }));
          // stats.dat is read only when GridData.csv exists.
          file = GetTempFilePath("stats.dat");
          if (File.Exists(file))
          {
            // Only the first line that passes CheckFileLines and parses is applied. A line with too few fields
            // throws partway, possibly after some labels were set, and the next line is tried.
            foreach (string line in File.ReadLines(file).Where(CheckFileLines))
            {
              try
              {
                // Fields 0, 2, 3 and 4 are used, and field 1, pages waiting, is not restored.
                // lblURLs is later replaced by the queue size when UnprocesssedLinks.dat exists.
                string[] param = line.Split(';');
                this.lblURLs.Invoke(new MethodInvoker(() => this.lblURLs.Text = param[0]));
                this.lblPagesProcessedCount.Invoke(new MethodInvoker(() => this.lblPagesProcessedCount.Text = param[2]));
                this.lblEmailsFoundCount.Invoke(new MethodInvoker(() => this.lblEmailsFoundCount.Text = param[3]));
                this.lblDomainsCount.Invoke(new MethodInvoker(() => this.lblDomainsCount.Text = param[4]));
                break;
              }
              catch (Exception)
              {
              }
            }
          }
          // lblEmailsFoundCount is set again from the rows actually loaded, whatever stats.dat held.
          this.lblEmailsFoundCount.Invoke(new MethodInvoker(() =>
          {
            this.lblEmailsFoundCount.Text = (this.grdEmail.Rows.Count - 1).ToString();
          }));
        }
        this.lblDomainsCount.Invoke(new MethodInvoker(() =>
        {
          // The domain count is shown from domainEmailCount as it stands, which this method does
          // not fill.
          this.lblDomainsCount.Text = this.domainEmailCount.Count.ToString();
        }));

        file = GetTempFilePath("LinksProcessed.dat");
        if (File.Exists(file))
        {
          // Keys are trimmed before they go into _fetchedLinks.
          foreach (string link in File.ReadLines(file).Where(CheckFileLinks))
            _fetchedLinks.TryAdd(link.Trim(), null);
          this.lblPagesProcessedCount.Invoke(new MethodInvoker(() =>
          {
            // lblPagesProcessedCount shows the size of _fetchedLinks, overriding the value from
            // stats.dat.
            this.lblPagesProcessedCount.Text = _fetchedLinks.Count.ToString();
          }));
        }

        file = GetTempFilePath("UnprocesssedLinks.dat");
        if (File.Exists(file))
        {
          if (_previousPages == null)
            _previousPages = new ConcurrentQueue<PageToCrawl>();
          // queuedLinks starts with the URIs already in _previousPages so that each URL is queued
          // once; TryAdd returns false on a duplicate.
          ConcurrentDictionary<string, object> queuedLinks = new ConcurrentDictionary<string, object>();
          foreach (PageToCrawl pageToCrawl in _previousPages)
            queuedLinks.TryAdd(pageToCrawl.Uri.AbsoluteUri, null);
          foreach (string url in File.ReadLines(file))
          {
            try
            {
              // Links already fetched are not queued again.
              if (_fetchedLinks.ContainsKey(url))
                continue;
              if (!queuedLinks.TryAdd(url, null))
                continue;
              // new Uri throws on a malformed line, and the catch skips just that line. Each
              // accepted entry is queued as a CrawledPage.
              CrawledPage crawledPage = new CrawledPage(new Uri(url));
              _previousPages.Enqueue(crawledPage);
            }
            catch (Exception)
            {
            }
          }
          this.lblURLs.Invoke(new MethodInvoker(() =>
          {
            this.lblURLs.Text = _previousPages.Count.ToString();
          }));
        }

        this.lblPleaseWait.Invoke(new MethodInvoker(() =>
        {
          this.lblPleaseWait.Visible = false;
          // After the load, the label text goes back to the stopping message, as it also does in
          // the catch.
          this.lblPleaseWait.Text = "The crawler is stopping connections. This process will take some time to complete. Please Wait...";
        }));
      }
      catch (Exception)
      {
        this.lblPleaseWait.Invoke(new MethodInvoker(() =>
        {
          this.lblPleaseWait.Visible = false;
          this.lblPleaseWait.Text = "The crawler is stopping connections. This process will take some time to complete. Please Wait...";
        }));
      }
    }

    /// <summary>
    /// Returns fileName inside a folder in the user's temp path, named after the app domain's
    /// friendly name up to its first '.'; for example, "App.exe" gives a folder "App".
    /// CreateDirectory does nothing if the folder already exists.
    /// </summary>
    private static string GetTempFilePath(string fileName)
    {
      try
      {
        string friendlyName = AppDomain.CurrentDomain.FriendlyName;
        // With no '.' in the name, IndexOf gives -1 and Substring throws; the exception is caught
        // and the method falls through to the final return.
        friendlyName = friendlyName.Substring(0, friendlyName.IndexOf('.'));
        string folder = Path.Combine(Path.GetTempPath(), friendlyName);
        Directory.CreateDirectory(folder);
        return Path.Combine(folder, fileName);
      }
      catch (Exception)
      {
      }
      return "";
    }

    /// <summary>
    /// Runs only with AutoSave on. It empties LinksProcessed.dat, GridData.csv and
    /// UnprocesssedLinks.dat, and leaves stats.dat and SearchSettings.dat as they are.
    /// </summary>
    private void ClearAutoSaveFiles()
    {
      try
      {
        if (!this.objSettings.AutoSave)
          return;
        if (this.gridDataWriter != null)
        {
          this.gridDataWriter.Close();
          this.gridDataWriter = null;
        }
        if (this.processedLinksWriter != null)
        {
          this.processedLinksWriter.Close();
          this.processedLinksWriter = null;
        }
        // FileMode.Create truncates each file to empty. The open writers are closed first so the
        // files are not held open, and autoSavedRows restarts at row 0.
        StreamWriter streamWriter = new StreamWriter(File.Open(GetTempFilePath("LinksProcessed.dat"), FileMode.Create), Encoding.UTF8);
        streamWriter.Close();
        streamWriter = new StreamWriter(File.Open(GetTempFilePath("GridData.csv"), FileMode.Create), Encoding.UTF8);
        streamWriter.Close();
        streamWriter = new StreamWriter(File.Open(GetTempFilePath("UnprocesssedLinks.dat"), FileMode.Create), Encoding.UTF8);
        streamWriter.Close();
        this.autoSavedRows = 0;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Overwrites SearchSettings.dat with two sections, each a marker line followed by one line of
    /// items, with "^!~" after each item. For example, keywords "a" and "b" give the line
    /// "a^!~b^!~". Nothing is written with AutoSave off.
    /// </summary>
    private void SaveSearchSettings()
    {
      try
      {
        if (!this.objSettings.AutoSave)
          return;
        StreamWriter streamWriter = new StreamWriter(File.Open(GetTempFilePath("SearchSettings.dat"), FileMode.Create), Encoding.UTF8);
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("***#####([Keyword]***#####)");
        stringBuilder.AppendLine("");
        // The wait cursor is shown while items are gathered and reset to the default after the
        // file is closed.
        Cursor.Current = Cursors.WaitCursor;
        foreach (ListViewItem listViewItem in this.keywordList.Items)
        {
          stringBuilder.Append(listViewItem.SubItems[0].Text);
          stringBuilder.Append("^!~");
        }
        stringBuilder.AppendLine("");
        streamWriter.Write(stringBuilder);
        stringBuilder.Clear();
        stringBuilder.Append("***#####([WebSitesList]***#####)");
        stringBuilder.AppendLine("");
        foreach (ListViewItem listViewItem in this.websiteList.Items)
        {
          stringBuilder.Append(listViewItem.SubItems[0].Text);
          stringBuilder.Append("^!~");
        }
        stringBuilder.AppendLine("");
        streamWriter.Write(stringBuilder);
        stringBuilder.Clear();
        streamWriter.Close();
        Cursor.Current = Cursors.Default;
      }
      catch (Exception)
      {
      }
    }
  }
}
