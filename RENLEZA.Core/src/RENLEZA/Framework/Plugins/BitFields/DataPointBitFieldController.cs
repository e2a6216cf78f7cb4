using System.Collections.Generic;
using System.Linq;
using Evolve.Security.Users;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DataPoints;

namespace RENLEZA.Framework.Plugins.BitFields
{
    /// <summary>
    /// Every bit of a bit-field value in bit order with its state and description (empty for an undescribed bit); a bit
    /// is editable when the data point can be written and the user holds one of the bit's roles (or the bit requires none).
    /// </summary>
    public class DataPointBitFieldController
    {
        private readonly IDataPointDescriptor _descriptor;
        private readonly BitArrayBitField _bitField;
        private readonly IUserManager _userManager;

        public DataPointBitFieldController(IDataPointDescriptor descriptor, BitArrayBitField bitField, IUserManager userManager)
        {
            _descriptor = descriptor;
            _bitField = bitField;
            _userManager = userManager;
        }

        public IEnumerable<IBit> GetAvailableBits()
        {
            var described = _descriptor.HasBitDescriptorsDefined ? _descriptor.BitDescriptors : Enumerable.Empty<IBitDescriptor>();
            var writable = _descriptor.Access == DPAccess.ReadWrite || _descriptor.Access == DPAccess.Write;
            return Enumerable.Range(0, _bitField.Length)
                .Select(i => described.FirstOrDefault(b => b.Index == i) ?? new BitDescriptor { Index = i, Name = string.Empty })
                .Select(b => (IBit)new Bit(b, _bitField.IsSet(b.Index), writable && CanEdit(b)))
                .ToList();
        }

        private bool CanEdit(IBitDescriptor bit)
        {
            return bit.Roles == null || bit.Roles.Count == 0 || bit.Roles.Any(_userManager.IsAdminOrInRole);
        }

        private class Bit : IBit
        {
            public Bit(IBitDescriptor descriptor, bool isSet, bool isEditable)
            {
                Descriptor = descriptor;
                IsSet = isSet;
                IsEditable = isEditable;
            }

            public bool IsSet { get; private set; }

            public bool IsEditable { get; private set; }

            public IBitDescriptor Descriptor { get; private set; }
        }
    }
}
