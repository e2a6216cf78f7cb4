/*
 * Keeps the working set of feature lists for the target and tracks what was added or removed since
 * the last read or write. Read fills the set from the target. AddFeatureList and DeleteList edit
 * it in memory, after checks on name and schema. Write pushes the differences to the target and
 * then takes the current set as the new baseline. Edits to the set reach the base class's
 * HasChanged through DescriptorsChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Framework.Plugins.Validators;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    internal class FeatureListsConfiguration : PecConfigurationBase, IFeatureListsConfiguration
    {
        private readonly IFeatureListAccessor _featureListAccessor;

        private readonly IValidator<string> _filenameValidator;

        public IValidator<string> FilenameValidator
        {
            get
            {
                return _filenameValidator;
            }
        }

        public IEnumerable<IFeatureListDescriptor> Descriptors
        {
            get
            {
                return _descriptors;
            }
        }
        
        private readonly IValidator<string> _schemaValidator;
        /// <summary>
        /// Replaced as a whole by ReplaceDescriptors, which also moves the Changed subscription to
        /// the new set.
        /// </summary>
        private StatefulSet<FeatureListDescriptor> _descriptors = new StatefulSet<FeatureListDescriptor>();

        public FeatureListsConfiguration(IPecTargetAccess pecTargetAccess)
            : this(
                new FeatureListAccessor(pecTargetAccess),
                new FeatureListFileNameValidator(),
                new FeatureListSchemaValidator())
        {
        }

        internal FeatureListsConfiguration(IFeatureListAccessor featureListAccessor, IValidator<string> filenameValidator, IValidator<string> schemaValidator)
        {
            if (featureListAccessor == null)
            {
                throw new ArgumentNullException("featureListAccessor");
            }
            if (filenameValidator == null)
            {
                throw new ArgumentNullException("filenameValidator");
            }
            if (schemaValidator == null)
            {
                throw new ArgumentNullException("schemaValidator");
            }
            _featureListAccessor = featureListAccessor;
            _filenameValidator = filenameValidator;
            _schemaValidator = schemaValidator;
            _descriptors.Changed += DescriptorsChanged;
        }

        #region Overrides of PecConfigurationBase

        protected override void ReadInternal()
        {
            // ToArray reads each file once. The StatefulSet constructor enumerates its argument
            // twice, and with a lazy sequence its two inner sets would hold different descriptor
            // instances, making a freshly read set look changed.
            ReplaceDescriptors(_featureListAccessor.ReadAll().ToArray());
        }
        
        protected override void WriteInternal()
        {
            // Descriptors compare by reference, so a list replaced under the same name shows up in
            // both Added and Removed.
            foreach (var descriptor in _descriptors.Added)
            {
                _featureListAccessor.Write(descriptor);
            }
            // Replaced names are skipped here, because deleting the old file after writing the new
            // one to the same path would remove the new file. Example: replacing A_FeatureList.xml
            // writes A and deletes nothing, while deleting B alone removes B.
            foreach (var descriptor in _descriptors.Removed.Where(removed => _descriptors.Added.All(added => added.Name != removed.Name)))
            {
                _featureListAccessor.Delete(descriptor);
            }

            // Turns the current items into the new baseline, so Added and Removed start empty
            // again.
            ReplaceDescriptors(_descriptors);
        }

        protected override void ClearInternal()
        {
            ReplaceDescriptors(Enumerable.Empty<FeatureListDescriptor>());
            base.ClearInternal();
        }

        #endregion

        private void ReplaceDescriptors(IEnumerable<FeatureListDescriptor> descriptors)
        {
            // Unsubscribing first keeps the discarded set from updating HasChanged later.
            _descriptors.Changed -= DescriptorsChanged;
            _descriptors = new StatefulSet<FeatureListDescriptor>(descriptors);
            _descriptors.Changed += DescriptorsChanged;
        }

        private void DescriptorsChanged(object sender, EventArgs e)
        {
            // The base setter raises Changed only when this value actually flips.
            HasChanged = _descriptors.HasChanged;
        }

        #region Implementation of IFeatureListsConfiguration

        public void DeleteList(string filename)
        {
            // Single throws when no descriptor, or more than one, has that name. The match is
            // case-sensitive, unlike the suffix check.
            _descriptors.Remove(_descriptors.Single(d => d.Name == filename));
        }

        public void AddFeatureList(System.IO.Stream contentStream, string featureListsName)
        {
            // The name is checked before the stream is read, so a bad name leaves contentStream
            // untouched.
            var filenameValidationResult = _filenameValidator.Validate(featureListsName);
            if (!filenameValidationResult.IsValid)
            {
                // Single relies on the validator reporting exactly one error, as
                // FeatureListFileNameValidator does.
                throw new ArgumentException(string.Format("Feature List file name ({0}) is invalid: {1}", featureListsName, filenameValidationResult.Errors.Single()), "featureListsName");
            }

            var memoryStream = new System.IO.MemoryStream();

            try
            {
                // Copies from the stream's current position onward. The buffer is then rewound so
                // the reader sees the whole copy.
                contentStream.CopyTo(memoryStream);
                memoryStream.Position = 0;
                var streamAsText = new System.IO.StreamReader(memoryStream).ReadToEnd();

                var contentValidationResult = _schemaValidator.Validate(streamAsText);
                if (!contentValidationResult.IsValid)
                {
                    throw new ArgumentException(string.Format("Feature List file does not match Feature List schema: {0}", string.Join(Environment.NewLine, contentValidationResult.Errors)), "contentStream");
                }

                // An existing list with the same name is dropped first, so adding it again
                // replaces it instead of keeping two.
                var existingDescriptor = _descriptors.SingleOrDefault(d => d.Name == featureListsName);
                if (existingDescriptor != null)
                {
                    _descriptors.Remove(existingDescriptor);
                }

                // The descriptor copies the buffer's bytes. memoryStream is disposed only when a
                // step in this block throws.
                var descriptor = new FeatureListDescriptor(featureListsName, memoryStream);

                _descriptors.Add(descriptor);
            }
            catch
            {
                memoryStream.Dispose();
                throw;
            }
        }

        #endregion
    }
}
