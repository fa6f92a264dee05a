/*
 * Rebuilds a TabControl from custom field groups. Existing pages are cleared, and each group gets
 * a tab holding a top-down scrolling flow panel. That panel gets one row per sort order, from 1 to
 * the group's total field count. Each row is split into a left half for labels and a right half
 * for editors. CreateFields fills a row with a label and a matching control for every definition,
 * of any of the seven types, whose SortOrder equals the row number. Editors carry their field
 * definition in Tag and a name built from the field name, the field id and a group id.
 */
using OutlookMailItemTaskPane.Fields;
using OutlookMailItemTaskPane.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
namespace OutlookMailItemTaskPane.Helpers
{
    public static class CustomFieldsCreator
    {
        /// <summary>
        /// bigField chooses the row width: half the field panel, or its full width less 25 pixels.
        /// </summary>
        public static void CreateCustomFields(TabControl tabControl, List<CustomFieldGroup> fieldGroups, bool bigField)
        {
            tabControl.TabPages.Clear();

            foreach (var cGroup in fieldGroups)
            {

                // The page name joins the description and the id, e.g. "Contact" with id 7 gives
                // "Contact7"; Tag keeps the bare id.
                TabPage tpFieldGroup = new TabPage(cGroup.Description)
                {
                    BackColor = Color.White,
                    Name = cGroup.Description + cGroup.Id.ToString(),
                    Tag = cGroup.Id
                };

                tabControl.TabPages.Add(tpFieldGroup);

                // Sized from the tab page as it is at this moment; with no Dock or Anchor set,
                // later resizing of the page does not change it.
                FlowLayoutPanel fpFields = new FlowLayoutPanel
                {
                    FlowDirection = FlowDirection.TopDown,
                    Height = tpFieldGroup.Height,
                    Width = tpFieldGroup.Width,
                    AutoScroll = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    WrapContents = false
                };

                tpFieldGroup.Controls.Add(fpFields);

                // Row count sums the per-type field lists.
                int fieldCount = cGroup.CustomBooleanFieldDefinitions.Count +
                            cGroup.CustomDateFieldDefinitions.Count +
                            cGroup.CustomDateTimeFieldDefinitions.Count +
                            cGroup.CustomListFieldDefinitions.Count +
                            cGroup.CustomNumericFieldDefinitions.Count +
                            cGroup.CustomTextFieldDefinitions.Count +
                            cGroup.CustomTimeFieldDefinitions.Count;

                // Rows are numbered 1 to fieldCount, and each number is matched against SortOrder.
                // For example, two boolean fields and one text field give rows 1, 2 and 3. A
                // definition with SortOrder 0, or one above the total, gets no row, and a gap in
                // the numbering leaves an empty row.
                for (int i = 1; i <= fieldCount; i++)
                {
                    Panel pField = new Panel
                    {
                        Height = 30
                    };

                    if (bigField)
                    {
                        // E.g. a 400-pixel panel gives 200-pixel rows when bigField is set and
                        // 375-pixel rows otherwise.
                        pField.Width = fpFields.Width/2;
                    }
                    else
                    {
                        pField.Width = fpFields.Width - 25;
                    }


                    fpFields.Controls.Add(pField);

                    // Labels are placed from the right edge of the left half. The halves use
                    // integer division, so a 375-pixel row gives two 187-pixel halves.
                    FlowLayoutPanel innerFlowLeft = new FlowLayoutPanel
                    {
                        Width = pField.Width /2,
                        Height = pField.Height,
                        FlowDirection = FlowDirection.RightToLeft
                    };

                    FlowLayoutPanel innerFlowRight = new FlowLayoutPanel
                    {
                        Width = pField.Width / 2,
                        Height = pField.Height,
                        FlowDirection = FlowDirection.LeftToRight
                    };

                    // With wrapping off, the two halves stay on one line even if their widths plus
                    // margins exceed the row.
                    FlowLayoutPanel innerFlow = new FlowLayoutPanel
                    {
                        Width = pField.Width,
                        Height = pField.Height,
                        FlowDirection = FlowDirection.LeftToRight,
                        WrapContents = false
                    };
                    innerFlow.Controls.Add(innerFlowLeft);
                    innerFlow.Controls.Add(innerFlowRight);

                    pField.Controls.Add(innerFlow);

                    // The row is attached before it is filled; a row number that matches no
                    // definition stays empty.
                    CreateFields(innerFlowLeft, innerFlowRight, i, cGroup);

                }
            }
        }

