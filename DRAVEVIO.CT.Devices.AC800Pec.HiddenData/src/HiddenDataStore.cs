/*
 * Defines the XML-serializable hidden data: a password plus, per device, a list of hidden recorder
 * names. Equality is by value. Strings are compared with ==, and lists are compared in order with
 * SequenceEqual, which uses each element's Equals, so HiddenData equality recurses into
 * DeviceTransientRecorders. Hash codes fold list elements in order, so equal objects hash equally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common
{
	[Serializable]
	[XmlRoot("HiddenData")]
	public class HiddenData
	{
		public HiddenData()
		{
			ProtectedRecorders = new List<DeviceTransientRecorders>();
		}

		public string Password { get; set; }

		public List<DeviceTransientRecorders> ProtectedRecorders { get; set; }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Requiring the exact type means an instance of a derived class is never equal to a
			// HiddenData.
			return obj.GetType() == typeof(HiddenData) && Equals((HiddenData)obj);
		}

		public bool Equals(HiddenData other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// A null list equals only another null list, so an empty list and a null list make the
			// objects unequal.
			return other.Password == Password &&
				((other.ProtectedRecorders != null && ProtectedRecorders != null && other.ProtectedRecorders.SequenceEqual(ProtectedRecorders)) ||
				(other.ProtectedRecorders == null && ProtectedRecorders == null));
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// For recorders with hashes a and b, the fold gives (0*31+a)*31+b = 31a+b, and
				// null entries count as 0. unchecked lets the arithmetic wrap on overflow.
				return ((Password != null ? Password.GetHashCode() : 0) * 397) ^ (ProtectedRecorders != null ? ProtectedRecorders.Aggregate(0, (h, r) => h * 31 + (r != null ? r.GetHashCode() : 0)) : 0);
			}
		}
	}

	[Serializable]
	public class DeviceTransientRecorders
    {
		public DeviceTransientRecorders()
        {
			HiddenTrecs = new List<string>();
        }

		public List<string> HiddenTrecs { get; set; }

		public string DeviceId { get; set; }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			return obj.GetType() == typeof(DeviceTransientRecorders) && Equals((DeviceTransientRecorders)obj);
		}

		public bool Equals(DeviceTransientRecorders other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return other.DeviceId == DeviceId &&
				((other.HiddenTrecs != null && HiddenTrecs != null && other.HiddenTrecs.SequenceEqual(HiddenTrecs)) ||
				(other.HiddenTrecs == null && HiddenTrecs == null));
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// This uses the same folding as HiddenData, but here the list hash is the part
				// multiplied by 397.
				return ((HiddenTrecs != null ? HiddenTrecs.Aggregate(0, (h, s) => h * 31 + (s != null ? s.GetHashCode() : 0)) : 0) * 397) ^ (DeviceId != null ? DeviceId.GetHashCode() : 0);
			}
		}
	}
}
