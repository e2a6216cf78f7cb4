/*
 * Draws a combo-box style drop-down button whose look follows the mouse. Mouse enter and mouse
 * down push Hot and Pressed onto a state stack, while leave and up pop one and repaint. OnPaint
 * draws the top state with the visual-style renderer when it is supported, and with ControlPaint
 * otherwise.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    internal class FilteredButton : Button
    {
      	public override Rectangle DisplayRectangle
        {
            get
            {
                var rect = ClientRectangle;
                // The same bounds as ClientRectangle, so the drawn button fills the whole control.
                return new Rectangle(rect.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height);
            }
        }

      	/// <summary>
      	/// Normal sits at the bottom and is never popped, since a pop needs more than one entry.
      	/// Enter, down, up leaves Hot on top.
      	/// </summary>
      	private readonly Stack<ComboBoxState> _buttonState = new Stack<ComboBoxState>();

      	public FilteredButton()
        {
            _buttonState.Push(ComboBoxState.Normal);
            // Not selectable, so clicking the button doesn't move focus to it.
            SetStyle(ControlStyles.Selectable, false);
            
        }

      	protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            _buttonState.Push(ComboBoxState.Hot);
        }

      	protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            _buttonState.Push(ComboBoxState.Pressed);
        }

      	protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_buttonState.Count > 1)
                _buttonState.Pop();
            Invalidate();
        }

      	protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (_buttonState.Count > 1)
                _buttonState.Pop();
            Invalidate();
        }

      	protected override void OnPaint(PaintEventArgs pevent)
        {
            if (ComboBoxRenderer.IsSupported)
            {
                ComboBoxRenderer.DrawDropDownButton(pevent.Graphics, DisplayRectangle, _buttonState.Peek());
            }
            else
            {
                ControlPaint.DrawComboButton(pevent.Graphics, DisplayRectangle.X, DisplayRectangle.Y, DisplayRectangle.Width, DisplayRectangle.Height, ConvertState(_buttonState.Peek()));
            }
        }

      	/// <summary>
      	/// Maps states for the non-themed path, where Hot is drawn as Flat; a state not listed
      	/// throws NotSupportedException.
      	/// </summary>
      	private static ButtonState ConvertState(ComboBoxState peek)
        {
            switch (peek)
            {
                case ComboBoxState.Disabled:
                    return ButtonState.Inactive;
                case ComboBoxState.Normal:
                    return ButtonState.Normal;
                case ComboBoxState.Hot:
                    return ButtonState.Flat;
                case ComboBoxState.Pressed:
                    return ButtonState.Pushed;

            }
            throw new System.NotSupportedException();
        }
    }
}
