/*
 * Builds a text-only tool strip of six buttons in three separated groups (save; undo and redo;
 * cut, copy and paste) and forwards each click to the MultilineTextBox stored by SetEditor. The
 * editor reference is the only state the handlers share. It starts null, and every handler checks
 * it, so clicks before SetEditor are ignored. Appearance is set separately through SetButtonFont,
 * SetLayout and SetStripRenderer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Tool strip with the edit commands of the MultilineTextBox it is attached to (through
/// EditorBox): save, undo, redo, cut, copy and paste. Until an editor is attached the buttons do
/// nothing.
/// </summary>
internal sealed class EditToolStrip : ToolStrip
{
    /// <summary>
    /// Target of every button; null until EditorBox.AttachToolStrip passes its editor in, and it
    /// can be set back to null through SetEditor.
    /// </summary>
    private MultilineTextBox editor;
    private ToolStripButton saveButton;
    private ToolStripButton undoButton;
    private ToolStripButton redoButton;
    private ToolStripButton cutButton;
    private ToolStripButton copyButton;
    private ToolStripButton pasteButton;

    public EditToolStrip()
    {
        this.editor = null;
        this.saveButton = this.CreateButton("保存", new EventHandler(this.saveButton_Click));
        this.undoButton = this.CreateButton("元に戻す", new EventHandler(this.undoButton_Click));
        this.redoButton = this.CreateButton("やり直し", new EventHandler(this.redoButton_Click));
        this.cutButton = this.CreateButton("切り取り", new EventHandler(this.cutButton_Click));
        this.copyButton = this.CreateButton("コピー", new EventHandler(this.copyButton_Click));
        this.pasteButton = this.CreateButton("貼り付け", new EventHandler(this.pasteButton_Click));
        // Item order here is display order: save, separator, undo, redo, separator, cut, copy,
        // paste.
        this.Items.AddRange(new ToolStripItem[] {
            this.saveButton,
            new ToolStripSeparator(),
            this.undoButton,
            this.redoButton,
            new ToolStripSeparator(),
            this.cutButton,
            this.copyButton,
            this.pasteButton });
    }

    /// <summary>ボタンの文字のフォントを設定する。</summary>
    internal void SetButtonFont(Font value)
    {
        this.Font = value;
    }

    /// <summary>描画に使うレンダラーを設定する。null なら描画方式(SetLayout)の既定のまま。</summary>
    internal void SetStripRenderer(StripRenderer value)
    {
        if (null != value)
        {
            // Assigning Renderer switches RenderMode to Custom, and a later SetLayout call
            // replaces this renderer again, so a custom renderer has to be set after the layout.
            this.Renderer = value;
        }
    }

    /// <summary>描画方式を設定する。</summary>
    internal void SetLayout(StripLayout value)
    {
        // The cast reuses the numeric value of StripLayout, so its members must line up with
        // ToolStripRenderMode's values.
        this.RenderMode = (ToolStripRenderMode)value;
    }

    /// <summary>ボタンが操作するエディタを設定する(EditorBox が呼ぶ)。</summary>
    internal void SetEditor(MultilineTextBox value)
    {
        this.editor = value;
    }

    private ToolStripButton CreateButton(string text, EventHandler handler)
    {
        ToolStripButton button = new ToolStripButton(text);
        // The buttons carry no images, so the label is the whole button face.
        button.DisplayStyle = ToolStripItemDisplayStyle.Text;
        button.Click += handler;
        return button;
    }

    private void saveButton_Click(object sender, EventArgs e)
    {
        if (null != this.editor) this.editor.RequestSave();
    }

    private void undoButton_Click(object sender, EventArgs e)
    {
        if (null != this.editor) this.editor.UndoText();
    }

    private void redoButton_Click(object sender, EventArgs e)
    {
        if (null != this.editor) this.editor.RedoText();
    }

    private void cutButton_Click(object sender, EventArgs e)
    {
        if (null != this.editor) this.editor.Cut();
    }

    private void copyButton_Click(object sender, EventArgs e)
    {
        if (null != this.editor) this.editor.Copy();
    }

    private void pasteButton_Click(object sender, EventArgs e)
    {
        if (null != this.editor) this.editor.Paste();
    }
}
