/*
 * Event data carrying a short StepCnt value for a next-button click.
 */
using System;

namespace callaVex.Forms
{
    public class NextBtnClickEventArgs : EventArgs
    {
        public short StepCnt;
    }
}
