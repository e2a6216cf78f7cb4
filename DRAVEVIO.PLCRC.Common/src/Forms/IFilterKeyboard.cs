/*
 * Declares checks for whether a typed character or key counts as input.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    interface IFilterKeyboard
    {
        bool IsInputChar(Char keyCode);
        bool IsInputKey(Keys keyData);
    }
}
