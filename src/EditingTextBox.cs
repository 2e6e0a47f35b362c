using System;
using System.Windows.Forms;

/// <summary>
/// The text box that edits an EditableTextCell (its EditType). The framework's text-box editing
/// control already moves the text between the grid and the box, so this adds nothing to it.
/// </summary>
internal sealed class EditingTextBox : DataGridViewTextBoxEditingControl
{
    public EditingTextBox()
    {
    }
}
