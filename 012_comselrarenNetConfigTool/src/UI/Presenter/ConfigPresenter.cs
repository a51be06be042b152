/*
 * Base for every configuration page presenter: it holds the tree item and the page view, forwards
 * activation and removal to the view, and drops the view reference once the view reports disposal.
 * Init runs the LoadModel hook, which subclasses override to fetch their data. Disposal removes
 * the view at most once, whether it runs through Dispose or the finalizer.
 */
using System;
using System.Collections.Generic;
using com.selraren.NetConfigTool.UI.View;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public abstract class ConfigPresenter : Presenter, IConfigPresenter, IDisposable
	{
		/// <summary>
		/// Guards Dispose(bool) so Remove runs at most once.
		/// </summary>
		private bool disposed;

		public IConfigItem ConfigItem { get; private set; }

		public IConfigView ConfigView { get; private set; }

		public abstract bool ChangesPending { get; }

		protected ConfigPresenter(IPresenterFactory factory, IConfigView view, IConfigItem item)
			: base(factory)
		{
			ConfigItem = item;
			ConfigView = view;
		}

		public virtual void Init() 
		{
			LoadModel();
		}

		public void Activate() 
		{
			if (ConfigView != null) 
			{
				ConfigView.Activate();
			}
		}

		public void Remove() 
		{
			if (ConfigView != null) 
			{
				ConfigView.Remove();
			}
		}

		public override void ViewDisposed() 
		{
			ConfigView = null;
		}

		public virtual void LoadModel() 
		{

		}

		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) 
		{
			if (!disposed) 
			{
				// Runs on both the Dispose and finalizer paths, because the disposing flag is not
				// checked.
				Remove();
				disposed = true;
			}
		}

		~ConfigPresenter() 
		{
			Dispose(false);
		}

		public virtual string Title { get { return string.Format(L.SOf("{0} Configuration"), ConfigItem.Name); } }

		protected void RemoveConfigItemFromDeviceTree(IConfigItem item) 
		{
			if (item != null) 
			{
				// Starts from the parent and walks upward to the nearest RootConfigItem; if no
				// ancestor is one, nothing is removed.
				IConfigItem currentItem = item.ParentItem;

				while (currentItem != null) 
				{
					RootConfigItem rootItem = currentItem as RootConfigItem;
					if (rootItem != null) 
					{
						rootItem.SubItems.RecursiveRemove(item);
						break;
					}
					else 
					{
						currentItem = currentItem.ParentItem;
					}
				}
			}
		}
	}
}
