/*
 * Declares twenty-eight void delegate types. Each takes an object sender and one specific argument
 * type, so every event in the program is typed to the data it passes. The argument types do not
 * follow the delegate names. When wiring a handler, check the second parameter rather than the
 * name.
 */
using System;

internal delegate void ItemEventHandler(object sender, ItemEventArgs e);
internal delegate void ValueEventHandler(object sender, ItemEventArgs2 e);
internal delegate void ActionEventHandler(object sender, ActionEventArgs e);
internal delegate void AlertEventHandler(object sender, AlertEventArgs e);
internal delegate void BindEventHandler(object sender, BindEventArgs e);
internal delegate void CancelEventHandler(object sender, ListItemEventArgs e);
internal delegate void ChangeEventHandler(object sender, ItemSelectedEventArgs e);
internal delegate void DeleteEventHandler(object sender, RowSelectedEventArgs e);
internal delegate void ExportEventHandler(object sender, TextEventArgs e);
internal delegate void FetchEventHandler(object sender, ListRowState e);
internal delegate void FilterEventHandler(object sender, FilterEventArgs e);
internal delegate void FormatEventHandler(object sender, HostHolder e);
/// <summary>
/// This is one of three public delegates, along with HelpEventHandler and JumpEventHandler. The
/// rest are internal, so they cannot type events on public members.
/// </summary>
public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
/// <summary>
/// Takes plain EventArgs, so an instance of any EventArgs-derived type can be passed.
/// </summary>
internal delegate void GenericEventHandler(object sender, EventArgs e);
internal delegate void GridEventHandler(object sender, GridEventArgs e);
internal delegate void GroupEventHandler(object sender, DateEventArgs e);
public delegate void HelpEventHandler(object sender, FontEventArgs e);
internal delegate void HeaderEventHandler(object sender, NameHolder e);
internal delegate void IndexEventHandler(object sender, NodeEventArgs e);
internal delegate void InputEventHandler(object sender, TextEventArgs2 e);
internal delegate void ItemsEventHandler(object sender, TreeNodeEventArgs e);
internal delegate void JobEventHandler(object sender, NodeSelectionState e);
internal delegate void JoinEventHandler(object sender, TreeNodeEventArgs2 e);
public delegate void JumpEventHandler(object sender, JumpEventArgs e);
internal delegate void LoadEventHandler(object sender, ItemSelectedEventArgs2 e);
internal delegate void OpenEventHandler(object sender, ItemMenuEventArgs e);
internal delegate void OutputEventHandler(object sender, ItemMenuOpeningEventArgs e);
/// <summary>
/// Carries ListItemEventArgs2, which holds a list view item and a string.
/// </summary>
internal delegate void ListItemEventHandler(object sender, ListItemEventArgs2 e);
