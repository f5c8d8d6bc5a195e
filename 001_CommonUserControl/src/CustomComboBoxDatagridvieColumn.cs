/*
 * A DataGridView column whose cells are CustomComboBoxDatagridvieCell, holding the shared list of
 * choices along with the drop-down and vertical-placement settings. Each setting, and every change
 * to Items, is written first to the cell template and then to the cell at this column in every
 * existing row, so new and existing rows agree. Sorting is switched off in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;

namespace CommonUserControl
{
    /// <summary>
    /// CustomComboBoxDatagridviecolumn
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class CustomComboBoxDatagridvieColumn : DataGridViewColumn
    {

        /// <summary>
        /// Updates the template first, so rows added later inherit the value, then walks every
        /// current row.
        /// </summary>
        public bool isDropDown
        {
            get
            {
                return _isDropDown;
            }
            set
            {
                _isDropDown = value;
                this.ComboBoxDatagridvieCellTemplate.isDropDown = value;

                if (this.DataGridView != null)
                {
                    // SharedRow reads each row without unsharing it, so rows are not unshared just
                    // to change a flag.
                    DataGridViewRowCollection dataGridViewRowCollection = this.DataGridView.Rows;
                    int rowCount = dataGridViewRowCollection.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        // Rows whose cell at this index is some other type are skipped.
                        CustomComboBoxDatagridvieCell dataGridViewCell = dataGridViewRowCollection.SharedRow(rowIndex).Cells[this.Index] as CustomComboBoxDatagridvieCell;
                        if (dataGridViewCell != null)
                        {
                            dataGridViewCell.isDropDown = value;
                        }
                    }
                }
            }
        }
        bool _isDropDown = false;

        public bool isAutoMiddleHeight
        {
            get
            {
                return _isAutoMiddleHeight;
            }
            set
            {
                _isAutoMiddleHeight = value ;
                // Same template-then-rows pass as isDropDown, for the vertical placement flag.
                this.ComboBoxDatagridvieCellTemplate.isAutoMiddleHeight = value;

                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection dataGridViewRowCollection = this.DataGridView.Rows;
                    int rowCount = dataGridViewRowCollection.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        CustomComboBoxDatagridvieCell dataGridViewCell = dataGridViewRowCollection.SharedRow(rowIndex).Cells[this.Index] as CustomComboBoxDatagridvieCell;
                        if (dataGridViewCell != null)
                        {
                            dataGridViewCell.isAutoMiddleHeight = value;
                        }
                    }
                }
            }
        }
        bool _isAutoMiddleHeight = false;


        static Type columnType = typeof(CustomComboBoxDatagridvieColumn);


        /// <summary>
        /// Observable so that every add, remove or reset is pushed to the template and rows by
        /// ItemList_CollectionChanged.
        /// </summary>
        [ReferencedDescription(typeof(ComboBox), "Item")]
        public ObservableCollection<string> Items = new ObservableCollection<string>();

        /// <summary>
        /// Starts the column with an empty list of choices.
        /// </summary>
        public CustomComboBoxDatagridvieColumn()
            : this(new List<string>())
        {
        }

        /// <summary>
        /// The handler is attached before the initial items go in, so each added string reaches the
        /// template; null entries are dropped.
        /// </summary>
        public CustomComboBoxDatagridvieColumn(List<string> list)
            : base(new CustomComboBoxDatagridvieCell())
        {
            this.SortMode = DataGridViewColumnSortMode.NotSortable;
            Items.CollectionChanged += new NotifyCollectionChangedEventHandler(ItemList_CollectionChanged);

            foreach (string s in list)
            {
                if (s!=null)
                    Items.Add(s);
            }

        }

        /// <summary>
        /// Rebuilds the template's list and every row cell's list in full from Items on any change.
        /// Each cell's index is saved and set back through its property afterwards. That refreshes
        /// Value from the new list only for cells whose RowIndex is 0 or more. An index past the
        /// new count leaves Value unchanged.
        /// </summary>
        private void ItemList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ComboBoxDatagridvieCellTemplate.Items.Clear();

            for (int i = 0; i < Items.Count; i++)
                ComboBoxDatagridvieCellTemplate.Items.Add(Items[i]);

            if (this.DataGridView != null)
            {
                DataGridViewRowCollection dataGridViewRowCollection = this.DataGridView.Rows;
                int rowCount = dataGridViewRowCollection.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    CustomComboBoxDatagridvieCell dataGridViewCell = dataGridViewRowCollection.SharedRow(rowIndex).Cells[this.Index] as CustomComboBoxDatagridvieCell;
                    if (dataGridViewCell != null)
                    {
                        int selindex = dataGridViewCell.CurrentSelectIndex;
                        dataGridViewCell.Items.Clear();
                        for (int i = 0; i < Items.Count; i++)
                            dataGridViewCell.Items.Add(Items[i]);
                        
                        dataGridViewCell.CurrentSelectIndex = selindex;
                    }
                }
            }
        }
        public override string ToString()
            {
                StringBuilder sb = new StringBuilder(64);
                sb.Append("CustomComboBoxDatagridvieColumn { Name=");
                sb.Append(this.Name);
                sb.Append(", Index=");
                sb.Append(this.Index.ToString(System.Globalization.CultureInfo.CurrentCulture));
                sb.Append(" }");
                return sb.ToString();
            }

        /// <summary>
        /// The column is cloned with its base state, then gets its items and flags. Its
        /// CellTemplate is replaced by a clone of this column's template, which already carries the
        /// items and flags.
        /// </summary>
        public override object Clone()
        {
            CustomComboBoxDatagridvieColumn dataGridViewColumn = (CustomComboBoxDatagridvieColumn)base.Clone();
            foreach (string s in Items)
                dataGridViewColumn.Items.Add(s);

            dataGridViewColumn.isDropDown = isDropDown;
            dataGridViewColumn.isAutoMiddleHeight = isAutoMiddleHeight;
            dataGridViewColumn.CellTemplate = (CustomComboBoxDatagridvieCell)CellTemplate.Clone();

            return dataGridViewColumn;
        }

        [DefaultValue(DataGridViewColumnSortMode.Automatic)]
        public new DataGridViewColumnSortMode SortMode
        {
            get
            {
                return base.SortMode;
            }
            set
            {
                base.SortMode = value;
            }
        }

        /// <summary>
        /// Rejects any non-null template that is not a CustomComboBoxDatagridvieCell with
        /// InvalidCastException; null is passed through.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                // Ensure that the cell used for the template is a CustomComboBoxDatagridvieCell.
                if (value != null &&
                    !(value is CustomComboBoxDatagridvieCell))
                {
                    throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be CustomComboBoxDatagridvieCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Typed view of CellTemplate for the setters above; the CellTemplate setter keeps it
        /// either null or of this cell type.
        /// </summary>
        private CustomComboBoxDatagridvieCell ComboBoxDatagridvieCellTemplate
        {
            get
            {
                return (CustomComboBoxDatagridvieCell)this.CellTemplate;
            }
        }
    }
}
