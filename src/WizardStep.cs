/// <summary>
/// ウィザードのステップ移動の向き。WizardFormBase がステップ変更後の通知(HostHolder)で渡す。
/// </summary>
internal enum WizardStep
{
    /// <summary>次へ(1 ステップ進んだ)。</summary>
    Next,
    /// <summary>戻る(1 ステップ戻った)。</summary>
    Back,
}
