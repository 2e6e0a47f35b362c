using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// カスタム書式の日付コントロール
/// </summary>
public sealed class CustomFormatDatePicker : DateTimePicker
{
    //--------------------------------------------------------------------
    //  フィールド
    //--------------------------------------------------------------------
    /// <summary>
    /// 暗黙のコンポーネント オブジェクト
    /// </summary>
    private IContainer components = null;

    //--------------------------------------------------------------------
    //  CONSTRUCTOR
    //--------------------------------------------------------------------
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CustomFormatDatePicker()
        : base()
    {
        InitializeComponent();

        // カスタム書式を設定
        this.CustomFormat = DateInputFormat.APPPARM_STRING_DATEFORMAT;

        // 表示書式をカスタムに変更
        this.Format = DateTimePickerFormat.Custom;

        // IME を無効
        this.ImeMode = ImeMode.Disable;
    }

    //--------------------------------------------------------------------
    //  メソッド
    //--------------------------------------------------------------------
    /// <summary>
    /// アプリケーションによって使用されているすべてのリソースをクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true。破棄されない場合は false</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
}
