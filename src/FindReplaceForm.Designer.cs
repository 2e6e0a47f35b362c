using System;
using System.Windows.Forms;

/// <summary>
/// Summary description for ChangeRef.
/// </summary>
internal sealed class FindReplaceForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button replaceButton;
    private System.Windows.Forms.Button closeButton;
    private System.Windows.Forms.Button replaceAllButton;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.TextBox textBox2;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox checkBox2;
    private System.Windows.Forms.Button replaceModeButton;
    private System.Windows.Forms.CheckBox checkBox1;

    /// <summary>
    /// 対象テキストボックス
    /// </summary>
    TextBox selectedText;

    /// <summary>
    /// 置換モード:true,置換用コントロールを表示
    /// </summary>
    bool replaceMode;

    /// <summary>
    /// エラー
    /// </summary>
    Notifier err;

    /// <summary>
    /// 初期化
    /// </summary>
    internal FindReplaceForm()
    {
        this.InitializeComponent();
        this.Load += new System.EventHandler(this.FindReplaceForm_Load);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.replaceButton = new System.Windows.Forms.Button();
        this.closeButton = new System.Windows.Forms.Button();
        this.replaceAllButton = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.textBox2 = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.checkBox2 = new System.Windows.Forms.CheckBox();
        this.replaceModeButton = new System.Windows.Forms.Button();
        this.checkBox1 = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();
        // replaceButton
        this.replaceButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.replaceButton.Location = new System.Drawing.Point(124, 112);
        this.replaceButton.Name = "n1";
        this.replaceButton.Size = new System.Drawing.Size(84, 23);
        this.replaceButton.TabIndex = 7;
        this.replaceButton.Text = "入替";
        this.replaceButton.UseVisualStyleBackColor = true;
        this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
        // closeButton
        this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.closeButton.Location = new System.Drawing.Point(216, 112);
        this.closeButton.Name = "button2";
        this.closeButton.Size = new System.Drawing.Size(84, 23);
        this.closeButton.TabIndex = 8;
        this.closeButton.Text = "閉じる";
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
        // replaceAllButton
        this.replaceAllButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.replaceAllButton.Location = new System.Drawing.Point(24, 112);
        this.replaceAllButton.Name = "n5";
        this.replaceAllButton.Size = new System.Drawing.Size(92, 23);
        this.replaceAllButton.TabIndex = 6;
        this.replaceAllButton.Text = "置換(n3)";
        this.replaceAllButton.UseVisualStyleBackColor = true;
        this.replaceAllButton.Click += new System.EventHandler(this.replaceAllButton_Click);
        // label1
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(108, 19);
        this.label1.TabIndex = 0;
        this.label1.Text = "今すぐ検索(&H):";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // textBox1
        this.textBox1.Location = new System.Drawing.Point(116, 8);
        this.textBox1.Name = "textBox1";
        this.textBox1.Size = new System.Drawing.Size(184, 19);
        this.textBox1.TabIndex = 1;
        // textBox2
        this.textBox2.Location = new System.Drawing.Point(116, 32);
        this.textBox2.Name = "textBox2";
        this.textBox2.Size = new System.Drawing.Size(184, 19);
        this.textBox2.TabIndex = 3;
        // label2
        this.label2.Location = new System.Drawing.Point(8, 32);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(108, 19);
        this.label2.TabIndex = 2;
        this.label2.Text = "置換(換え後文字列:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // checkBox2
        this.checkBox2.Location = new System.Drawing.Point(120, 58);
        this.checkBox2.Name = "checkBox2";
        this.checkBox2.Size = new System.Drawing.Size(180, 22);
        this.checkBox2.TabIndex = 4;
        this.checkBox2.Text = "大文字と小文字を区別する";
        this.checkBox2.UseVisualStyleBackColor = true;
        // replaceModeButton
        this.replaceModeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.replaceModeButton.Location = new System.Drawing.Point(124, 112);
        this.replaceModeButton.Name = "button4";
        this.replaceModeButton.Size = new System.Drawing.Size(84, 23);
        this.replaceModeButton.TabIndex = 7;
        this.replaceModeButton.Text = "入替";
        this.replaceModeButton.UseVisualStyleBackColor = true;
        this.replaceModeButton.Click += new System.EventHandler(this.replaceModeButton_Click);
        // checkBox1
        this.checkBox1.Location = new System.Drawing.Point(120, 84);
        this.checkBox1.Name = "checkBox1";
        this.checkBox1.Size = new System.Drawing.Size(180, 19);
        this.checkBox1.TabIndex = 5;
        this.checkBox1.Text = "先頭から検索";
        this.checkBox1.UseVisualStyleBackColor = true;
        // ChangeRef
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(310, 144);
        this.Controls.Add(this.checkBox1);
        this.Controls.Add(this.replaceModeButton);
        this.Controls.Add(this.checkBox2);
        this.Controls.Add(this.textBox2);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.textBox1);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.replaceAllButton);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.replaceButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ChangeRef";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "置換(E)";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    #region プロパティ

    /// <summary>
    /// 対象テキストボックス
    /// </summary>
    /// <returns>対象テキストボックス</returns>
    internal TextBox GetTargetBox()
    {
        return this.selectedText;
    }

    /// <summary>
    /// 対象テキストボックス
    /// </summary>
    /// <param name="selectedText">対象テキストボックス</param>
    internal void SetTargetBox(TextBox selectedText)
    {
        this.selectedText = selectedText;

        if (this.selectedText != null)
        {
            this.Owner = this.selectedText.FindForm();
        }
    }

    /// <summary>
    /// 置換モード:true,置換用コントロールを表示
    /// </summary>
    /// <returns>置換モード</returns>
    internal bool IsReplaceMode()
    {
        return this.replaceMode;
    }

    /// <summary>
    /// 置換モード:true,置換用コントロールを表示
    /// </summary>
    /// <param name="replaceMode">置換モード</param>
    internal void SetReplaceMode(bool replaceMode)
    {
        this.replaceMode = replaceMode;

        this.replaceModeButton.Visible = !this.replaceMode;
        this.label2.Visible = this.replaceMode;
        this.textBox2.Visible = this.replaceMode;
        this.replaceButton.Visible = this.replaceMode;
        this.replaceAllButton.Visible = this.replaceMode;
    }

    #endregion

    #region 初期処理
    /// <summary>
    /// 初期処理
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void FindReplaceForm_Load(object sender, EventArgs e)
    {
        if (this.DesignMode)
        {
            return;
        }
        //エラーコントロール
        this.err = new Notifier();

        //フォーカスセット
        SetInitialFocus();
    }
    #endregion

    #region フォーカス
    /// <summary>
    /// フォーカス
    /// </summary>
    private void SetInitialFocus()
    {
        //検索文字列にフォーカス
        this.AcceptButton = this.closeButton;
        this.textBox1.Focus();
    }

    #endregion

    #region イベント
    /// <summary>
    /// 入力された文字列を検索します
    /// </summary>
    /// <param name="sender">オブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void closeButton_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // 入力文字チェック
            string findText = this.textBox1.Text;
            if (findText.Length == 0)
            {
                this.err.ShowNotice(StringTable.agv(-76164286));

                return;
            }

            //検索
            if (!this.FindText(this.selectedText, findText))
            {
                this.err.ShowNotice(StringTable.agv(-76164293));
            }
        }
        catch (Exception ex)
        {
            this.err.ShowError(ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// 置換モードに切り替えます
    /// </summary>
    /// <param name="sender">オブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void replaceModeButton_Click(object sender, EventArgs e)
    {
        this.replaceModeButton.Visible = false;
        this.SetReplaceMode(true);
    }

    /// <summary>
    /// 検索したテキストを置換します
    /// </summary>
    /// <param name="sender">オブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void replaceButton_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // '入力文字チェック
            string findText = this.textBox1.Text;
            if (findText.Length == 0)
            {
                this.err.ShowNotice(StringTable.agv(-76164286));

                return;
            }

            string replaceText = this.textBox2.Text;
            if (findText == replaceText)
            {
                this.err.ShowNotice(StringTable.agv(-76163870));

                return;
            }

            // 選択中の文字を置き換え
            if (!this.ReplaceText(this.selectedText, findText, replaceText))
            {
                this.err.ShowNotice(StringTable.agv(-76164293));
            }
        }
        catch (Exception ex)
        {
            this.err.ShowError(ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// すべて見つけて置換します
    /// </summary>
    /// <param name="sender">オブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void replaceAllButton_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // '入力文字チェック
            string findText = this.textBox1.Text;
            if (findText.Length == 0)
            {
                this.err.ShowNotice(StringTable.agv(-76164286));

                return;
            }

            string replaceText = this.textBox2.Text;
            if (findText == replaceText)
            {
                this.err.ShowNotice(StringTable.agv(-76163870));

                return;
            }

            //変換件数
            int count = 0;

            // すべて置き換え
            if (!this.ReplaceAllText(this.selectedText, findText, replaceText, out count))
            {
                if (count == 0)
                {
                    this.err.ShowNotice(StringTable.agv(-76164293));
                }
            }
            else
            {
                this.err.ShowNotice(StringTable.agv(-76163885));
            }
        }
        catch (Exception ex)
        {
            this.err.ShowError(ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    #endregion


    #region 文字検索
    /// <summary>
    /// 検索処理
    /// </summary>
    /// <param name="target">対象コントロール</param>
    /// <param name="text">検索文字</param>
    internal bool FindText(TextBox target, string text)
    {
        return this.FindFrom(target, text, target.SelectionStart, target.SelectionLength);
    }

    /// <summary>
    /// 検索処理
    /// </summary>
    /// <param name="target">対象コントロール</param>
    /// <param name="text">検索文字</param>
    /// <param name="selectionStart">検索位置</param>
    /// <param name="selectionLength">検索データ長さ</param>
    internal bool FindFrom(TextBox target, string text, int selectionStart, int selectionLength)
    {
        return this.FindFromWrap(target, text, selectionStart, selectionLength, true);
    }

    /// <summary>
    /// 検索処理
    /// </summary>
    /// <param name="target">対象コントロール</param>
    /// <param name="text">検索文字</param>
    /// <param name="selectionStart">検索位置</param>
    /// <param name="selectionLength">検索データ長さ</param>
    /// <param name="wrap">見つからない場合に端から検索し直すモード</param>
    internal bool FindFromWrap(TextBox target, string text, int selectionStart, int selectionLength, bool wrap)
    {
        bool backward = false;
        if (this.checkBox1.Checked)
        {
            selectionStart = 0;
            selectionLength = 0;
        }

        return this.FindCore(target, text, selectionStart, selectionLength, wrap, backward);
    }

    /// <summary>
    /// 検索処理
    /// </summary>
    /// <param name="target">対象コントロール</param>
    /// <param name="text">検索文字</param>
    /// <param name="selectionStart">検索位置</param>
    /// <param name="selectionLength">検索データ長さ</param>
    /// <param name="wrap">見つからない場合に端から検索し直すモード</param>
    /// <param name="backward">検索位置から後方へ検索</param>
    internal bool FindCore(TextBox target, string text, int selectionStart, int selectionLength, bool wrap, bool backward)
    {
        //検索文字なし
        if (text.Equals(string.Empty))
        {
            return false;
        }

        //文字列検索
        StringComparison comparison = StringComparison.OrdinalIgnoreCase;
        if (this.checkBox2.Checked)
        {
            comparison = StringComparison.Ordinal;
        }


        int start = selectionStart;
        if (!backward)
        {
            start += selectionLength;
        }

        string source = target.Text;

        int found = -1;
        // 後方へ検索
        if (backward)
        {
            found = source.LastIndexOf(text, start, comparison);
            if (found < 0)
            {
                // 見つからない場合は末尾から検索
                if (wrap)
                {
                    found = source.LastIndexOf(text, source.Length, comparison);
                    if (found < 0)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            // 前方へ検索
            found = source.IndexOf(text, start, comparison);
            if (found < 0)
            {
                // 見つからない場合は先頭から検索
                if (wrap)
                {
                    found = source.IndexOf(text, 0, comparison);
                    if (found < 0)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        target.SelectionStart = found;
        target.SelectionLength = text.Length;
        target.ScrollToCaret();

        return true;
    }

    /// <summary>
    /// 置換処理
    /// </summary>
    /// <param name="target">対象コントロール</param>
    /// <param name="text">検索文字</param>
    /// <param name="replacement">置換後文字列</param>
    internal bool ReplaceText(TextBox target, string text, string replacement)
    {
        return this.ReplaceSelection(target, text, replacement, target.SelectionStart, target.SelectionLength);
    }

    /// <summary>
    /// 置換処理
    /// </summary>
    /// <param name="target">対象コントロール</param>
    /// <param name="text">検索文字</param>
    /// <param name="replacement">置換後文字列</param>
    /// <param name="selectionStart">検索位置</param>
    /// <param name="selectionLength">検索データ長さ</param>
    internal bool ReplaceSelection(TextBox target, string text, string replacement, int selectionStart, int selectionLength)
    {
        //検索文字列が選択されていない場合は検索
        if (target.SelectedText != text)
        {
            if (!this.FindFrom(target, text, selectionStart, selectionLength))
                return false;
        }

        try
        {
            target.SuspendLayout();

            int position = target.SelectionStart;
            target.SelectedText = replacement;
            target.SelectionStart = position;
            target.SelectionLength = replacement.Length;
        }
        finally
        {
            target.ResumeLayout();
        }

        return true;
    }

    /// <summary>
    /// すべて置換
    /// </summary>
    /// <param name="target">対象コントロール</param>
    /// <param name="text">検索文字</param>
    /// <param name="replacement">置換後文字列</param>
    /// <param name="count">置換件数</param>
    internal bool ReplaceAllText(TextBox target, string text, string replacement, out int count)
    {
        count = 0;
        bool found = true;

        try
        {
            target.SuspendLayout();

            //文字列検索
            StringComparison comparison = StringComparison.OrdinalIgnoreCase;
            if (this.checkBox2.Checked)
            {
                comparison = StringComparison.Ordinal;
            }


            // 文字列最初から検索
            int start = 0;

            // 検索文字列あり
            string source = target.Text;

            int index = -1;
            index = source.IndexOf(text, start, comparison);
            if (index < 0)
            {
                found = false;
            }
            else
            {
                count = 1;
            }

            if (found)
            {
                string result = string.Empty;
                string pattern = System.Text.RegularExpressions.Regex.Escape(text);
                string literalReplacement = replacement.Replace("$", "$$");

                if (this.checkBox2.Checked)
                {
                    result = System.Text.RegularExpressions.Regex.Replace(target.Text, pattern, literalReplacement);
                }
                else
                {
                    result = System.Text.RegularExpressions.Regex.Replace(target.Text, pattern, literalReplacement, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                target.Text = result;
            }
        }
        finally
        {
            target.ResumeLayout();
        }

        return found;
    }
    #endregion

    /// <summary>
    /// エラー通知
    /// </summary>
    internal sealed class Notifier
    {
        internal Notifier()
        {
        }

        /// <summary>
        /// 検索文字列なし、見つからない等の注意を表示する
        /// </summary>
        internal void ShowNotice(string message)
        {
            ErrorReporter.ShowWarning(message);
        }

        /// <summary>
        /// 例外を表示する
        /// </summary>
        internal void ShowError(Exception ex)
        {
            ErrorReporter.ShowError((IWin32Window)null, ex);
        }
    }
}
