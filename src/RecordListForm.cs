/*
 * Lists the rows of a detail table in a checkbox list view, one item per row, and on confirmation
 * requires at least one checked item before handing the export to the context menu. The
 * constructor finishes the column and menu setup after InitializeComponent, OnLoad then fills the
 * items, and CheckInput runs last.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

public sealed class RecordListForm : BaseForm4
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private ItemListView listView;
    private CheckableListContextMenu listViewContextMenuStrip;

    public RecordListForm()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        this.Text = "උඌ๘";
        listView.CheckBoxes = true;
        listView.FullRowSelect = true;
        // This overrides the designer's LabelEdit = true, because it runs after
        // InitializeComponent.
        listView.LabelEdit = false;

        listView.Columns.Add( "ॻॾ" );
        listView.Columns.Add( "༁༂" );
        listView.Columns.Add( "උඌ" );
        // The fourth column holds the mark derived from the point field, so it is centred.
        ColumnHeader columnHeader1 = listView.Columns.Add( "ሁሂ" );
        columnHeader1.TextAlign = HorizontalAlignment.Center;
        listView.Columns.Add( "ཁག" );

        // The designer passes null here, so the list view is attached only once both controls
        // exist.
        listViewContextMenuStrip.SetListView(listView);
        listView.ContextMenuStrip = listViewContextMenuStrip;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Items are built on load, after the base load handling, not in the constructor.
        CreateListItem();
    }

    private void CreateListItem()
    {
        try
        {
            // EndUpdate sits in finally so that redrawing resumes even if reading a row throws.
            // Clear stops repeated calls from duplicating items.
            listView.BeginUpdate();
            listView.Items.Clear();

            DataTable table = ReportBuilder.SortedCopy( DetailTable() );
            for ( int index = 0; index < table.Rows.Count; index++ )
            {
                DataRow row = table.Rows[index];

                string yobiTyuNo     = row["定数番号"].ToString();
                string kindai_kure   = row["近代暦"].ToString();
                string yobiTyuSyubet = row["予備中種別"].ToString();
                yobiTyuSyubet        = GetKindLabel(yobiTyuSyubet);
                string ten           = row["点"].ToString();
                // Any non-empty value becomes the mark and an empty one stays blank, so this
                // column only shows whether a value is present.
                if (0 < ten.Length)
                {
                    ten = "○";
                }
                string noukisiji   = row["納期指示"].ToString();
                ListViewItem item = listView.AddItem
                                (false, 
                                    yobiTyuNo,
                                    kindai_kure,
                                    yobiTyuSyubet,
                                    ten,
                                    noukisiji);

                // The source row is kept on the item so that checked items can be traced back to
                // their data.
                item.Tag = row;
            }

            // Widths are set after all items are added, so they can fit the content.
            ErrorReporter.AdjustColumnWidths(listView);
        }
        finally
        {
            listView.EndUpdate();
        }
    }

    /// <summary>
    /// Maps a kind code to its display label. A code that matches no case returns an empty string,
    /// so that cell is left blank.
    /// </summary>
    private string GetKindLabel(string syubetu)
    {
        String plItemSyubetBi = string.Empty;
        switch (syubetu)
        {
            case "̀́̂ໆ":
                plItemSyubetBi = " ༅༆༇༈༉";
                break;
            case "̀́̂๚":
                plItemSyubetBi = " ❴❵⟦";
                break;
            case "̀́̂๛":
                plItemSyubetBi = " ❴❵⟧";
                break;
            case "̀́̂๜":
                plItemSyubetBi = " ⟨⟩⟪";
                break;
            case "̀́̂๝":
                plItemSyubetBi = " ⟨⟫⟬";
                break;
        }
        return plItemSyubetBi;
    }

    protected override bool CheckInput()
    {
        if (listView.CheckedItems.Count == 0)
        {
            // With nothing checked, the message is shown and false is returned, so export is never
            // attempted.
            ErrorReporter.ShowMessage( this, "මපผพ" );
            return false;
        }

        // Otherwise the export's own result decides whether input is accepted.
        return listViewContextMenuStrip.ExportToFile();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        // Components are released only on an explicit dispose, not from a finalizer.
        if( disposing )
        {
            if(components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.listView = new ItemListView();
        this.listViewContextMenuStrip = new CheckableListContextMenu();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(506, 382);
        this.cancelButton.TabIndex = 3;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(8, 382);
        this.okButton.TabIndex = 2;
        this.okButton.Text = "ਆਇ";
        // 
        // separatorLabel
        // 
        this.separatorLabel.Location = new System.Drawing.Point(4, 374);
        this.separatorLabel.Size = new System.Drawing.Size(586, 2);
        this.separatorLabel.TabIndex = 1;
        // 
        // listView
        // 
        this.listView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                    | System.Windows.Forms.AnchorStyles.Left
                    | System.Windows.Forms.AnchorStyles.Right;
        this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.listView.HideSelection = false;
        this.listView.LabelEdit = true;
        this.listView.Location = new System.Drawing.Point(8, 8);
        this.listView.MultiSelect = false;
        this.listView.Name = "осакаฉ";
        this.listView.Size = new System.Drawing.Size(578, 360);
        this.listView.TabIndex = 0;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = System.Windows.Forms.View.Details;
        // 
        // listViewContextMenuStrip
        // 
        this.listViewContextMenuStrip.SetListView(null);
        this.listViewContextMenuStrip.Name = "контекстноеโคͳ";
        this.listViewContextMenuStrip.Size = new System.Drawing.Size(146, 48);
        // 
        // RecordListForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(594, 418);
        this.Controls.Add(this.listView);
        this.Name = "ความ߿จักร";
        this.Text = "ความ߿จักร";
        this.Controls.SetChildIndex( this.okButton, 0 );
        this.Controls.SetChildIndex( this.cancelButton, 0 );
        this.Controls.SetChildIndex( this.separatorLabel, 0 );
        this.Controls.SetChildIndex( this.listView, 0 );
        this.ResumeLayout(false);

    }
    #endregion
}
