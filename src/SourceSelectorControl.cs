/*
 * Builds a one-row search strip: a choice selector, a combo bound to rows of a source table, and
 * two buttons that open modal pickers. Choosing an option runs Kesn2Busyo, which filters the
 * source table by that code, rebinds the combo with a blank first row and enables the buttons only
 * for the two code-group values. Each button hands both tables and the current code to a dialog
 * and writes the returned value into the combo. A combo selection change is forwarded to every
 * handler registered through AddSelectionChanged. SetSourceTable rebuilds the combo at once, while
 * SetComparisonTable only stores its table for the dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/* 損益状況推移分析表(部門別)
 *
 *  |-----| Panel
 *        | @panSearch        
 *        | |----| 選択
 *        |      | @lstKesn  
 *        | |----| combo
 *        |      | @cmbKamokus  
 *        | |----| Button
 *        |      | @btnPreview
 *        | |----| Button
 *        |      | @btnBudgetList
 */

internal sealed class SourceSelectorControl : UserControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panSearch;
    private System.Windows.Forms.Button btnPreview;
    private System.Windows.Forms.ToolTip tipPrintButton;
    private System.Windows.Forms.ImageList imgSmall;
    private ImageComboBox cmbKamokus;
    private ChoiceSelectorControl lstKesn;
    private System.Windows.Forms.Button btnBudgetList;
    /// <summary>
    /// Handler chain raised on combo selection changes; changed only through the compare-and-swap
    /// loops below.
    /// </summary>
    private System.EventHandler changeKesnYear;
    /// <summary>
    /// Source rows for the combo and both dialogs; while it is null, Kesn2Busyo does nothing.
    /// </summary>
    private System.Data.DataTable kamokubmk;
    private System.Data.DataTable busyomk;
    private ViewMode targetKesn;
    /// <summary>
    /// listKesn and upKesn cache the last value read from or written to lstKesn and cmbKamokus; the
    /// getters refresh them from the controls on each call.
    /// </summary>
    private string listKesn;
    private string upKesn;

    public SourceSelectorControl()
    {
        InitializeComponent();

        this.panSearch.Dock = DockStyle.Top;
        this.btnPreview.TabStop = false;
        this.btnBudgetList.TabStop = false;

        this.btnPreview.Click += this.btnPreview_Click;
        this.btnBudgetList.Click += this.btnBudgetList_Click;
        this.Resize += SourceSelectorControl_Resize;

        this.Load += SourceSelectorControl_Load;

        // Pins the control's height to the strip's height, 28 after InitializeComponent.
        adjustMainHeight();


        this.cmbKamokus.DropDownStyle = ComboBoxStyle.DropDownList;
        this.lstKesn.AddSelectionChangedHandler(this.lstKesn_SelectedIndexChanged);
        // Both buttons stay off until Kesn2Busyo sees one of the two code-group values.
        this.btnPreview.Enabled = false;
        this.btnBudgetList.Enabled = false;

        this.cmbKamokus.SelectedIndexChanged += new System.EventHandler(this.cmbKamokus_SelectedIndexChanged);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceSelectorControl));
        this.panSearch = new System.Windows.Forms.Panel();
        this.btnBudgetList = new System.Windows.Forms.Button();
        this.lstKesn = new ChoiceSelectorControl();
        this.cmbKamokus = new ImageComboBox();
        this.btnPreview = new System.Windows.Forms.Button();
        this.tipPrintButton = new System.Windows.Forms.ToolTip(this.components);
        this.imgSmall = new System.Windows.Forms.ImageList(this.components);
        this.panSearch.SuspendLayout();
        this.SuspendLayout();
        // 
        // panSearch
        // 
        this.panSearch.Controls.Add(this.btnBudgetList);
        this.panSearch.Controls.Add(this.lstKesn);
        this.panSearch.Controls.Add(this.cmbKamokus);
        this.panSearch.Controls.Add(this.btnPreview);
        this.panSearch.Location = new System.Drawing.Point(0, 0);
        this.panSearch.Name = "panSearch";
        this.panSearch.Size = new System.Drawing.Size(400, 28);
        this.panSearch.TabIndex = 0;
        // 
        // btnBudgetList
        // 
        this.btnBudgetList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnBudgetList.Location = new System.Drawing.Point(372, 0);
        this.btnBudgetList.Name = "btnBudgetList";
        this.btnBudgetList.Size = new System.Drawing.Size(28, 28);
        this.btnBudgetList.TabIndex = 3;
        this.btnBudgetList.UseVisualStyleBackColor = true;
        // 
        // lstKesn
        // 
        this.lstKesn.Location = new System.Drawing.Point(0, 1);
        this.lstKesn.Name = "lstKesn";
        this.lstKesn.Size = new System.Drawing.Size(96, 26);
        this.lstKesn.TabIndex = 0;
        // 
        // cmbKamokus
        // 
        this.cmbKamokus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.cmbKamokus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cmbKamokus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbKamokus.FormattingEnabled = true;
        this.cmbKamokus.ItemHeight = 20;
        this.cmbKamokus.Location = new System.Drawing.Point(96, 1);
        this.cmbKamokus.Name = "cmbKamokus";
        this.cmbKamokus.Size = new System.Drawing.Size(249, 26);
        this.cmbKamokus.TabIndex = 1;
        // 
        // btnPreview
        // 
        this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnPreview.Location = new System.Drawing.Point(345, 0);
        this.btnPreview.Name = "btnPreview";
        this.btnPreview.Size = new System.Drawing.Size(28, 28);
        this.btnPreview.TabIndex = 2;
        this.btnPreview.UseVisualStyleBackColor = true;
        // 
        // imgSmall
        // 
        this.imgSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmall.ImageStream")));
        this.imgSmall.TransparentColor = System.Drawing.Color.Transparent;
        this.imgSmall.Images.SetKeyName(0, "print");
        this.imgSmall.Images.SetKeyName(1, "preview");
        // 
        // Mr
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panSearch);
        this.Name = "Mr";
        this.Size = new System.Drawing.Size(411, 61);
        this.panSearch.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    private void cmbKamokus_DrawItem(object sender, DrawItemEventArgs e)
    {
        try
        {
            // 選択の背景色(淡い青色)が描かれる。
            e.DrawBackground();

            // 描画したいテキストを取得。[-1]がComboBoxにデフォルトで表示されているもので、
            // Itemsはドロップダウンリストを描画するのに使用される。
            ComboBox cmb = (ComboBox)sender;
            string txt = (e.Index > -1) ? cmb.Items[e.Index].ToString() : cmb.Text;

            // 描画するテキストの色を決定する。
            Brush b = new SolidBrush(e.ForeColor);

            // テキストを中央に描画し、上下の余白を同一にするためのオフセット。
            float yOffset = (e.Bounds.Height - e.Graphics.MeasureString(txt, cmb.Font).Height) / 2;

            // 文字を描画する。
            e.Graphics.DrawString(txt, cmb.Font, b, e.Bounds.X, e.Bounds.Y + yOffset);

            // テキスト色のリソースを解放。
            b.Dispose();

            // フォーカスがあるときは四角で囲む。
            e.DrawFocusRectangle();
        }
        catch
        {
            // 描画にミスっても投げるほどのことでもないのでそのまま。
        }
    }

    /// <summary>
    /// Adds value without a lock: if another thread replaced the field between the read and the
    /// exchange, CompareExchange returns the newer chain and the loop retries on it. Combining with
    /// a null chain yields value alone.
    /// </summary>
    internal void AddSelectionChanged(System.EventHandler value)
    {
        System.EventHandler current = this.changeKesnYear;
        System.EventHandler previous;
        do
        {
            previous = current;
            System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(previous, value);
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.changeKesnYear, combined, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as AddSelectionChanged; removing the last handler leaves the field null, so
    /// the notifier below skips the call.
    /// </summary>
    internal void RemoveSelectionChanged(System.EventHandler value)
    {
        System.EventHandler current = this.changeKesnYear;
        System.EventHandler previous;
        do
        {
            previous = current;
            System.EventHandler reduced = (System.EventHandler)System.Delegate.Remove(previous, value);
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.changeKesnYear, reduced, previous);
        }
        while (current != previous);
    }

    internal System.Data.DataTable GetSourceTable()
    {
        return this.kamokubmk;
    }

    /// <summary>
    /// Storing a non-null table rebuilds the combo at once for the current option, which resets its
    /// selection to the blank row.
    /// </summary>
    internal void SetSourceTable(System.Data.DataTable value)
    {
        this.kamokubmk = value;
        this.Kesn2Busyo(this.GetSelectedOption());
    }

    internal System.Data.DataTable GetComparisonTable()
    {
        return this.busyomk;
    }

    /// <summary>
    /// Only stored; it takes effect the next time a button opens a dialog.
    /// </summary>
    internal void SetComparisonTable(System.Data.DataTable value)
    {
        this.busyomk = value;
    }

    internal ViewMode GetDataSide()
    {
        return this.targetKesn;
    }

    internal void SetDataSide(ViewMode value)
    {
        this.targetKesn = value;
        this.lstKesn.SetChoiceOrder(this.targetKesn);
    }

    /// <summary>
    /// Reads the current choice from lstKesn on every call instead of returning the cached field.
    /// </summary>
    internal string GetSelectedOption()
    {
        this.listKesn = this.lstKesn.GetSelectedValue();
        return this.listKesn;
    }

    internal void SetSelectedOption(string value)
    {
        this.listKesn = value;
        this.lstKesn.SetSelectedValue(this.listKesn);
    }

    /// <summary>
    /// A null SelectedValue becomes an empty string, which is also the code of the blank first row,
    /// so no selection and the blank row read the same.
    /// </summary>
    internal string GetSelectedValue()
    {
        if (this.cmbKamokus.SelectedValue == null)
        {
            this.upKesn = string.Empty;
        }
        else
        {
            this.upKesn = this.cmbKamokus.SelectedValue.ToString();
        }
        return this.upKesn;
    }

    internal void SetSelectedValue(string value)
    {
        this.upKesn = value;
        // Assigning SelectedValue can change the selected index and so notify registered handlers.
        this.cmbKamokus.SelectedValue = this.upKesn;
    }

    internal System.Windows.Forms.ComboBox GetOptionComboBox()
    {
        return this.cmbKamokus;
    }


    /// <summary>
    ///  Loadイベント
    ///  @param sender
    ///  @param e
    /// </summary>
    private void SourceSelectorControl_Load(object sender, System.EventArgs e)
    {
        // Returns early in the designer, so no tooltip or image setup runs there.
        if (this.DesignMode)
            return;

        try {
            this.tipPrintButton.InitialDelay = 100;
            this.tipPrintButton.SetToolTip(this.btnPreview, "印刷プレビュー");
            this.tipPrintButton.SetToolTip(this.btnBudgetList, "予算異動参照表");
            
            // Images are fetched by the key names assigned in InitializeComponent.
            this.btnPreview.Image = this.imgSmall.Images["print"];
            this.btnBudgetList.Image = this.imgSmall.Images["preview"];
        }
        catch( Exception er ) {
            ErrorReporter.ShowError(this, er);
        }

    } // SourceSelectorControl_Load

    /// <summary>
    /// Resizeイベント
    /// @param sender
    /// @param e
    /// </summary>
    private void SourceSelectorControl_Resize( object sender , EventArgs e )
    {
        try {
            // Any resize snaps the height back to the strip's height, so only the width can
            // change.
            this.adjustMainHeight();
        }catch( Exception er ) {
            ErrorReporter.ShowError(this, er);
        }
    } // SourceSelectorControl_Resize 

    /// <summary>
    /// 部門コード選択IndexChangedイベント
    /// 抽出ボタンの押下を可能状態にしたりする。
    /// @param sender
    /// @param e
    /// </summary>
    private void lstKesn_SelectedIndexChanged( object sender , EventArgs e )
    {
        try {
            string keyKesn = this.lstKesn.GetSelectedValue();
            // Each choice change rebuilds the combo and resets it to the blank row.
            this.Kesn2Busyo(keyKesn);
        }
        catch( Exception er ) {
            ErrorReporter.ShowError(this, er);
        }
    }

    /// <summary>
    /// 絞込みダイアログを開き、選ばれた値をコンボに反映する。
    /// @param sender
    /// @param e
    /// </summary>
    private void btnPreview_Click( object sender , EventArgs e )
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            string keyKesn = this.lstKesn.GetSelectedValue();
            // Repeats the enabling rule of Kesn2Busyo: any code other than the two group values
            // returns at once, and the finally block still restores the cursor.
            if (ReportBuilder.CodeGroups.PrimaryCode != keyKesn && ReportBuilder.CodeGroups.SecondaryCode != keyKesn)
                return;

            using (ItemFilterDialog dlg = new ItemFilterDialog())
            {
                // The dialog gets the comparison table, the source table and the chosen code; the
                // using block disposes it on every path.
                dlg.SummaryTable(this.busyomk);
                dlg.LookupTable(this.kamokubmk);
                dlg.SetFilterValue(keyKesn);
                if (DialogResult.Cancel == dlg.ShowDialog(this))
                    return;

                string selected = dlg.GetResultValue();
                // Setting the combo's value may raise its selection change and notify registered
                // handlers.
                this.cmbKamokus.SelectedValue = selected;
            }
        }
        catch ( Exception er ) {
            ErrorReporter.ShowError(this, er);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    } // btnPreview_Click

    /// <summary>
    /// 行高さをコントロールに依存しないように動的調整
    /// </summary>
    private void adjustMainHeight()
    {
        int MainHight = this.panSearch.Size.Height;
        this.Height = MainHight;
    }

    /// <summary>
    /// 部門コンボのSelectedIndexChangedイベント
    /// 選択変更を通知する。
    /// @param sender
    /// @param e
    /// </summary>
    private void cmbKamokus_SelectedIndexChanged( object sender, EventArgs e )
    {
        // Raised only when at least one handler is registered, with this control as sender.
        if (this.changeKesnYear != null)
        {
            this.changeKesnYear(this, e);
        }
    }

    /// <summary>
    /// 予算異動参照表ボタンの押下イベント。
    /// @param sender
    /// @param e
    /// </summary>
    private void btnBudgetList_Click( object sender , EventArgs e )
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            string keyKesn = this.lstKesn.GetSelectedValue();
            // Same guard as the preview button, for the same two codes.
            if (ReportBuilder.CodeGroups.PrimaryCode != keyKesn && ReportBuilder.CodeGroups.SecondaryCode != keyKesn)
                return;

            using (ItemListForm dlg = new ItemListForm())
            {
                dlg.SummaryTable(this.busyomk);
                dlg.LookupTable(this.kamokubmk);
                dlg.SetFilter(keyKesn);
                if (DialogResult.Cancel == dlg.ShowDialog(this))
                    return;

                string selected = dlg.GetSelectedName();
                this.cmbKamokus.SelectedValue = selected;
            }
        }
        catch ( Exception er ) {
            ErrorReporter.ShowError(this, er);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    } // btnBudgetList_Click


    /// <summary>
    /// 部門レコードを絞り込む
    /// @param codeKesn
    /// </summary>
    private void Kesn2Busyo( string codeKesn)
    {
        // Without a source table the combo keeps whatever it showed before.
        if (this.kamokubmk == null)
            return;

        System.Data.DataTable dtb = ReportBuilder.GetRowsByCode(this.kamokubmk, codeKesn);
        
        System.Data.DataTable comboDtb = null;
        // コンボボックス用データ
        if (ReportBuilder.CodeGroups.PrimaryCode == codeKesn || ReportBuilder.CodeGroups.SecondaryCode == codeKesn)
        {
            comboDtb = dtb;
            this.btnPreview.Enabled = true;
            this.btnBudgetList.Enabled = true;
        }
        else
        {
            comboDtb = dtb.Clone();
            this.btnPreview.Enabled = false;
            this.btnBudgetList.Enabled = false;
        }

        // 全部門行を追加
        System.Data.DataRow row = comboDtb.NewRow();
        row[ColumnNames.mstBusyoCode] = string.Empty;
        row[ColumnNames.mstBusyoName] = string.Empty;
        comboDtb.Rows.InsertAt(row, 0);

        // Values come from the code column and display text from the name column, the same two
        // columns the blank row fills.
        this.cmbKamokus.ValueMember = ColumnNames.mstBusyoCode;
        this.cmbKamokus.DisplayMember = ColumnNames.mstBusyoName;

        this.cmbKamokus.DataSource = comboDtb;
        // Index 0 selects the blank row after every rebuild.
        this.cmbKamokus.SelectedIndex = 0;
     
    }
}
