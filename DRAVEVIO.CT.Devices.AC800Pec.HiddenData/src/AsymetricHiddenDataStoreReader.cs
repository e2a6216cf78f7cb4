/*
 * Gives hidden-data readers a shared read path: a subclass supplies the serialized bytes, and Read
 * parses them as HiddenData XML. When no bytes are available, Read returns an empty HiddenData.
 * The DSA provider is held for subclasses and is disposed along with the reader.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common
{
	public abstract class AsymetricHiddenDataStoreReader : IHiddenDataStoreReader
	{
		protected readonly DSACryptoServiceProvider Provider;
		protected readonly IConfigReader ConfigReader;

		protected AsymetricHiddenDataStoreReader(
			DSACryptoServiceProvider provider,
			IConfigReader configReader)
		{
			// The provider is required because Dispose calls it without a null check; configReader
			// is not checked and may be null.
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}

			Provider = provider;
			ConfigReader = configReader;
		}

		protected abstract byte[] GetSerializedHiddenData();

		/// <summary>
		/// Plain Base64 decoding, so text that is not valid Base64 throws FormatException.
		/// </summary>
		protected byte[] EncryptedDataToByteArray(string encryptedData)
		{
			return Convert.FromBase64String(encryptedData);
		}

		public HiddenData Read()
		{
			byte[] serializedStore = GetSerializedHiddenData();

			if (serializedStore == null)
			{
				return new HiddenData();
			}

			using (var stream = new MemoryStream(serializedStore))
			{
				var deserializer = new HiddenDataSerializer();
				return deserializer.Deserialize(stream);
			}
		}

        public void Dispose()
        {
            ((IDisposable)Provider).Dispose();
        }
	}
}