        /// <summary>
        /// Adds every field of every type whose sort order equals sortOrder to this row; if two fields
        /// share a sort order, both land in the same row.
        /// </summary>
        private static void CreateFields(FlowLayoutPanel innerFlowLeft, FlowLayoutPanel innerFlowRight, int sortOrder, CustomFieldGroup cGroup)
        {
            #region boolean
            // Each type is filtered the same way, keeping the definitions whose SortOrder equals
            // this row number; each one adds a label on the left and its editor on the right.
            var booleanFields = cGroup.CustomBooleanFieldDefinitions.Where(booleanfield => booleanfield.SortOrder == sortOrder);

            foreach (var booleanField in booleanFields)
            {
                CreateLabel(booleanField.Description, innerFlowLeft);

                // The name is the field name, the field id, then cGroup.Id; the date and date-time
                // pickers use their own FieldGroupId instead.
                CheckBox cbCustomValue = new CheckBox
                {
                    Tag = booleanField,
                    Name = string.Format("{0}{1}{2}", booleanField.FieldName, booleanField.Id, cGroup.Id)
                };

                innerFlowRight.Controls.Add(cbCustomValue);
            }
            #endregion

            #region date
            var dateFields = cGroup.CustomDateFieldDefinitions.Where(dateField => dateField.SortOrder == sortOrder);

            foreach (var dateField in dateFields)
            {
                CreateLabel(dateField.Description, innerFlowLeft);

                // The display format follows the current culture's short date pattern, as read
                // when the control is built.
                NullableDateTimePicker dtpCustomValue = new NullableDateTimePicker
                {
                    Format = DateTimePickerFormat.Custom,
                    CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    Tag = dateField,
                    Width = 200,
                    Name = string.Format("{0}{1}{2}", dateField.FieldName, dateField.Id, dateField.FieldGroupId)

                };

                innerFlowRight.Controls.Add(dtpCustomValue);
            }

            #endregion

            #region datetime
            var dateTimeFields = cGroup.CustomDateTimeFieldDefinitions.Where(dateTimeField => dateTimeField.SortOrder == sortOrder);

            foreach (var dateTimeField in dateTimeFields)
            {
                CreateLabel(dateTimeField.Description, innerFlowLeft);

                // The current culture's short date and short time patterns, joined by one space.
                NullableDateTimePicker dtpCustomValue = new NullableDateTimePicker
                {
                    Format = DateTimePickerFormat.Custom,
                    CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern,
                    Tag = dateTimeField,
                    Width = 200,
                    Name = string.Format("{0}{1}{2}", dateTimeField.FieldName, dateTimeField.Id, dateTimeField.FieldGroupId)

                };

                innerFlowRight.Controls.Add(dtpCustomValue);
            }

            #endregion

            #region list
            var listFields = cGroup.CustomListFieldDefinitions.Where(listField => listField.SortOrder == sortOrder);

            foreach (var listField in listFields)
            {
                CreateLabel(listField.Description, innerFlowLeft);

                // Bound to the field's ListOptions, showing each option's Description and using
                // its Id as the selected value.
                ComboBox cbListOptions = new ComboBox
                {
                    Name = string.Format("{0}{1}{2}", listField.FieldName, listField.Id, cGroup.Id),
                    Tag = listField,
                    DataSource = listField.ListOptions,
                    DisplayMember = "Description",
                    ValueMember = "Id",
                    Width = 200
                };

                innerFlowRight.Controls.Add(cbListOptions);
            }

            #endregion

            #region numeric
            var numericFields = cGroup.CustomNumericFieldDefinitions.Where(numericField => numericField.SortOrder == sortOrder);

            foreach (var numericField in numericFields)
            {
                CreateLabel(numericField.Description, innerFlowLeft);

                NumericUpDown nudCustomValue = new NumericUpDown
                {
                    Tag = numericField,
                    Name = string.Format("{0}{1}{2}", numericField.FieldName, numericField.Id, cGroup.Id)

                };

                // A missing DecimalPlaces means whole numbers only.
                if (numericField.DecimalPlaces != null)
                {
                    nudCustomValue.DecimalPlaces = (int)numericField.DecimalPlaces;
                }
                else
                {
                    nudCustomValue.DecimalPlaces = 0;
                }

                // The bounds apply only when both are set. If either is null, the full decimal
                // range is used, so a minimum of 5 with no maximum still allows any decimal.
                if (numericField.MinimumValue != null && numericField.MaximumValue != null)
                {
                    nudCustomValue.Minimum = (decimal)numericField.MinimumValue;
                    nudCustomValue.Maximum = (decimal)numericField.MaximumValue;
                }
                else
                {
                    nudCustomValue.Minimum = decimal.MinValue;
                    nudCustomValue.Maximum = decimal.MaxValue;
                }

                // Cleared after the range is set, so the box starts out showing no number.
                nudCustomValue.Text = string.Empty;

                innerFlowRight.Controls.Add(nudCustomValue);
            }

            #endregion

            #region text
            var textFields = cGroup.CustomTextFieldDefinitions.Where(textField => textField.SortOrder == sortOrder);

            foreach (var textField in textFields)
            {
                CreateLabel(textField.Description, innerFlowLeft);

                TextBox tbCustomText = new TextBox
                {
                    Tag = textField,
                    Width = 200,
                    Name = string.Format("{0}{1}{2}", textField.FieldName, textField.Id, cGroup.Id)
                };

                innerFlowRight.Controls.Add(tbCustomText);
            }

            #endregion

            // Each time field pairs a masked text box, which holds the value, with a narrow
            // drop-down of preset times that writes into it.
            var timeFields = cGroup.CustomTimeFieldDefinitions.Where(timeField => timeField.SortOrder == sortOrder);

            foreach (var timeField in timeFields)
            {
                CreateLabel(timeField.Description, innerFlowLeft);

                System.Collections.Generic.List<string> halfHourTimes = new System.Collections.Generic.List<string>();

                // 24 hours in 30-minute steps gives 48 entries, "00:00" through "23:30"; the list
                // is rebuilt for each time field.
                for (DateTime time = DateTime.Today;
                   time < DateTime.Today.AddHours(24);
                   time = time.AddMinutes(30))
                {
                    halfHourTimes.Add(time.ToString("HH:mm"));
                }


                // The mask takes four digits around a fixed colon, and ValidatingType makes the
                // box parse its text as a DateTime on validation. Only this box carries the Tag
                // and Name, so it is the control that holds the field's value.
                MaskedTextBox timePicker = new MaskedTextBox
                {
                    Mask = "00:00",
                    ValidatingType = typeof(DateTime),
                    Tag = timeField,
                    Width = 37,
                    Margin = new Padding(3, 3, 0, 3),
                    Name = timeField.FieldName+timeField.Id.ToString() + cGroup.Id.ToString()

                };

                // At 18 pixels little more than the arrow shows, while a DropDownWidth of 50 keeps
                // the opened list wide enough to read the times. Zero margins on the facing sides
                // put it flush against the text box.
                ComboBox comboBoxTimes = new ComboBox{
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    DataSource = halfHourTimes,
                    Margin = new Padding(0, 3, 3, 3),
                    Width = 18,
                    DropDownWidth = 50
                };
                innerFlowRight.Controls.Add(timePicker);
                innerFlowRight.Controls.Add(comboBoxTimes);
                // No choice is selected at first, so the time box starts empty; this is set after
                // the data source is bound, on joining the panel, which selects the first item.
                comboBoxTimes.SelectedIndex = -1;
                // Subscribed after the index is reset to -1, so that reset does not write into the
                // time box; each later selection copies the chosen "HH:mm" string into it.
                comboBoxTimes.SelectedIndexChanged += (o, s) =>
                {
                    timePicker.Text = (string)comboBoxTimes.SelectedItem;
                };

            }
        }

        /// <summary>
        /// With AutoSize off, the label keeps the left half's full width instead of growing to fit
        /// its text, and the text is left-aligned and vertically centred.
        /// </summary>
        private static void CreateLabel(string text, FlowLayoutPanel innerFlowLeft)
        {
            Label label = new Label
            {
                Text = text,
                Width = innerFlowLeft.Width,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleLeft,
                Margin = new Padding(5, 0, 0, 0)
            };

            innerFlowLeft.Controls.Add(label);
        }
    }


}
