/*
 * Presents a list of user-defined column values that is stored as one XML string, and keeps that
 * string current. The constructor reads the string once through the getter delegate and
 * deserializes it. From then on the list held here is the working copy. Every change to it
 * serializes the whole list again and hands the text to the setter delegate: a value change raised
 * by a column, an added column or a removed one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;

namespace RENLEZA.Core.DataAccess.Synchronization.Entities
{
    public class ColumnValueEditor
    {
        readonly Action<string> _setNewValueHandler;
        readonly Func<string> _getValueHandler;
        readonly List<UserDefinedColumnValue> _columns;

        public ReadOnlyCollection<UserDefinedColumnValue> Columns
        {
            // Wraps the live list rather than copying it, so later additions and removals show
            // through an instance already handed out.
            get { return new ReadOnlyCollection<UserDefinedColumnValue>(_columns); }
        }

        public ColumnValueEditor(Action<string> setNewValueHandler, Func<string> getValueHandler)
        {
            if (setNewValueHandler == null) throw new ArgumentNullException("setNewValueHandler");
            if (getValueHandler == null) throw new ArgumentNullException("getValueHandler");

            _setNewValueHandler = setNewValueHandler;
            _getValueHandler = getValueHandler;

            _columns = GetColumnValues();
        }

        List<UserDefinedColumnValue> GetColumnValues()
        {
            var serializer = new XmlSerializer(typeof(List<UserDefinedColumnValue>));
            var columnValues = new List<UserDefinedColumnValue>();

            var xml = _getValueHandler();
            // A null or empty string yields an empty list instead of a deserialization error.
            if (!String.IsNullOrEmpty(xml))
                columnValues = (List<UserDefinedColumnValue>)serializer.Deserialize(new StringReader(xml));

            columnValues.ToList().ForEach(col => col.ValueChanged += SyncGroupValueChanged);
            return columnValues;
        }

        void SyncGroupValueChanged(object sender, EventArgs e)
        {
            UpdateColumnValues();
        }

        public void UpdateColumnValues()
        {
            var stringBuilder = new StringBuilder();
            using (var writer = new StringWriter(stringBuilder))
            {
                var serializer = new XmlSerializer(typeof(List<UserDefinedColumnValue>));
                serializer.Serialize(writer, _columns);
                _setNewValueHandler(stringBuilder.ToString());
            }
        }

        public void AddNewColumn(UserDefinedColumnValue createValueInstance)
        {
            _columns.Add(createValueInstance);
            UpdateColumnValues();
            createValueInstance.ValueChanged += SyncGroupValueChanged;
        }

        public void RemoveColumn(string columnToDeleteName)
        {
            // Single throws when no column, or more than one, has the given descriptor name, so
            // the list and the stored string are left untouched in that case.
            var columnToRemove = _columns.Single(col => col.Descriptor.Name == columnToDeleteName);
            columnToRemove.ValueChanged -= SyncGroupValueChanged;
            _columns.Remove(columnToRemove);
            UpdateColumnValues();
        }
    }
}
