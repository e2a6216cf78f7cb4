using System.Collections.Generic;
using System.Linq;
using Evolve.Security.Users;
using RENLEZA.Core.Platform;

namespace RENLEZA.Framework.Plugins.BitFields
{
    /// <summary>
    /// The described bits of a bit-field data point with their state in a value; a bit is editable when the data
    /// point can be written and the user holds one of the bit's roles (or the bit requires none).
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
            if (!_descriptor.HasBitDescriptorsDefined)
            {
                return Enumerable.Empty<IBit>();
            }
            var writable = _descriptor.Access == DPAccess.ReadWrite || _descriptor.Access == DPAccess.Write;
            return _descriptor.BitDescriptors
                .Where(b => b.Index < _bitField.Length)
                .OrderBy(b => b.Index)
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
