/*
 * A user control that stacks a title bar, a status label showing a formatted date, and a list view
 * whose entries each carry a DayStyle object in their Tag. Each Set method stores its value in a
 * field and pushes it to the matching child control, so the Get methods return the stored value
 * rather than reading the control. Items are added, updated and removed by matching Tags against
 * the DayStyle passed in. Pressing D or Return on a selected entry raises itemActivated with an
 * ItemSelectedEventArgs2 that names the action.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// リストコントロール
/// </summary>
internal sealed class ItemListPanel : UserControl
{
    /// <summary>
    /// デザイナ管理のコンポーザブル コンポーネント
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Panel panelTitle;
    private HeaderLabel title;
    private Panel panelList;
    private ResultListView listview;
    private Label labelStatus;
    /// <summary>
    /// The only column the designer creates; the constructor clears the columns again.
    /// </summary>
    private ColumnHeader columnDummy;
    private string text;
    /// <summary>
    /// The date shown in the status label. It is kept so SetDateFormat can reformat it, and it
    /// holds the default DateTime until SetDate runs.
    /// </summary>
    private DateTime date;
    private ImageList imageList;

    private Color titleBackColor;
    private Color titleForeColor;
    private Color statusBackColor;
    private Color statusForeColor;
    private Color listBackColor;
    private Color listForeColor;
    private bool drawDisable;
    /// <summary>
    /// The format string for the date label. It stays null until SetDateFormat runs, and until then
    /// DateTime.ToString uses its default general format.
    /// </summary>
    private string dateFormat;
    private DockStyle titleDock;
    /// <summary>
    /// A multicast delegate that changes only through AddItemActivated and RemoveItemActivated.
    /// </summary>
    private LoadEventHandler itemActivated;
    public ItemListPanel()
    {
        // Runs after the designer code, so these settings replace its Details view, its visible
        // selection and its dummy column.
        InitializeComponent();
        //リストコントロールの設定
        listview.View = View.List;
        listview.HeaderStyle = ColumnHeaderStyle.None;
        listview.HideSelection = true;
        listview.Columns.Clear();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #region Windows フォーム デザイナで生成されたコード

    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.panelTitle = new System.Windows.Forms.Panel();
        this.panelList = new System.Windows.Forms.Panel();
        this.labelStatus = new System.Windows.Forms.Label();
        this.title = new HeaderLabel();
        this.listview = new ResultListView();
        this.columnDummy = new System.Windows.Forms.ColumnHeader();
        this.panelTitle.SuspendLayout();
        this.panelList.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelTitle
        // 
        this.panelTitle.Controls.Add(this.panelList);
        this.panelTitle.Controls.Add(this.labelStatus);
        this.panelTitle.Controls.Add(this.title);
        this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelTitle.Location = new System.Drawing.Point(0, 0);
        this.panelTitle.Name = "panelTitle";
        this.panelTitle.Size = new System.Drawing.Size(150, 150);
        this.panelTitle.TabIndex = 1;
        // 
        // panelList
        // 
        this.panelList.Controls.Add(this.listview);
        this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelList.Location = new System.Drawing.Point(0, 40);
        this.panelList.Name = "panelList";
        this.panelList.Size = new System.Drawing.Size(150, 110);
        this.panelList.TabIndex = 2;
        // 
        // labelStatus
        // 
        this.labelStatus.Dock = System.Windows.Forms.DockStyle.Top;
        this.labelStatus.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.labelStatus.Location = new System.Drawing.Point(0, 24);
        this.labelStatus.Name = "labelStatus";
        this.labelStatus.Size = new System.Drawing.Size(150, 16);
        this.labelStatus.TabIndex = 1;
        this.labelStatus.Text = "表";
        this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // title
        // 
        this.title.Dock = System.Windows.Forms.DockStyle.Top;
        this.title.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.title.Location = new System.Drawing.Point(0, 0);
        this.title.Name = "title";
        this.title.Size = new System.Drawing.Size(150, 24);
        this.title.TabIndex = 0;
        this.title.SetText("表");
        // 
        // listview
        // 
        this.listview.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.listview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnDummy});
        this.listview.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listview.FullRowSelect = true;
        this.listview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.listview.HideSelection = false;
        this.listview.Location = new System.Drawing.Point(0, 0);
        this.listview.SetMinimumColumnWidth(70);
        this.listview.MultiSelect = false;
        this.listview.Name = "listview";
        this.listview.Size = new System.Drawing.Size(150, 110);
        this.listview.TabIndex = 0;
        this.listview.UseCompatibleStateImageBehavior = false;
        this.listview.View = System.Windows.Forms.View.Details;
        this.listview.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listview_KeyDown);
        // 
        // columnDummy
        // 
        this.columnDummy.Text = "";
        // 
        // ItemListPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelTitle);
        this.Name = "JPPaneListControl";
        this.panelTitle.ResumeLayout(false);
        this.panelList.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// ウィンドタイトル取得
    /// </summary>
    /// <returns></returns>
    public string GetCaption()
    {
        return text;
    }
    /// <summary>
    /// ウィンドタイトル設定
    /// </summary>
    /// <param name="text"></param>
    public void SetCaption(string text)
    {
        this.text = text;
        title.SetText(text);
    }
    /// <summary>
    /// 日付取得
    /// </summary>
    /// <returns></returns>
    public DateTime GetDate()
    {
        return date;
    }
    /// <summary>
    /// 日付設定
    /// </summary>
    /// <param name="date"></param>
    public void SetDate(DateTime date)
    {
        this.date = date;
        // SetDate and SetDateFormat both rewrite the label from date and dateFormat, so they may
        // be called in either order.
        this.labelStatus.Text = date.ToString(dateFormat);
    }
    /// <summary>
    /// イメージリスト取得
    /// </summary>
    /// <returns></returns>
    public ImageList GetSmallImages()
    {
        return imageList;
    }
    /// <summary>
    /// イメージリスト設定
    /// </summary>
    /// <param name="imageList"></param>
    public void SetSmallImages(ImageList imageList)
    {
        this.imageList = imageList;
        // The ImageIndex and ImageKey values set in AddItem, InsertItem and UpdateItem refer to
        // this list.
        listview.SmallImageList = imageList;
    }
    /// <summary>
    /// タイトル背景色を取得
    /// </summary>
    /// <returns></returns>
    public Color GetTitleColor()
    {
        return titleBackColor;
    }
    /// <summary>
    /// タイトル背景色を設定
    /// </summary>
    /// <param name="color"></param>
    public void SetTitleColor(Color color)
    {
        titleBackColor = color;
        // The top of the title gradient gets a variant from ColorPalette.Brighten, and the bottom
        // gets the color as given.
        title.SetGradientTopColor(ColorPalette.Brighten(titleBackColor));
        title.SetGradientBottomColor(color);
    }

    /// <summary>
    /// タイトル文字色を取得
    /// </summary>
    /// <returns></returns>
    public Color GetHeaderForeColor()
    {
        return titleForeColor;
    }
    /// <summary>
    /// タイトル文字色を設定
    /// </summary>
    /// <param name="color"></param>
    public void SetHeaderForeColor(Color color)
    {
        titleForeColor = color;
        title.ForeColor = color;
    }
    /// <summary>
    /// 状態背景色を取得
    /// </summary>
    /// <returns></returns>
    public Color GetDateBackColor()
    {
        return statusBackColor;
    }
    /// <summary>
    /// 状態背景色を設定
    /// </summary>
    /// <param name="color"></param>
    public void SetDateBackColor(Color color)
    {
        statusBackColor = color;
        labelStatus.BackColor = color;
    }
    /// <summary>
    /// 状態文字色を取得
    /// </summary>
    /// <returns></returns>
    public Color GetDateForeColor()
    {
        return statusForeColor;
    }
    /// <summary>
    /// 状態文字色を設定
    /// </summary>
    /// <param name="color"></param>
    public void SetDateForeColor(Color color)
    {
        statusForeColor = color;
        labelStatus.ForeColor = color;
    }
    /// <summary>
    /// リスト背景色を取得
    /// </summary>
    /// <returns></returns>
    public Color GetListBackColor()
    {
        return listBackColor;
    }
    /// <summary>
    /// リスト背景色を設定
    /// </summary>
    /// <param name="color"></param>
    public void SetListBackColor(Color color)
    {
        listBackColor = color;
        listview.BackColor = color;
    }
    /// <summary>
    /// リスト文字色を取得
    /// </summary>
    /// <returns></returns>
    public Color GetListForeColor()
    {
        return listForeColor;
    }
    /// <summary>
    /// リスト文字色を設定
    /// </summary>
    /// <param name="color"></param>
    public void SetListForeColor(Color color)
    {
        listForeColor = color;
        listview.ForeColor = color;
    }
    /// <summary>
    /// 描画状態を取得
    /// </summary>
    /// <returns></returns>
    public bool GetSuspended()
    {
        return drawDisable;
    }
    /// <summary>
    /// 描画状態を設定
    /// </summary>
    /// <param name="drawDisable"></param>
    public void SetSuspended(bool drawDisable)
    {
        this.drawDisable = drawDisable;
        if (drawDisable)
        {
            listview.EndUpdate();
        }
        else
        {
            listview.BeginUpdate();
        }
    }
    /// <summary>
    /// 選択されている項目を取得
    /// </summary>
    /// <returns></returns>
    public DayStyle GetSelectedItem()
    {
        // Returns null when nothing is selected. MultiSelect is false, so the first selected entry
        // is the only one.
        DayStyle data = null;
        if (0 < listview.SelectedItems.Count)
        {
            ListViewItem item = listview.SelectedItems[0];
            data = (DayStyle)item.Tag;
        }
        return data;
    }
    /// <summary>
    /// 日付書式を取得
    /// </summary>
    /// <returns></returns>
    public string GetDateFormat()
    {
        return dateFormat;
    }
    /// <summary>
    /// 日付書式を設定
    /// </summary>
    /// <param name="dateFormat"></param>
    public void SetDateFormat(string dateFormat)
    {
        this.dateFormat = dateFormat;
        labelStatus.Text = date.ToString(dateFormat);
    }
    /// <summary>
    /// タイトルバーの位置を取得
    /// </summary>
    /// <returns></returns>
    public DockStyle GetHeaderDock()
    {
        return titleDock;
    }
    /// <summary>
    /// タイトルバーの位置を設定
    /// </summary>
    /// <param name="titleDock"></param>
    public void SetHeaderDock(DockStyle titleDock)
    {
        this.titleDock = titleDock;
        // Only Top sets the height to 24. Any other dock style sets the width to 24 instead, which
        // gives a Left or Right bar a fixed width.
        title.Dock = titleDock;
        if (DockStyle.Top == titleDock)
        {
            title.Height = 24;
        }
        else
        {
            title.Width = 24;
        }
    }
    /// <summary>
    /// リストに対して動作を行ったときに発生するイベントを登録
    /// </summary>
    /// <param name="handler"></param>
    public void AddItemActivated(LoadEventHandler handler)
    {
        // Lock-free add: Delegate.Combine builds a new delegate from the value read, and
        // CompareExchange stores it only if the field still holds that value. If another thread
        // changed the field in the meantime, the returned value differs and the loop retries with
        // it.
        LoadEventHandler target = this.itemActivated;
        LoadEventHandler compareTarget;
        do
        {
            compareTarget = target;
            LoadEventHandler newDelegate = (LoadEventHandler)Delegate.Combine(compareTarget, handler);
            target = System.Threading.Interlocked.CompareExchange<LoadEventHandler>(ref this.itemActivated, newDelegate, compareTarget);
        } while (target != compareTarget);
    }
    /// <summary>
    /// 登録したイベントを解除
    /// </summary>
    /// <param name="handler"></param>
    public void RemoveItemActivated(LoadEventHandler handler)
    {
        LoadEventHandler target = this.itemActivated;
        LoadEventHandler compareTarget;
        do
        {
            compareTarget = target;
            // Delegate.Remove returns the same delegate when handler is not in it. It returns null
            // when the last handler is removed, which RaiseItemActivated treats as having no
            // subscribers.
            LoadEventHandler newDelegate = (LoadEventHandler)Delegate.Remove(compareTarget, handler);
            target = System.Threading.Interlocked.CompareExchange<LoadEventHandler>(ref this.itemActivated, newDelegate, compareTarget);
        } while (target != compareTarget);
    }
    /// <summary>
    /// リストの動作でイベント発生
    /// </summary>
    /// <param name="e"></param>
    private void RaiseItemActivated(ItemSelectedEventArgs2 e)
    {
        // With no subscribers the action is dropped.
        if (itemActivated == null)
        {
            return;
        }
        itemActivated(this, e);
    }
    /// <summary>
    /// リスト要素をすべて削除
    /// </summary>
    public void ClearItems()
    {
        listview.Items.Clear();
        RefreshList();
    }
    /// <summary>
    /// リスト要素を追加
    /// </summary>
    /// <param name="data"></param>
    public void AddItem(DayStyle data)
    {
        // An image index of 0 or more is used; -1 falls back to the image key from the same
        // DayStyle. The DayStyle goes into Tag, where lookups, GetItems and the key handler find
        // it again.
        ListViewItem item = listview.Items.Add(data.GetText());
        if (-1 < data.GetImageIndex())
        {
            item.ImageIndex = data.GetImageIndex();
        }
        else
        {
            item.ImageKey = data.GetImageKey();
        }
        item.Tag = data;
        RefreshList();
    }
    /// <summary>
    /// リスト要素を挿入
    /// </summary>
    /// <param name="index"></param>
    /// <param name="data"></param>
    public void InsertItem(int index, DayStyle data)
    {
        // index must lie between 0 and the item count, as ListView.Items.Insert requires;
        // otherwise the call throws ArgumentOutOfRangeException.
        ListViewItem item = listview.Items.Insert(index, data.GetText());
        if (-1 < data.GetImageIndex())
        {
            item.ImageIndex = data.GetImageIndex();
        }
        else
        {
            item.ImageKey = data.GetImageKey();
        }
        item.Tag = data;
        RefreshList();
    }
    /// <summary>
    /// リスト要素を削除
    /// </summary>
    /// <param name="data"></param>
    public void RemoveItem(DayStyle data)
    {
        // データに対応するインデックスリスト
        ArrayList array = new ArrayList();
        // リストビューの項目を検査
        for (int i = 0; i < listview.Items.Count; i++)
        {
            // Matching entries are collected first and removed afterwards, because removing inside
            // this index loop would shift later entries and skip some. Every entry whose Tag
            // compares equal under == is removed, not only the first.
            if (data == (DayStyle)this.listview.Items[i].Tag)
            {
                // 登録時はデータに対応するインデックスリストを登録
                array.Add(this.listview.Items[i]);
            }
        }
        // データに対応するインデックスリストを登録順で取得
        ListViewItem[] items = (ListViewItem[])array.ToArray(typeof(ListViewItem));
        foreach (ListViewItem item in items)
        {  // データに対応するインデックスリストを項目から削除
            listview.Items.Remove(item);
        }
        RefreshList();
    }
    /// <summary>
    /// 指定位置にあるリスト要素を削除
    /// </summary>
    /// <param name="index"></param>
    public void RemoveItemAt(int index)
    {
        // Throws ArgumentOutOfRangeException for an index outside the list, as
        // ListView.Items.RemoveAt does.
        this.listview.Items.RemoveAt(index);
        RefreshList();
    }
    /// <summary>
    /// テキストが一致するリストを削除
    /// </summary>
    /// <param name="text"></param>
    public void RemoveItemsByName(string text)
    {
        // テキストに対応するインデックスリスト
        ArrayList array = new ArrayList();
        DayStyle item;
        // リストビューの項目を検査
        foreach (ListViewItem itemtemp in listview.Items)
        {
            item = (DayStyle)itemtemp.Tag;
            // Matches on GetName rather than on the displayed GetText, and removes every entry
            // with that name.
            if (text == item.GetName())
            {
                array.Add(itemtemp);
            }
        }
        // テキストに対応するインデックスリストを取得
        ListViewItem[] items = (ListViewItem[])array.ToArray(typeof(ListViewItem));
        foreach (ListViewItem itemtemp in items)
        {
            // テキストに対応するインデックスリストを項目から削除
            listview.Items.Remove(itemtemp);
        }
        RefreshList();
    }
    /// <summary>
    /// リストを取得
    /// </summary>
    /// <returns></returns>
    public DayState GetItems()
    {
        // Fills a new DayState with the Tags in display order on each call.
        DayState collection = new DayState();
        foreach (ListViewItem items in listview.Items)
        {
            collection.Add((DayStyle)items.Tag);
        }
        return collection;
    }
    /// <summary>
    /// リスト要素のラベル名を変更
    /// </summary>
    /// <param name="data"></param>
    public void UpdateItem(DayStyle data)
    {
        // Re-reads text and image from data for every entry whose Tag equals it. Matches are
        // collected before they are updated, as in RemoveItem.
        ArrayList array = new ArrayList();
        foreach (ListViewItem listviewitem in listview.Items)
        {
            if (data == (DayStyle)listviewitem.Tag)
            {
                array.Add(listviewitem);
            }
        }
        ListViewItem[] items = (ListViewItem[])array.ToArray(typeof(ListViewItem));
        foreach (ListViewItem listviewitem in items)
        {
            listviewitem.Text = data.GetText();
            if (-1 < data.GetImageIndex())
            {
                listviewitem.ImageIndex = data.GetImageIndex();
            }
            else
            {
                listviewitem.ImageKey = data.GetImageKey();
            }
        }
        RefreshList();
    }
    private void RefreshList()
    {
    }
    private void listview_KeyDown(object sender, KeyEventArgs e)
    {
        // With no selection nothing is raised.
        if (listview.SelectedItems.Count == 0)
        {
            return;
        }
        // Only D and Return map to an action. KeyCode ignores modifiers, so Shift+D also counts as
        // Discard, and any other key leaves the kind as Unknown and raises nothing.
        ItemSelectedEventArgs2 evt = new ItemSelectedEventArgs2();
        ListViewItem item = listview.SelectedItems[0];
        DayStyle data = (DayStyle)item.Tag;
        evt.SetItem(data);
        evt.SetKind(ItemAction.Unknown);
        if (Keys.D == e.KeyCode)
        {
            evt.SetKind(ItemAction.Discard);
        }
        if (Keys.Return == e.KeyCode)
        {
            evt.SetKind(ItemAction.Select);
        }
        if (ItemAction.Unknown != evt.GetKind())
        {
            RaiseItemActivated(evt);
        }
    }
}
