using System;
using System.Windows.Forms;

namespace OutlookMailItemTaskPane.Views
{
    /// <summary>
    /// A date picker whose value may be empty: a null <see cref="NullableValue"/> shows a blank
    /// field, picking a date sets it, and Delete or Backspace clears it.
    /// </summary>
    public class NullableDateTimePicker : DateTimePicker
    {
        private DateTime? _nullableValue;
        private bool _blank;
        private DateTimePickerFormat _format;
        private string _customFormat;

        public event EventHandler NullableValueChanged;

        public NullableDateTimePicker()
        {
            // A cleared field is written back to a DateTime? source as null, not as DBNull.
            DataBindings.CollectionChanged += (sender, e) =>
            {
                if (e.Element is Binding binding && binding.PropertyName == nameof(NullableValue))
                    binding.DataSourceNullValue = null;
            };
        }

        public DateTime? NullableValue
        {
            get => _nullableValue;
            set
            {
                if (_nullableValue == value)
                    return;
                _nullableValue = value;
                if (value.HasValue)
                    Value = value.Value;
                ShowBlank(value == null);
                NullableValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Blanks the field with a custom format of one space, keeping the format set by the owner
        /// for when a date is shown again.
        /// </summary>
        private void ShowBlank(bool blank)
        {
            if (blank == _blank)
                return;
            _blank = blank;
            if (blank)
            {
                _format = Format;
                _customFormat = CustomFormat;
                Format = DateTimePickerFormat.Custom;
                CustomFormat = " ";
            }
            else
            {
                Format = _format;
                CustomFormat = _customFormat;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowBlank(_nullableValue == null);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            NullableValue = Value;
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            base.OnCloseUp(eventargs);
            // Picking the date the blank field already holds raises no ValueChanged.
            NullableValue = Value;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                NullableValue = null;
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
