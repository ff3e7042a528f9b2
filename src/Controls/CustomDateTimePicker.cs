/*
 * Extends the WinForms date picker so its value can be empty. The nullable Value is kept in
 * InternalValue. An empty value blanks the display with a single-space custom format and, once the
 * font check has passed, turns on UserPaint so OnPaint draws the button and border itself.
 * Drop-down picks, mouse clicks and typed text feed back into Value or InternalValue, and
 * OnInvalidated restores FormatString whenever the shown format differs.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Extensions;

namespace PelroVia.ClientACEInterfaceCS.Controls;

public class CustomDateTimePicker : DateTimePicker
{
    private bool InternalUpdate { get; set; }

    public string FormatString { get; protected set; }

    private bool Initialized { get; set; }

    public CustomDateTimePicker()
    {
        FormatString = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        Value = null;
    }

    private void InitializeFont()
    {
        if (!Initialized)
        {
            if (Parent == null)
            {
                return;
            }

            Form form = this.GetParentForm();

            if (form == null)
            {
                return;
            }

            // Runs the base drop-down and close-up handlers once, then counts the setup as done
            // only when FontHeight equals the form's font height, so a mismatch makes later Value
            // sets and paints retry it.
            base.OnDropDown(new EventArgs());
            base.OnCloseUp(new EventArgs());
            Initialized = FontHeight == form.Font.Height;
        }
    }

    protected override void OnInvalidated(InvalidateEventArgs e)
    {
        base.OnInvalidated(e);
        if (CustomFormat != FormatString)
        {
            DateTime? oldValue = InternalValue;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = FormatString;
            // Reassigning the saved value reapplies the blank format when it is null, so switching
            // formats does not make an empty picker show a date.
            Value = oldValue;
        }
    }

    private DateTime? InternalValue { get; set; }

    [System.ComponentModel.DefaultValue(null)]
    public new DateTime? Value
    {
        get
        {
            return InternalValue;
        }
        set
        {
            InitializeFont();
            InternalValue = value;
            if (!value.HasValue)
            {
                if (!InternalUpdate)
                {
                    CustomFormat = " ";
                    Text = "";
                }
                if (Initialized)
                {
                    SetStyle(ControlStyles.UserPaint, true);
                }
                return;
            }

            SetStyle(ControlStyles.UserPaint, false);
            CustomFormat = FormatString;
            // base.Value is set on or off a form, so the base control shows the same date.
            base.Value = value.Value;
            Invalidate();
        }
    }

    protected override void OnCloseUp(EventArgs eventargs)
    {
        base.OnCloseUp(eventargs);

        if (InternalUpdate)
        {
            return;
        }

        // Copies the date picked in the drop-down into the nullable Value, which also ends an
        // empty state.
        Value = base.Value;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        if (e.Button == MouseButtons.Right)
        {
            Value = null;
        }
        else if (!InternalValue.HasValue)
        {
            // A left click on an empty picker hands painting back to the base control and adopts
            // its current date, so the field fills in instead of staying blank.
            SetStyle(ControlStyles.UserPaint, false);
            Value = base.Value;
        }
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);

        if (string.IsNullOrEmpty(Text))
        {
            InternalValue = null;
        }
        else if (DateTime.TryParse(Text, out DateTime dateValue))
        {
            InternalValue = dateValue;
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        InitializeFont();
        base.OnPaint(e);
        // The 19-pixel button sits at the right edge, inset one pixel top and bottom; a 120 by 22
        // client area at the origin gives x 101, y 1, 19 wide and 20 high.
        Rectangle r = new Rectangle(ClientRectangle.Left + ClientRectangle.Width - 19, ClientRectangle.Top + 1, 19, ClientRectangle.Height - 2);

        if (ComboBoxRenderer.IsSupported)
        {
            ComboBoxRenderer.DrawDropDownButton(e.Graphics, r, System.Windows.Forms.VisualStyles.ComboBoxState.Normal);
        }
        else
        {
            ControlPaint.DrawComboButton(e.Graphics, r, ButtonState.Flat);
        }

        ControlPaint.DrawBorder3D(e.Graphics, DisplayRectangle);
    }
}

internal class CustomDatePicker : CustomDateTimePicker
{
    public CustomDatePicker()
    {
        FormatString = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
    }
}
