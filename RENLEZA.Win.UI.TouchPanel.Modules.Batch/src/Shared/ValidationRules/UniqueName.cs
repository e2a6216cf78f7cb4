/*
 * Validates a recorder id entered in the UI against the configurations behind CurrentCollection.
 * Null passes, and non-integer text fails with IntegerValueExpected. An id matching any existing
 * RecorderId fails with DuplicatedID: with ids 1 and 2, "3" passes and "2" fails.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Shared.ValidationRules
{
    internal class UniqueName : ValidationRule
    {
        public CollectionViewSource CurrentCollection
        {
            get;
            set;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // CurrentCollection must be set and its Source must be an ObservableCollection of
            // configurations, or this throws before the value is checked.
            var trCollection = CurrentCollection.Source as ObservableCollection<TransientRecorderConfiguration>;
            if(trCollection == null) throw new ArgumentException("CollectionViewSource");
            if (value == null)
                return new ValidationResult(true,null);
            int valueConverted;
            if (!int.TryParse(value.ToString(),out valueConverted))
                return new ValidationResult(false, Resources.IntegerValueExpected);
            if (!trCollection.Any(iVal => valueConverted == (long)iVal.RecorderId))
                return new ValidationResult(true, null);
            return new ValidationResult(false, Resources.DuplicatedID);
        }
    }
}
