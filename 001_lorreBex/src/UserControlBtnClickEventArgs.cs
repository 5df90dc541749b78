using System;

namespace lorreBex
{
    /// <summary>
    /// Data of UserControlBtnClickEventHandler (mainThreadFileSender.cs): the button a user control
    /// raised the click for. Nothing raises it yet.
    /// </summary>
    public class UserControlBtnClickEventArgs : EventArgs
    {
    }
}
