/*
 * WPF binding converter between a "store to file" flag and StorageMode: true maps to File, false
 * to Memory, and back only File maps to true. Both directions cast directly, so a null or wrongly
 * typed value throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Shared.Converters
{
    public class BoolToStorageModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var storageToFile = (bool) value;
            return storageToFile ? StorageMode.File : StorageMode.Memory;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var storageMode = (StorageMode) value;
            return storageMode == StorageMode.File;
        }
    }
}
