/*
 * The combo box the grid hosts while a drop-down cell is being edited, implementing
 * IDataGridViewEditingControl on top of ImageCombo. ApplyCellStyleToEditingControl loads the
 * current cell's items and selects the cell's value, with isLoad set so that this selection is not
 * treated as a user edit. A later selection change marks the edit as changed and raises
 * CustomSelectIndexChangeEnvent. It also writes the text and index straight back to the grid's
 * current cell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CommonUserControl
{
    public class CustomComboBoxDatagridvieControl : ImageCombo, IDataGridViewEditingControl
    {

        DataGridView dataGridView;
        bool valueChanged;
        int rowIndex;
        /// <summary>
        /// 当选择状态改变时触发
        /// </summary>
        public event CustomSelectIndexChangeHandle CustomSelectIndexChangeEnvent;

        /// <summary>
        /// Receives the editor, the current cell's row index and the newly selected index.
        /// </summary>
        public delegate void CustomSelectIndexChangeHandle(object sender,int rowindex,int selectindex);


        /// <summary>
        /// DropDownList style means the text can only come from the list, not from typing.
        /// </summary>
        public CustomComboBoxDatagridvieControl()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            BorderColorOut = Color.FromArgb(187,187,187);
            this.FlatStyle  = FlatStyle.Flat;
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        /// <summary>
        /// The value handed to the grid is the displayed text; setting it casts the value to
        /// string.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = (string)value;
            }
        }
        /// <summary>
        /// True only while ApplyCellStyleToEditingControl fills and selects, so
        /// OnSelectedIndexChanged ignores those changes.
        /// </summary>
        bool isLoad = false;
        /// <summary>
        /// Uses the grid's CurrentCell rather than the row index. If the cell's value is not in the
        /// list, IndexOf gives -1 and nothing is selected. With a null value and no selection, the
        /// first item is chosen.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.BorderColorOut = dataGridViewCellStyle.ForeColor;
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;

            CustomComboBoxDatagridvieCell cell = dataGridView.CurrentCell as CustomComboBoxDatagridvieCell;
            if (cell != null)
            {
                this.Items.Clear();
                foreach (string s in cell.Items)
                {
                    this.Items.Add(s);
                }
                isLoad = true;
                if (cell.Value != null)
                    this.SelectedIndex = this.Items.IndexOf(cell.Value.ToString());
                else if (SelectedIndex < 0&&this.Items.Count>0)
                    SelectedIndex = 0;
                isLoad = false;
            }

        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }

        /// <summary>
        /// Only Up and Down are kept by the editor for moving through the list; all other keys are
        /// left to the grid.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return false;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }
        public void PrepareEditingControlForEdit(bool selectAll)
        {

        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Ignores negative indexes, changes made while loading, and changes while hidden.
        /// Otherwise it sets the cell's Value and CurrentSelectIndex at once, without waiting for
        /// the grid to commit the edit.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (this.SelectedIndex < 0)
            { }
            else
            {

               
                if (isLoad) return;

                if (this.Visible)
                {
                    
                    base.OnSelectedItemChanged(e);

                    EditingControlValueChanged = true;
                    if (EditingControlDataGridView != null)
                    {
                        if (CustomSelectIndexChangeEnvent != null)
                            CustomSelectIndexChangeEnvent(this, EditingControlDataGridView.CurrentCell.RowIndex, this.SelectedIndex);
                        EditingControlDataGridView.CurrentCell.Value = this.Text;
                        if (EditingControlDataGridView.CurrentCell is CustomComboBoxDatagridvieCell)
                        {
                            (EditingControlDataGridView.CurrentCell as CustomComboBoxDatagridvieCell).CurrentSelectIndex = SelectedIndex;
                        }
                    }
                }
            }
        }
    }
}
