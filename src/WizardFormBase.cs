/*
 * Keeps a 1-based step counter and drives the Back, Next and Finish buttons from it. Every change
 * to the counter or its limits is followed by UpdateButtons, so the enabled states match the
 * current step. Handlers registered through the Add methods are combined into single multicast
 * fields, with no way shown to remove them. Next asks the changing handlers before moving; Finish
 * asks the finishing handlers, then runs the finished handlers and closes. Exceptions from any
 * button handler are shown through ErrorReporter instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// ウィザード画面の基底クラス。
/// 上にステップの説明(headerPanel)、下に 戻る/次へ/完了/キャンセル のボタン(buttonPanel)を持つ。
/// ステップは 1 から始まり、SetStepCount で総数、SetLastStep で完了できるステップを指定する。
/// 次へ の前に StepChanging(取消可)、移動の後に StepChanged(HostHolder に向き)、
/// 完了 の前に Finishing(取消可)、その後に Finished を通知して DialogResult.OK で閉じる。
/// </summary>
internal class WizardFormBase : BaseForm2
{
    #region [ event handlers ]
    private FormatEventHandler stepChangedHandler;
    private System.ComponentModel.CancelEventHandler stepChangingHandler;
    private System.ComponentModel.CancelEventHandler finishingHandler;
    private EventHandler finishedHandler;
    #endregion

    #region [ feilds ]
    private IContainer components;
    private int stepCount;
    private int lastStep;
    private int currentStep;
    protected Panel headerPanel;
    protected Panel buttonPanel;
    protected PictureBox headerPictureBox;
    protected Label headerLabel;
    protected Button backButton;
    protected Button nextButton;
    protected Button finishButton;
    protected Button cancelButton;
    #endregion

    #region [ constractor ]
    public WizardFormBase()
    {
        this.InitializeComponent();
        // Starts as a one-step wizard: Back and Next are disabled and Finish is enabled at once,
        // until subclasses raise the limits with SetStepCount and SetLastStep.
        this.stepCount = 1;
        this.lastStep = 1;
        this.currentStep = 1;
        this.UpdateButtons();
    }
    #endregion

    #region [ property ]
    /// <summary>ステップの総数。</summary>
    internal void SetStepCount(int value)
    {
        // There is no range check here, and the current step is not clamped; a count at or below
        // the current step just disables Next.
        this.stepCount = value;
        this.UpdateButtons();
    }

    /// <summary>完了ボタンが使えるようになるステップ。</summary>
    internal void SetLastStep(int value)
    {
        // Finish is enabled on this step and every later one; with 4 steps and a last step of 3,
        // it is enabled on steps 3 and 4.
        this.lastStep = value;
        this.UpdateButtons();
    }

    /// <summary>現在のステップ(1 から)。</summary>
    internal int GetCurrentStep()
    {
        return this.currentStep;
    }

    /// <summary>ヘッダーに表示するステップの説明。</summary>
    internal void SetStepDescription(string value)
    {
        this.headerLabel.Text = value;
    }
    #endregion

    #region [ event methods ]
    /// <summary>ステップ移動の後。引数の HostHolder が移動の向き(WizardStep)を持つ。</summary>
    internal void AddStepChangedHandler(FormatEventHandler value)
    {
        // Delegate.Combine returns the other argument when one side is null, so the first
        // registration simply stores the delegate.
        this.stepChangedHandler = (FormatEventHandler)Delegate.Combine(this.stepChangedHandler, value);
    }

    /// <summary>次へ の前。e.Cancel を true にすると移動しない。</summary>
    internal void AddStepChangingHandler(System.ComponentModel.CancelEventHandler value)
    {
        this.stepChangingHandler = (System.ComponentModel.CancelEventHandler)Delegate.Combine(this.stepChangingHandler, value);
    }

    /// <summary>完了 の前。e.Cancel を true にすると閉じない。</summary>
    internal void AddFinishingHandler(System.ComponentModel.CancelEventHandler value)
    {
        this.finishingHandler = (System.ComponentModel.CancelEventHandler)Delegate.Combine(this.finishingHandler, value);
    }

    /// <summary>完了 の後、DialogResult.OK で閉じる直前。</summary>
    internal void AddFinishedHandler(EventHandler value)
    {
        this.finishedHandler = (EventHandler)Delegate.Combine(this.finishedHandler, value);
    }

    private void backButton_Click(object sender, EventArgs e)
    {
        try
        {
            // This guard repeats the button's enabled rule; Back never asks the changing handlers,
            // so only forward moves can be vetoed.
            if (this.currentStep <= 1)
            {
                return;
            }
            this.currentStep--;
            this.UpdateButtons();
            this.OnStepChanged(WizardStep.Back);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }

    private void nextButton_Click(object sender, EventArgs e)
    {
        try
        {
            if (this.stepCount <= this.currentStep)
            {
                return;
            }
            // A handler that sets Cancel keeps the wizard on the current step.
            CancelEventArgs changing = new CancelEventArgs();
            if (this.stepChangingHandler != null)
            {
                this.stepChangingHandler(this, changing);
            }
            if (changing.Cancel)
            {
                return;
            }
            this.currentStep++;
            this.UpdateButtons();
            this.OnStepChanged(WizardStep.Next);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }

    private void finishButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Finish does not check the step itself; it relies on UpdateButtons disabling the
            // button before lastStep is reached.
            CancelEventArgs finishing = new CancelEventArgs();
            if (this.finishingHandler != null)
            {
                this.finishingHandler(this, finishing);
            }
            if (finishing.Cancel)
            {
                return;
            }
            if (this.finishedHandler != null)
            {
                this.finishedHandler(this, new EventArgs());
            }
            // Setting DialogResult closes the modal form; if a handler throws first, the catch
            // shows the error and the wizard stays open.
            this.DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
    }
    #endregion

    #region [ methods ]
    private void OnStepChanged(WizardStep step)
    {
        if (this.stepChangedHandler == null)
        {
            return;
        }
        // A HostHolder is built only when at least one step-changed handler is registered.
        HostHolder holder = new HostHolder();
        holder.SetDialogHost(step);
        this.stepChangedHandler(this, holder);
    }

    private void UpdateButtons()
    {
        // With 3 steps and a last step of 3: step 1 enables only Next, step 2 enables Back and
        // Next, and step 3 enables Back and Finish.
        this.backButton.Enabled = 1 < this.currentStep;
        this.nextButton.Enabled = this.currentStep < this.stepCount;
        this.finishButton.Enabled = this.lastStep <= this.currentStep;
    }
    #endregion

    #region [ overides ]
    /// <summary>
    /// The wizard opens on step 1; the step-changed handlers run for it as for a move forward, so
    /// the subclasses show the first page.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // The counter is reset to 1 on load, so handlers added before the form is shown run once
        // here with Next and step 1.
        this.currentStep = 1;
        this.UpdateButtons();
        this.OnStepChanged(WizardStep.Next);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region [ windows methods ]
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.headerLabel = new System.Windows.Forms.Label();
        this.headerPictureBox = new System.Windows.Forms.PictureBox();
        this.buttonPanel = new System.Windows.Forms.Panel();
        this.backButton = new System.Windows.Forms.Button();
        this.nextButton = new System.Windows.Forms.Button();
        this.finishButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).BeginInit();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = System.Drawing.SystemColors.Window;
        this.headerPanel.Controls.Add(this.headerLabel);
        this.headerPanel.Controls.Add(this.headerPictureBox);
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerPanel.Location = new System.Drawing.Point(0, 0);
        this.headerPanel.Name = "headerPanel";
        this.headerPanel.Size = new System.Drawing.Size(554, 64);
        this.headerPanel.TabIndex = 0;
        // 
        // headerLabel
        // 
        this.headerLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.headerLabel.BackColor = System.Drawing.Color.Transparent;
        this.headerLabel.Location = new System.Drawing.Point(8, 8);
        this.headerLabel.Name = "headerLabel";
        this.headerLabel.Size = new System.Drawing.Size(482, 48);
        this.headerLabel.TabIndex = 0;
        this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // headerPictureBox
        // 
        this.headerPictureBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.headerPictureBox.BackColor = System.Drawing.Color.Transparent;
        this.headerPictureBox.Location = new System.Drawing.Point(498, 8);
        this.headerPictureBox.Name = "headerPictureBox";
        this.headerPictureBox.Size = new System.Drawing.Size(48, 48);
        this.headerPictureBox.TabIndex = 1;
        this.headerPictureBox.TabStop = false;
        // 
        // buttonPanel
        // 
        this.buttonPanel.Controls.Add(this.backButton);
        this.buttonPanel.Controls.Add(this.nextButton);
        this.buttonPanel.Controls.Add(this.finishButton);
        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.buttonPanel.Location = new System.Drawing.Point(0, 513);
        this.buttonPanel.Name = "buttonPanel";
        this.buttonPanel.Size = new System.Drawing.Size(554, 40);
        this.buttonPanel.TabIndex = 1;
        // 
        // backButton
        // 
        this.backButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.backButton.Location = new System.Drawing.Point(204, 6);
        this.backButton.Name = "backButton";
        this.backButton.Size = new System.Drawing.Size(80, 28);
        this.backButton.TabIndex = 0;
        this.backButton.Text = "< 戻る(&B)";
        this.backButton.UseVisualStyleBackColor = true;
        this.backButton.Click += new System.EventHandler(this.backButton_Click);
        // 
        // nextButton
        // 
        this.nextButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.nextButton.Location = new System.Drawing.Point(292, 6);
        this.nextButton.Name = "nextButton";
        this.nextButton.Size = new System.Drawing.Size(80, 28);
        this.nextButton.TabIndex = 1;
        this.nextButton.Text = "次へ(&N) >";
        this.nextButton.UseVisualStyleBackColor = true;
        this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
        // 
        // finishButton
        // 
        this.finishButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.finishButton.Location = new System.Drawing.Point(380, 6);
        this.finishButton.Name = "finishButton";
        this.finishButton.Size = new System.Drawing.Size(80, 28);
        this.finishButton.TabIndex = 2;
        this.finishButton.Text = "完了(&F)";
        this.finishButton.UseVisualStyleBackColor = true;
        this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(468, 6);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(80, 28);
        this.cancelButton.TabIndex = 3;
        this.cancelButton.Text = StringTable.agv(-76197877);
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // WizardFormBase
        // 
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(554, 553);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.headerPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "WizardFormBase";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "WizardFormBase";
        this.headerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
