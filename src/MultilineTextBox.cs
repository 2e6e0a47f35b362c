using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Text box with its own undo/redo history (Ctrl+Z / Ctrl+Y, or Undo/Redo) that starts from
/// StartUndoRedoText, and a save request (Ctrl+S, or RequestSave from a tool strip) passed to the
/// save subscribers while saving is enabled.
/// </summary>
internal sealed class MultilineTextBox : TextBox
{
    private readonly Stack<string> undoTexts;
    private readonly Stack<string> redoTexts;
    private string currentText;
    private bool restoring;
    private bool saveEnabled;
    private EventHandler saveRequested;

    public MultilineTextBox()
    {
        this.undoTexts = new Stack<string>();
        this.redoTexts = new Stack<string>();
        this.currentText = string.Empty;
        this.restoring = false;
        this.saveEnabled = true;
    }

    /// <summary>
    /// The text the history starts from. Setting it (null counts as empty) clears both undo and
    /// redo, so Undo never goes back past it.
    /// </summary>
    internal string StartUndoRedoText
    {
        get { return this.currentText; }
        set
        {
            this.currentText = (null == value) ? string.Empty : value;
            this.undoTexts.Clear();
            this.redoTexts.Clear();
        }
    }

    /// <summary>保存要求(Ctrl+S・保存ボタン)を受け付けるかどうかを設定する。</summary>
    internal void SetSaveEnabled(bool value)
    {
        this.saveEnabled = value;
    }

    /// <summary>保存要求のイベントを登録する。</summary>
    internal void AddSaveRequested(EventHandler handler)
    {
        this.saveRequested += handler;
    }

    /// <summary>Passes a save request to the subscribers while saving is enabled.</summary>
    internal void RequestSave()
    {
        if (this.saveEnabled && null != this.saveRequested)
        {
            this.saveRequested(this, EventArgs.Empty);
        }
    }

    /// <summary>直前の変更を取り消す。</summary>
    internal void UndoText()
    {
        if (0 == this.undoTexts.Count)
        {
            return;
        }
        this.redoTexts.Push(this.currentText);
        this.RestoreText(this.undoTexts.Pop());
    }

    /// <summary>取り消した変更をやり直す。</summary>
    internal void RedoText()
    {
        if (0 == this.redoTexts.Count)
        {
            return;
        }
        this.undoTexts.Push(this.currentText);
        this.RestoreText(this.redoTexts.Pop());
    }

    private void RestoreText(string text)
    {
        try
        {
            this.restoring = true;
            this.Text = text;
            this.currentText = text;
            this.SelectionStart = this.TextLength;
        }
        finally
        {
            this.restoring = false;
        }
    }

    /// <summary>Every edit puts the text before it on the undo stack and drops the redo stack.</summary>
    protected override void OnTextChanged(EventArgs e)
    {
        if (!this.restoring)
        {
            string text = this.Text;
            if (text != this.currentText)
            {
                this.undoTexts.Push(this.currentText);
                this.redoTexts.Clear();
                this.currentText = text;
            }
        }
        base.OnTextChanged(e);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Control | Keys.Z:
                this.UndoText();
                return true;
            case Keys.Control | Keys.Y:
                this.RedoText();
                return true;
            case Keys.Control | Keys.S:
                this.RequestSave();
                return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }
}
