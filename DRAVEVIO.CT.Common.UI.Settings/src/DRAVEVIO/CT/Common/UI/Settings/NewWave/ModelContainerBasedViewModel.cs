/*
 * Base view model that reads its model through a model container and calls the derived Update
 * whenever the container raises ModelChanged.
 */
using System;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

// ReSharper disable once CheckNamespace
namespace DRAVEVIO.CT.Common.UI.Settings.NewWave
{
	public abstract class ModelContainerBasedViewModel<TModel> : ViewModelBase
	{
		private readonly IModelContainer<TModel> _modelContainer;
		protected TModel Model
		{
			get	{return _modelContainer.Model;}
		}

		protected ModelContainerBasedViewModel(IModelContainer<TModel> modelContainer)
		{
			if(modelContainer == null)
				throw new ArgumentNullException("modelContainer");

			_modelContainer = modelContainer;
			_modelContainer.ModelChanged += ModelProviderModelChanged;
		}

		private void ModelProviderModelChanged(object sender, EventArgs e)
		{
			Update();
		}

		protected abstract void Update();

		public override void Dispose()
		{
			// Unsubscribing releases the container's reference to this view model; without it the
			// handler would keep calling Update after disposal.
			_modelContainer.ModelChanged -= ModelProviderModelChanged;
		}
	}
}
