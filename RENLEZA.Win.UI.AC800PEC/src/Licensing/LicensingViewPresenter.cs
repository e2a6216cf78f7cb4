/*
 * Keeps a cart of feature requests that is bound to the view, and turns it into request files.
 * Adding the selected feature again raises the quantity of its existing request instead of adding
 * a second entry. Creating requests writes one file per parent feature list into a folder the user
 * picks. The view's CanRequest flag follows the cart: it is recomputed from ListChanged whenever
 * the cart list changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using PECConfigurator.BL.Core.Target.Services.Licensing;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using System.Windows.Forms;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace RENLEZA.Win.UI.AC800PEC.Licensing
{
    /// <summary>
    /// Controls the flow of adding feature requests to card and creating request files
    /// </summary>
    public class LicensingViewPresenter
    {
        public LicensingViewPresenter(IEnumerable<FeatureList> features, ILicensingView licensingView)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            if (licensingView == null)
            {
                throw new ArgumentNullException("licensingView");
            }

            // The features are copied into an array, so the sequence is enumerated once and later
            // changes to the caller's source do not reach the view's FeatureContext.
            _features = features.ToArray();
            _licensingView = licensingView;
            _licensingView.CartContext = _cart;
            _licensingView.FeatureContext = _features;

            // CanRequest is updated only from this handler, so it is first set when the cart list
            // first changes, not here.
            _cart.ListChanged += CartListChanged;
        }

        /// <summary>
        /// Command for adding licenses to card.
        /// </summary>
        public ICommand AddToCard
        {
            get
            {
                // The command is created on first access, and every later access returns that same
                // instance.
                return _addToCard ?? (_addToCard = new InjectedCommand(AddToCardCommand));
            }
        }
        
        /// <summary>
        /// Command for creating request files
        /// </summary>
        public ICommand CreateRequests
        {
            get
            {
                return _createRequests ?? (_createRequests = new InjectedCommand(CreateRequestsCommand));
            }
        }

        private readonly FeatureList[] _features;
        private readonly BindingList<FeatureRequest> _cart = new BindingList<FeatureRequest>();
        private readonly ILicensingView _licensingView;
        private InjectedCommand _addToCard;
        private InjectedCommand _createRequests;

        private void CartListChanged(object sender, ListChangedEventArgs e)
        {
            _licensingView.CanRequest = _cart.Any();
        }
        
        private void AddToCardCommand()
        {
            // The cast throws InvalidCastException if the view's selection is some other type.
            var feature = (Feature)_licensingView.SelectedFeature;

            // SingleOrDefault relies on the branch below keeping at most one request per feature;
            // two matches would make it throw.
            var card = _cart.SingleOrDefault(f => f.Feature == feature);

            if (card == null)
            {
                card = new FeatureRequest(feature);
                _cart.Add(card);
            }

            // This also runs for a request that was just created. Adding a feature three times
            // leaves one request whose Quantity is three above its constructor value.
            card.Quantity++;
        }

        /// <summary>
        ///  Creates requests from card to file 
        /// </summary>
        private void CreateRequestsCommand()
        {
            if (!_cart.Any())
            {
                throw new System.InvalidOperationException("No features in the card, can not create request");
            }

            using (var folder = new FolderBrowserDialog())
            {
                // Only Cancel aborts; any other dialog result goes on to write files into the
                // selected path.
                if (folder.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                var directoryPath = folder.SelectedPath;

                // With three requests, two from list A and one from list B, this yields two
                // FeatureListRequest objects and so two files. The query runs lazily inside the
                // foreach.
                var requestList = _cart.GroupBy(a => a.Feature.Parent).Select(g => new FeatureListRequest(g.Key, g));

                foreach (var request in requestList)
                {
                    // StreamWriter(path) overwrites an existing file with the same name in the
                    // chosen folder.
                    var filePath = System.IO.Path.Combine(directoryPath, request.FileName);
                    using (var textWriter = new System.IO.StreamWriter(filePath))
                    {
                        var builder = new FeatureRequestBuilder(request, textWriter);
                        builder.Execute();
                    }
                }

                // This is reached only after every file has been written, because an exception in
                // any write leaves the method before it.
                RENLEZA.Win.UI.Common.Dialogs.ShowInformation(string.Format(Properties.Resources.Feature_requests_created, directoryPath));
            }
        }
    }
}
